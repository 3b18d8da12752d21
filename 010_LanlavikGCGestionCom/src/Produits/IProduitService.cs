using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// WCF service contract for products, packaging (conditionnements, emballages, palettes),
    /// capsules, nomenclatures and lot requirements. Most operations return their value and report
    /// errors through an out BusinessResult, so a returned value only means something once that
    /// result has been checked. Recent operations wrap the value in BusinessResult&lt;T&gt;
    /// instead. Several operations identify the product by its code rather than its Guid.
    /// ImpacterStockSuiteChangementFamilleProduit changes stock, so it must be given the products
    /// whose family has actually changed.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IProduitService : IServiceBase
    {
        /// <summary>
        /// Charger la liste des CodeProduit depuis la liste d'Id ProduitId donnée
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<Guid, String>> ChargerCodesProduitDepuisListeId(List<Guid> listeProduitId);

        /// <summary>
        /// Chargement d'un produit par son Code
        /// </summary>
        [OperationContract]
        Produit ChargerProduitParCode(String code, out BusinessResult businessResult);

        /// <summary>
        /// Chargement d'un produit par son Id Technique
        /// </summary>
        [OperationContract]
        Produit ChargerProduitParId(Guid produitId, out BusinessResult businessResult);

        /// <summary>
        /// Renvoi l'Id Technique d'un produit par son Code
        /// </summary>
        [OperationContract]
        Guid RenvoyerIdTechniqueParCode(string produitCode, out BusinessResult businessResult);

        /// <summary>
        /// Ajout d'un produit
        /// </summary>
        [OperationContract]
        void AjouterProduit(Produit produit, out Guid produitId, out BusinessResult businessResult);

        /// <summary>
        /// Mettre à jour d'un produit
        /// </summary>
        [OperationContract]
        void ModifierProduitParCodeProduit(Produit produit, out BusinessResult businessResult);

        /// <summary>
        /// Suppression d'un produit
        /// </summary>
        [OperationContract]
        void SupprimerProduitParCode(String codeProduit, out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste de capsule
        /// </summary>
        /// <param name="typeCapsuleListe"></param>
        [OperationContract]
        List<Capsule> ChargerListeCapsule(CapsuleListeCst.TypeCapsuleListeEnum typeCapsuleListe, out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste de produit vrac
        /// </summary>
        [OperationContract]
        List<FamArtListe> ChargerListeProduitVrac(out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste de Conditionnement
        /// </summary>
        [OperationContract]
        List<Conditionnement> ChargerListeConditionnement(out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste de Conditionnement par Ids
        /// </summary>
        /// <param name="listeId">Liste des ids de Conditionnement à récupérer</param>
        [OperationContract]
        List<Conditionnement> ChargerListeConditionnementParId(List<Guid> listeId, out BusinessResult businessResult);

        /// <summary>
        /// Chargement d'un seul conditionnement par Id.
        /// </summary>
        [OperationContract]
        Conditionnement ChargerConditionnementParId(Guid condiId, out BusinessResult businessResult);

        /// <summary>
        /// Chargement d'un conditionnement par Code
        /// </summary>
        [OperationContract]
        Conditionnement ChargerConditionnementCode(String code, out BusinessResult businessResult);

        /// <summary>
        /// Chargement d'un Emball par Id.
        /// </summary>
        [OperationContract]
        Emballage ChargerEmballageParId(Guid embalId, out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste d'emballage
        /// </summary>
        [OperationContract]
        List<Emballage> ChargerListeEmballage(out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste de Palette par Ids
        /// </summary>
        /// <param name="listePaletteId">Liste d'identifiants</param>
        [OperationContract]
        List<Palette> ChargerListePaletteParId(List<Guid> listePaletteId, out BusinessResult businessResult);

        /// <summary>
        /// Chargement de la liste des Palettes
        /// </summary>
        [OperationContract]
        List<Palette> ChargerListePalette(out BusinessResult businessResult);

        /// <summary>
        /// Suppression d'une liste de nomenclatures
        /// </summary>
        [OperationContract]
        void SupprimerListeIdNomenclature(List<Guid> listeIdNomenclature, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// Effectue la mise à jour du degré alcoolique
        /// </summary>
        /// <param name="listeProduitId">Listes des identifiants techniques à traiter</param>
        /// <param name="degre">Le degré à mettre à jour (égaliser sur l'ensemble des articles précendemment cités)</param>
        [OperationContract]
        void MajDegre(List<Guid> listeProduitId, double degre, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// MAJ indiquant s'il faut obligatoirement saisir un lot pour ce produit.
        /// </summary>
        [OperationContract]
        BusinessResult MajIndicationLotObligatoire(Guid produitId, Boolean indicationLotObligatoire);

        /// <summary>
        /// Renvoi l'Id Technique du produit Vrac associé au produit concerné
        /// </summary>
        [OperationContract]
        Guid? RenvoyerIdProduitVracAssocieAUnProduit(Guid produitId, [System.Runtime.InteropServices.Out] out BusinessResult gestionErreur);

        /// <summary>
        /// Renvoi l'Id Technique du produit dérivé associé au produit concerné
        /// </summary>
        [OperationContract]
        Guid? RenvoyerIdProduitDeriveAssocieAUnProduit(Guid produitId, [System.Runtime.InteropServices.Out] out BusinessResult gestionErreur);

        /// <summary>
        /// Chargement d'une capsule par par Id.
        /// </summary>
        /// <param name="capsuleId"></param>
        /// <param name="businessResult"></param>
        [OperationContract]
        Capsule ChargerCapsuleParId(Guid capsuleId, out BusinessResult businessResult);

        /// <summary>
        /// Charger la liste des produits en filtrant sur le code et le libellé du produit
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns>Liste de produit </returns>
        [OperationContract]
        List<Produit> DonnerListeProduitSuivantCodeRecherche(String recherche, [System.Runtime.InteropServices.Out] out BusinessResult businessResult);

        /// <summary>
        /// Chargement d'un Produit à partir de l'Id technique d'une famille
        /// </summary>
        [OperationContract]
        Produit ChargerProduitSuivantFamPdtId(Guid famProduitId, out BusinessResult businessResult);

        /// <summary>
        /// Charger la liste des produits préférentiels
        /// </summary>
        [OperationContract]
        BusinessResult<List<ProduitPreferentiel>> ChargerListeProduitPreferentiel();

        /// <summary>
        /// Chargement permetant de savoir s'il existe un produit avec gestion de lots
        /// </summary>
        [OperationContract]
        bool ExisterProduitAvecStockLot(bool inclureInutilisable, out BusinessResult br);

        /// <summary>
        /// Chargement de la paletteStd
        /// </summary>
        [OperationContract]
        PaletteStd ChargerPaletteStdParId(Guid paletteStdId, out BusinessResult br);

        /// <summary>
        /// Charger la liste des codes produits Champagne
        /// </summary>
        [OperationContract]
        BusinessResult<List<String>> ChargerListeCodeProduitChampagne();

        /// <summary>
        /// Charger la liste des ids de produits des familles-articles spécifiées.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeProduitIdParFamille(List<Guid> listeFamilleId);

        /// <summary>
        /// Retifier le stock en fonction des produits ayant changé de familles.
        /// </summary>
        /// <param name="listeProduitBase">les articles ayant changé de familles</param>
        [OperationContract]
        BusinessResult ImpacterStockSuiteChangementFamilleProduit(List<ProduitBase> listeProduitBase);
    }
}
