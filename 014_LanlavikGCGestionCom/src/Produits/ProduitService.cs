#region Using Directives

using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.ComptaMat.Parametre;

#endregion

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de services pour gérer les produits
    /// </summary>
    public class ProduitService : Lanlavik.ServiceModel.ServiceBase, IProduitService
    {
        /// <summary>
        /// Charger le produit dont l'Id est passé en paramètre
        /// </summary>
        /// <param name="produitId">Id du produit à charger</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Produit"/>Produit métier</returns>
        public Produit ChargerProduitParId(Guid produitId, out BusinessResult businessResult)
        {
            // Every load method below follows the same rule: a fresh result per call, filled by
            // the data layer, with the entity returned beside it.
            businessResult = new BusinessResult();

            // A missing product may come back as null; SupprimerProduitParCode relies on that to
            // stop early.
            return ProduitDAL.ChargerProduitParId(produitId, businessResult);
        }

        /// <summary>
        /// Charger le produit dont le code produit est passé en paramètre
        /// </summary>
        /// <param name="code">Code du produit à charger</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Produit"/>Produit métier</returns>
        public Produit ChargerProduitParCode(string code, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerProduitParCode(code, businessResult);
        }

        /// <summary>
        /// Chargement d'un conditionnement par son identifiant
        /// </summary>
        public Conditionnement ChargerConditionnementParId(Guid condiId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerConditionnementParId(condiId, businessResult);
        }

        /// <summary>
        /// Charge le produit suivant l'identifiant d'une famille produit
        /// </summary>
        public Produit ChargerProduitSuivantFamPdtId(Guid famProduitId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerProduitSuivantFamPdtId(famProduitId, businessResult);
        }

        /// <summary>
        /// Loads a packaging by its code instead of its id.
        /// </summary>
        public Conditionnement ChargerConditionnementCode(string code, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerConditionnementParCode(code, businessResult);
        }

        /// <summary>
        /// Charger l'emballage  dont l'Id est passé en paramètre
        /// </summary>
        /// <param name="embalId">Id de l'emballage à charger</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Emballage"/>Emballage métier</returns>
        public Emballage ChargerEmballageParId(Guid embalId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerEmballageParId(embalId, businessResult);
        }

        /// <summary>
        /// Charger la liste des emballages
        /// </summary>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Emballage"/>Liste d'emballage métier</returns>
        public List<Emballage> ChargerListeEmballage(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListeEmballage(businessResult);
        }

        /// <summary>
        /// Charger la liste de d'emballage de la liste de guid passée en paramètre
        /// </summary>
        public static List<Emballage> ChargerListeEmballage(List<Guid> listeId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListeEmballage(listeId, businessResult);
        }

        /// <summary>
        /// Chargement de la liste de palette passée en param
        /// </summary>
        public List<Palette> ChargerListePaletteParId(List<Guid> listePaletteId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListePalette(listePaletteId, businessResult);
        }


        /// <summary>
        /// Chargement de la liste des palettes
        /// </summary>
        public List<Palette> ChargerListePalette(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListePalette(businessResult);
        }

        /// <summary>
        /// Renvoi l'idtechnique associé au produit à partir de son code
        /// </summary>
        /// <param name="produitCode">Code du produit</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Guid"/>Id technique du produit</returns>
        public Guid RenvoyerIdTechniqueParCode(string produitCode, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // The returned Guid only holds meaning when businessResult reports success.
            return ProduitDAL.RenvoyerIdTechniqueParCode(produitCode, businessResult);
        }

        /// <summary>
        /// Ajoute un produit commercial en base de données
        /// </summary>
        public void AjouterProduit(Produit produit, out Guid produitId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // The new id comes from the data layer's return value, not from the entity passed in.
            produitId = ProduitDAL.AjouterProduit(produit, businessResult);
        }

        /// <summary>
        /// Modifie un produit commercial en base de données
        /// </summary>
        public void ModifierProduitParCodeProduit(Produit produit, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ProduitDAL.ModifierProduitParCodeProduit(produit, businessResult);
        }

        /// <summary>
        /// Supprime un produit à partir de son code 
        /// </summary>
        public void SupprimerProduitParCode(string codeProduit, out BusinessResult businessResult)
        {
            // Deletion removes every mapping that points at the product before the product row
            // itself, so no connector, point-of-sale or barcode mapping is left without its
            // product.
            businessResult = new BusinessResult();
            BusinessResult brProduit;
            // The product is loaded first because the connector and GS1 mappings are keyed by its
            // id, while the caller only gives the code.
            Produit prodCourant = ChargerProduitParCode(codeProduit, out brProduit);
            businessResult.Merge(brProduit);

            // A failed load stops here, before any session is opened.
            if (!businessResult.IsSuccess) return;

            // An unknown code is not an error: nothing is deleted and the result stays successful.
            if (prodCourant == null) return;

            // Every deletion below runs inside one session; leaving the block without Complete
            // rolls all of them back together.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitService)))
            {
                // Supprimer correspondance de code onLine
                BusinessResult brDel = ConnecteurService.SupprimerCorrespondanceProduitConnecteur(prodCourant.Id, null);
                // After each step, a failure returns at once, before Complete is reached, so the
                // earlier deletions are undone too.
                businessResult.Merge(brDel);
                if (!businessResult.IsSuccess) return;

                // Supprimer correspondance de TPV Composition
                businessResult.Merge(ParamGenCaisseService.SupprimerTPVCompositionCodeParCode(codeProduit));
                if (!businessResult.IsSuccess) return;

                // Supprimer correspondance de code onLine GS1
                businessResult.Merge(Import.PartenaireCodeOnLine.CodeOnLineService.SupprimerCorrespondanceProduitGS1(prodCourant.Id));
                if (!businessResult.IsSuccess) return;

                // Supprimer Produit
                ProduitDAL.SupprimerProduitParCode(codeProduit, businessResult);

                if (businessResult.IsSuccess)
                {
                    // Commits only when every step succeeded.
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Charger la liste des capsules passées en param
        /// </summary>
        /// <param name="typeCapsuleListe">type de sous-liste de capsule à charger</param>
        /// <param name="businessResult">Gestion des erreurs BusinessResult</param>
        /// <returns>Liste de Capsules</returns>
        public List<Capsule> ChargerListeCapsule(CapsuleListeCst.TypeCapsuleListeEnum typeCapsuleListe, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // The data layer returns a typed result; its messages are copied into the out
            // parameter for callers that use the older style.
            BusinessResult<List<Capsule>> brListeCapsule = ProduitDAL.ChargerListeCapsule(typeCapsuleListe);
            businessResult.Merge(brListeCapsule);

            // The value is returned whatever the outcome, so on failure it may be null or empty.
            return brListeCapsule.Value;
        }

        /// <summary>
        /// Charger la liste des produit de type Vrac
        /// </summary>
        /// <param name="businessResult">Gestion des erreurs BusinessResult</param>
        /// <returns>Liste des produits Vrac</returns>
        public List<FamArtListe> ChargerListeProduitVrac(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListeProduitsVrac(businessResult);
        }

        /// <summary>
        /// Charger la liste des conditionnements commerciaux
        /// </summary>
        /// <param name="businessResult">Gestion des erreurs BusinessResult</param>
        /// <returns>Liste de conditionnements</returns>
        public List<Conditionnement> ChargerListeConditionnement(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListeConditionnement(businessResult);
        }

        /// <summary>
        /// Chergement de la liste des conditionnements
        /// </summary>
        /// <param name="listeId">liste id</param>
        /// <param name="businessResult">business result</param>
        /// <returns>Liste de conditionnements</returns>
        public List<Conditionnement> ChargerListeConditionnementParId(List<Guid> listeId , out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ProduitDAL.ChargerListeConditionnement(listeId, businessResult);
        }

        /// <summary>
        /// Suppression de la liste de nomenclature identifiée par la liste d'identifiants passée en parametre 
        /// </summary>
        /// <param name="listeIdNomenclature">identifiants des nomenclatures à supprimer</param>
        /// <param name="businessResult">BusinessResult</param>
        public void SupprimerListeIdNomenclature(List<Guid> listeIdNomenclature, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // Unlike MajDegre, no session wraps this deletion here.
            businessResult.Merge(ProduitDAL.SupprimerNomenclatureParId(listeIdNomenclature));
        }

        /// <summary>
        /// Mise à jour en base de données du degré des produits
        /// </summary>
        /// <param name="listeProduitId">identifiants des produits</param>
        /// <param name="degre">Nouveau degre</param>
        /// <param name="businessResult">BusinessResult</param>
        public void MajDegre(List<Guid> listeProduitId, double degre, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            // The degree update for all the given products is committed together or not at all.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitService)))
            {
                ProduitDAL.MajDegre(listeProduitId, degre, businessResult);

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Mettre à jour le bollean indiquant que le lot est à indiquer obligatoirement de l'article.
        /// </summary>
        /// <param name="produitId">Identifiant du produit.</param>
        /// <param name="indicationLotObligatoire">vrai si le lot doit être indiqué obligatoirement, false sinon.</param>
        /// <returns>Résultat de l'opération</returns>
        public BusinessResult MajIndicationLotObligatoire(Guid produitId, bool indicationLotObligatoire)
        {
            // The data layer's result is returned directly; no session is opened here.
            return ProduitDAL.MajIndicationLotObligatoire(produitId, indicationLotObligatoire);
        }

        /// <summary>
        /// Renvoi l'id vrac associé à un produit
        /// </summary>
        /// <param name="produitId">id d'un produit</param>
        /// <param name="gestionErreur">Gestion des erreur</param>
        public Guid? RenvoyerIdProduitVracAssocieAUnProduit(Guid produitId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return ProduitDAL.RenvoyerIdProduitVracAssocieAUnProduit(produitId,gestionErreur);
        }

        /// <summary>
        /// Renvoi l'id dérivé associé à un produit
        /// </summary>
        /// <param name="produitId">id d'un produit</param>
        /// <param name="gestionErreur">Gestion des erreur</param>
        public Guid? RenvoyerIdProduitDeriveAssocieAUnProduit(Guid produitId, out BusinessResult gestionErreur)
        {
            gestionErreur = new BusinessResult();
            return ProduitDAL.RenvoyerIdProduitDeriveAssocieAUnProduit(produitId, gestionErreur);
        }

        /// <summary>
        /// Vérifie si le produit a un code Art Ass Detention Droit
        /// </summary>
        /// <param name="produitId">Identifant du produit</param>
        /// <param name="etatFiscalLogeId">Identifant de l'établissement fiscal</param>
        /// <param name="entrFiscId">Identifant de l'entrepot fiscal</param>
        /// <returns>Business Result avec le code.</returns>
        ///<remarks>Renvoi un code synthétique pour les Champagnes ou champagnes dérivés et un code normal pour les autres produits</remarks>
        public static BusinessResult<string> DonnerArtAssDetentionDroitIdParDefaut(Guid produitId, String etatFiscalLogeId, Guid entrFiscId)
        {
            // Champagne and products derived from it get a synthetic code, other products a normal
            // one; the data layer decides which.
            return ProduitDAL.DonnerArtAssDetentionDroitIdParDefaut(produitId, etatFiscalLogeId, entrFiscId); 
        }

        /// <summary>
        /// Renvoi la capsule associé à un produit à partir de son id technique
        /// </summary>
        /// <param name="capsuleId">Id technique d'une capsule</param>
        /// <param name="businessResult">Gestion des erreur</param>
        /// <returns><see cref="Capsule"/>Capsule Technique</returns>
        public Capsule ChargerCapsuleParId(Guid capsuleId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return ProduitDAL.ChargerCapsuleParId(capsuleId, businessResult);
        }

        /// <summary>
        /// Charger la liste des produits dont le code commercial correspond ou approche le code de recherche 
        /// </summary>
        /// <param name="recherche">Le code à rechercher</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Produit"/>Loi Métier Produit</returns>
        public List<Produit> DonnerListeProduitSuivantCodeRecherche(string recherche, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.DonnerListeProduitSuivantCodeRecherche(recherche, businessResult);
        }

        /// <summary>
        /// Charger la liste des produits dont l'identifiant correspond à la liste d'id passée en parametre
        /// </summary>
        /// <param name="produitsId">Liste d'id à rechercher</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        /// <returns><see cref="Produit"/>Loi Métier Produit</returns>
        public static List<Produit> ChargerListeProduit(List<Guid> produitsId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return ProduitDAL.ChargerListeProduit(produitsId, businessResult);
        }

        /// <summary>
        /// Charger les codes d'une liste de produit depuis une liste d'identifiant
        /// </summary>
        /// <param name="listeProduitId">Liste d'identifiants de produits</param>
        /// <returns>BusinessResult avec les codes des produits par identifiant</returns>
        public BusinessResult<Dictionary<Guid, string>> ChargerCodesProduitDepuisListeId(List<Guid> listeProduitId)
        {
            return ProduitDAL.ChargerCodesProduitDepuisListeId(listeProduitId);
        }

        /// <summary>
        /// Modifier la visibilité du produit dont le code est passé en parametre
        /// </summary>
        /// <param name="produitCode">code produit</param>
        /// <param name="visibilite">visibilite</param>
        /// <param name="businessResult">BusinessResult de retour avec les messages d'erreur/info</param>
        public static void ModifierVisibiliteProduitVrac(string produitCode, bool visibilite, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            ProduitDAL.ModifierVisibiliteParCodeProduit(produitCode, visibilite, businessResult);
        }

        /// <summary>
        /// Charger la liste des produits préférentiels
        /// </summary>
        /// <returns>List<ProduitPreferentiel></returns>
        public BusinessResult<List<ProduitPreferentiel>> ChargerListeProduitPreferentiel()
        {
            return ProduitDAL.ChargerListeProduitPreferentiel();
        }

        /// <summary>
        /// Déterminer s'il existe des produits avec des lots actifs en stocks
        /// </summary>
        /// <param name="inclureInutilisable">Tru si on prend en compte les lots inutilisés</param>
        /// <returns>true s'il existe des produits avec des lots actifs</returns>
        public bool ExisterProduitAvecStockLot(bool inclureInutilisable, out BusinessResult br)
        {
            br = new BusinessResult();
            // The return value only holds meaning when br reports success.
            return ProduitDAL.ExisterProduitAvecStockLot(inclureInutilisable, br);
        }

        /// <summary>
        /// Charger la palette standard du produit à partir de l'identifiant de palette
        /// </summary>
        public PaletteStd ChargerPaletteStdParId(Guid paletteStdId, out BusinessResult br)
        {
            br = new BusinessResult();

            return ProduitDAL.ChargerPaletteStdParId(paletteStdId, br);
        }

        #region Méthode statique indépendante

        /// <summary>
        /// Vérifier la présence de produit de VinAlc qualifié par une ligne spéciale.
        /// </summary>
        public static BusinessResult<bool> ExisteProduitSortirVracAuto(Guid vinAlcId)
        {
            // Static so other services can check without an instance.
            return ProduitDAL.ExisteProduitSortirVracAuto(vinAlcId);
        }

        /// <summary>
        /// Charger la liste des codes produits visibles de la liste des familles Chapagne
        /// </summary>
        public BusinessResult<List<string>> ChargerListeCodeProduitChampagne()
        {
            return ProduitDAL.ChargerListeCodeProduitChampagne();
        }

        /// <summary>
        /// Charge le indentifiant des produits appartenant à la liste d'identifiant de famille donnée en parametre
        /// </summary>
        /// <param name="listeFamilleId">liste des indentifiants des familles ex : idfamilleChampagne</param>
        /// <returns>Business Resul avec la list d'id des produits dans la famille donnée </returns>
        public BusinessResult<List<Guid>> ChargerListeProduitIdParFamille(List<Guid> listeFamilleId)
        {
            return ProduitDAL.ChargerListeProduitIdParFamille(listeFamilleId);
        }

        /// <summary>
        /// Charge les identifiants des produits correspondant à la liste de produits dérivés donnée en parametre
        /// </summary>
        /// <param name="listeProduitDerive">liste des produits dérivés</param>
        /// <returns>Business Resul avec la list d'id des produits</returns>
        public static BusinessResult<List<Guid>> ChargerListeProduitIdParProduitDerive(List<ParametreCst.ProduitDerive> listeProduitDerive)
        {
            return ProduitDAL.ChargerListeProduitIdParProduitDerive(listeProduitDerive);
        }

        /// <summary>
        /// Impacter le stock en fonction de la famille produit de produitBase.
        /// </summary>
        /// <param name="listeProduitBase">Produits que l'on veut mettre jour.</param>
        public BusinessResult ImpacterStockSuiteChangementFamilleProduit(List<ProduitBase> listeProduitBase)
        {
            // Meant to be called after the product family of base products changes, so that stock
            // follows the new family.
            return ProduitDAL.ImpacterStockSuiteChangementFamilleProduit(listeProduitBase);
        }

        /// <summary>
        /// Donner le nombre de produit commercialisable
        /// </summary>
        /// <returns>Business result int nbProduit</returns>
        public static BusinessResult<int> DonnerNbProduitCommercialisable()
        {
            return ProduitDAL.DonnerNbProduitCommercialisable();
        }
        #endregion

    }
}
