using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Centre;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe du manager de la dématérialisation pour le fichier centre
    /// </summary>
    public class DematerialisationCentreManager : DematerialisationActualysManager
    {
        #region Implementation de DematerialisationManagerBase

        /// <summary>
        /// Indique si le controle des stocks négatifs est bloquant lors de l'export du fichier
        /// </summary>
        public override bool EstControleStockNegatifBloquant
        {
            get
            {
                // Returning true means a negative stock found while exporting this variant stops
                // the export instead of only being reported.
                return true;
            }
        }

        /// <summary>
        /// Donne la liste des codes balises pour la dématérialisation
        /// </summary>
        /// <param name="acquittes">acquittés</param>
        /// <param name="suspendus">suspendus</param>
        /// <param name="entree">entree</param>
        /// <param name="sortie">sortie</param>
        /// <returns>liste</returns>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            // A new list is built on each call, so callers may change it freely. If neither entree
            // nor sortie is set, or neither acquittes nor suspendus, the list comes back empty.
            List<CodeBaliseEnum> listeCodeBalise = new List<CodeBaliseEnum>();

            if (entree)
            {
                if (suspendus)
                {
                    // The order of additions is the order of the returned list. These thirteen
                    // codes must stay in step with VerifierSuspendusEntrees, which tests the same
                    // set.
                    listeCodeBalise.Add(CodeBaliseEnum.BE0D);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0E);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0R);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0F);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0G);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0H);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0I);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0J);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0Q);
                    // BE0K is also returned by DonnerBaliseExcedentCapsule and, for duty-suspended
                    // stock, by DonnerBaliseEntreeEcartArrondi, so one code carries both capsule
                    // surpluses and rounding gains.
                    listeCodeBalise.Add(CodeBaliseEnum.BE0K);

                    // Capsules
                    listeCodeBalise.Add(CodeBaliseEnum.BE0N);
                    // BE0N and BE0O are also what DonnerBaliseAchatCapsule and
                    // DonnerBaliseRetourCapsule return, so dropping them here leaves those capsule
                    // entries with no matching code in the list.
                    listeCodeBalise.Add(CodeBaliseEnum.BE0O);

                    listeCodeBalise.Add(CodeBaliseEnum.BE0U);
                }

                // When both acquittes and suspendus are true, the duty-suspended codes come before
                // the duty-paid ones.
                if (acquittes)
                {
                    // These two codes must match VerifierAcquittesEntrees. BF0H is also the
                    // duty-paid rounding entry code.
                    listeCodeBalise.Add(CodeBaliseEnum.BF0X);
                    listeCodeBalise.Add(CodeBaliseEnum.BF0H);
                }
            }

            if (sortie)
            {
                if (suspendus)
                {
                    // These sixteen codes must match VerifierSuspendusSorties. BE0S, BE0T and BE0V
                    // are the codes that EstPaysExportRenseigne and EstInfosDestTitreMvtRenseigne
                    // ask extra details for.
                    listeCodeBalise.Add(CodeBaliseEnum.BE0S);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0T);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0V);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0W);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0I2);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0J2);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0X);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0Y);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0Z);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0P);

                    // BE0M serves both as the capsule shortage code and as the duty-suspended
                    // rounding exit code.
                    listeCodeBalise.Add(CodeBaliseEnum.BE0L);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0M);

                    // Capsules
                    listeCodeBalise.Add(CodeBaliseEnum.BE0Y2);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0Z2);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0Q2);
                    listeCodeBalise.Add(CodeBaliseEnum.BE0R2);
                }

                if (acquittes)
                {
                    // These three codes must match VerifierAcquittesSorties. BF01 is also the
                    // duty-paid rounding exit code.
                    listeCodeBalise.Add(CodeBaliseEnum.BF0Y);
                    listeCodeBalise.Add(CodeBaliseEnum.BF0Z);
                    listeCodeBalise.Add(CodeBaliseEnum.BF01);
                }
            }

            return listeCodeBalise;
        }

        /// <summary>
        /// Vérifie si la balise est acquittée entrée
        /// </summary>
        /// <param name="codeBalise">Code de la balise</param>
        /// <returns>True/False</returns>
        public override bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            // Only the two duty-paid entry codes from DonnerListeCodeBalise count here. Any other
            // value, stock codes such as BF0D or BF0E included, gives false.
            return (codeBalise == CodeBaliseEnum.BF0X) ||
                (codeBalise == CodeBaliseEnum.BF0H);
        }

        /// <summary>
        /// Vérifie si la balise est acquittée sortie
        /// </summary>
        /// <param name="codeBalise">Code de la balise</param>
        /// <returns>True/False</returns>
        public override bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            return (codeBalise == CodeBaliseEnum.BF0Y) ||
                (codeBalise == CodeBaliseEnum.BF0Z) ||
                (codeBalise == CodeBaliseEnum.BF01);
        }

        /// <summary>
        /// Vérifie si la balise est destinée à une DRM en suspension de droit entrée
        /// </summary>
        /// <param name="codeBalise">Code de la balise</param>
        /// <returns>True/False</returns>
        public override bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            // This is the same set as the suspended entry block of DonnerListeCodeBalise, listed
            // in the same order. A code added there must be added here too.
            bool baliseIsOk =
                (codeBalise == CodeBaliseEnum.BE0D) ||
                (codeBalise == CodeBaliseEnum.BE0E) ||
                (codeBalise == CodeBaliseEnum.BE0R) ||
                (codeBalise == CodeBaliseEnum.BE0F) ||
                (codeBalise == CodeBaliseEnum.BE0G) ||
                (codeBalise == CodeBaliseEnum.BE0H) ||
                (codeBalise == CodeBaliseEnum.BE0I) ||
                (codeBalise == CodeBaliseEnum.BE0J) ||
                (codeBalise == CodeBaliseEnum.BE0Q) ||
                (codeBalise == CodeBaliseEnum.BE0K) ||
                (codeBalise == CodeBaliseEnum.BE0N) ||
                (codeBalise == CodeBaliseEnum.BE0O) ||
                (codeBalise == CodeBaliseEnum.BE0U);

            return baliseIsOk;
        }

        /// <summary>
        /// Vérifie si la balise est destinée à une DRM en suspension de droit sortie
        /// </summary>
        /// <param name="codeBalise">Code de la balise</param>
        /// <returns>True/False</returns>
        public override bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // This is the same set as the suspended exit block of DonnerListeCodeBalise, capsule
            // codes included.
            bool baliseIsOk =
                (codeBalise == CodeBaliseEnum.BE0S) ||
                (codeBalise == CodeBaliseEnum.BE0T) ||
                (codeBalise == CodeBaliseEnum.BE0V) ||
                (codeBalise == CodeBaliseEnum.BE0W) ||
                (codeBalise == CodeBaliseEnum.BE0I2) ||
                (codeBalise == CodeBaliseEnum.BE0J2) ||
                (codeBalise == CodeBaliseEnum.BE0X) ||
                (codeBalise == CodeBaliseEnum.BE0Y) ||
                (codeBalise == CodeBaliseEnum.BE0Z) ||
                (codeBalise == CodeBaliseEnum.BE0P) ||
                (codeBalise == CodeBaliseEnum.BE0L) ||
                (codeBalise == CodeBaliseEnum.BE0M) ||
                (codeBalise == CodeBaliseEnum.BE0Y2) ||
                (codeBalise == CodeBaliseEnum.BE0Z2) ||
                (codeBalise == CodeBaliseEnum.BE0Q2) ||
                (codeBalise == CodeBaliseEnum.BE0R2);

            return baliseIsOk;
        }

        /// <summary>
        /// Donner les données de la dématérialisation - fournisseur VinAlc
        /// </summary>
        /// <param name="iteration">iteration</param>
        /// <param name="vinAlc">vinAlc</param>
        /// <param name="couleur">couleur</param>
        /// <param name="entrepotFiscal">entrepotFiscal</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="fournisseurDonnees">fournisseurDonnees</param>
        /// <returns>DRMDematVinAlcActualys</returns>
        public override BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // The null check must run before iteration.TypeContenant is read. The couleur,
            // entrepotFiscal and rapportErreur arguments play no part in this variant.
            Requires.NotNull(iteration, "iteration");
            // Only the container type is taken from the iteration.
            return DematerialisationCentreRules.DonnerDRMDematVinAlcActualys(iteration.TypeContenant, vinAlc, fournisseurDonnees);
        }

        /// <summary>
        /// Donner certification pour un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerCertificationProduitDerive(string produitDerive)
        {
            // Every derived product gets the same certification whatever its code. Genre, lieu and
            // cepage are left empty, while appellation, couleur and the full label depend on the
            // product.
            return DRMDematCentreCst.Certification.Autres;
        }

        /// <summary>
        /// Donner genre pour un produit derive
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerGenreProduitDerive(string produitDerive)
        {
            return string.Empty;
        }

        /// <summary>
        /// Donner appellation pour un produit derive
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerAppellationProduitDerive(string produitDerive)
        {
            return DematerialisationCentreRules.DonnerAppellationProduitDerive(produitDerive);
        }

        /// <summary>
        /// Donner le lieu pour un produit derive
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerLieuProduitDerive(string produitDerive)
        {
            return string.Empty;
        }

        /// <summary>
        /// Donner la couleur pour un produit derive
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerCouleurProduitDerive(string produitDerive)
        {
            return DematerialisationCentreRules.DonnerCouleurProduitDerive(produitDerive);
        }

        /// <summary>
        /// Donner le cepage pour un produit derive
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerCepageProduitDerive(string produitDerive)
        {
            return string.Empty;
        }

        /// <summary>
        /// Donner libellé complet un produit derive
        /// </summary>
        /// <param name="produitDerive">produitDerive</param>
        /// <returns>Chaine</returns>
        public override string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            return DematerialisationCentreRules.DonnerLibelleCompletProduitDerive(produitDerive);
        }

        /// <summary>
        /// Donner la catégorie fiscale d'une capsule
        /// </summary>
        /// <param name="iteration">iteration</param>
        /// <returns>Chaine</returns>
        public override string DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationCentreRules.DonnerCategorieFiscaleCapsule(iteration);
        }

        /// <summary>
        /// Donner le centilitrage d'une capsule
        /// </summary>
        /// <param name="iteration">iteration</param>
        /// <returns>Chaine</returns>
        public override string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationCentreRules.DonnerCentilisationCapsule(iteration);
        }

        /// <summary>
        /// Controler la capsule
        /// </summary>
        /// <param name="iteration">iteration</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="dtFinDeclaration">Date de fin</param>
        /// <param name="estControleParametres">controle OK ou pas</param>
        /// <returns>Booléen</returns>
        public override bool ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, bool estControleParametres)
        {
            // The base checks run first and may write to rapportErreur, but their result is
            // discarded. Only the variant's own check decides the returned value.
            base.ControlerCapsule(iteration, rapportErreur, dtFinDeclaration, estControleParametres);
            return DematerialisationCentreRules.ControlerCapsule(iteration, dtFinDeclaration, rapportErreur);
        }

        /// <summary>
        /// Controle pour savoir si la balise compensation est rempli
        /// </summary>
        /// <param name="codeBalise">codeBalise</param>
        /// <returns>Bool</returns>
        public override bool EstCompensationRenseigne(CodeBaliseEnum codeBalise)
        {
            // In this variant only BE0H needs the compensation detail.
            return codeBalise == CodeBaliseEnum.BE0H;
        }

        /// <summary>
        /// Controle pour savoir si la balise Titre de mouvement est rempli
        /// </summary>
        /// <param name="codeBalise">codeBalise</param>
        /// <returns>Bool</returns>
        public override bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise)
        {
            // No code in this variant needs a movement document title, and none needs a purchase
            // contract either.
            return false;
        }

        /// <summary>
        /// Controle pour savoir si la balise Pays d'export est rempli
        /// </summary>
        /// <param name="codeBalise">codeBalise</param>
        /// <returns>Bool</returns>
        public override bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only BE0S needs an export country.
            return codeBalise == CodeBaliseEnum.BE0S;
        }

        /// <summary>
        /// Controle pour savoir si la balise Contrat est rempli
        /// </summary>
        /// <param name="codeBalise">codeBalise</param>
        /// <returns>Bool</returns>
        public override bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise)
        {
            return false;
        }

        /// <summary>
        /// Controle pour savoir si la balise Numéro et titre existe pour un mouvement
        /// </summary>
        /// <param name="codeBalise">codeBalise</param>
        /// <returns>Bool</returns>
        public override bool EstInfosDestTitreMvtRenseigne(CodeBaliseEnum codeBalise)
        {
            // Destination and movement document details are needed for BE0V and BE0T only.
            return codeBalise == CodeBaliseEnum.BE0V || codeBalise == CodeBaliseEnum.BE0T;
        }

        /// <summary>
        /// Donner la categorie de mouvement douane de stock début 
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerCategMouvementStockDebut()
        {
            return DRMDematActualysCst.CategorieMvt.StocksDebut;
        }

        /// <summary>
        /// Donner la categorie de mouvement douane de stock fin
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerCategMouvementStockFin()
        {
            return DRMDematActualysCst.CategorieMvt.StocksFin;
        }

        /// <summary>
        /// Donner le Type de mouvement vin alc
        /// </summary>
        /// <param name="iteration">iteration</param>
        /// <param name="estHorsInterpro">estHorsInterpro</param>
        /// <param name="entrFisc">entrFisc</param>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc)
        {
            // Only the iteration is used here. Whether the movement is outside the interprofession
            // and which tax warehouse applies make no difference in this variant.
            return DematerialisationCentreRules.DonnerTypeMouvementVinAlc(iteration);
        }

        /// <summary>
        /// Donner le type de mouvement produits dérivés
        /// </summary>
        /// <param name="iteration">Iteration</param>
        /// <param name="estMvtRecolte">Recolte</param>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            return DematerialisationCentreRules.DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte);
        }

        /// <summary>
        /// Donner le type de mouvement utilisation capsule
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementUtilisationCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.UtilisationCapsules;
        }

        /// <summary>
        /// Donner le type de mouvement destruction capsule
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementDestructionCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.DestructionCapsules;
        }

        /// <summary>
        /// Donner le type de mouvement manquant capsule
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementManquantCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.ManquantsCapsules;
        }

        /// <summary>
        /// Donner le type de mouvement entrée écart d'arrondi de stock (hors capsule)
        /// </summary>
        /// <param name="detentionDroit">Ditention droit</param>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit)
        {
            // The comparison ignores case, so "suspendu" and "SUSPENDU" give the same result. A
            // null or unknown detentionDroit is handled as duty-paid and falls through to Autre.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Duty-suspended rounding gains are booked as a regularisation, and are paired
                // with code BE0K in DonnerBaliseEntreeEcartArrondi.
                return DRMDematActualysCst.TypeMouvement.Regularisation;
            }
            else
            {
                return DRMDematActualysCst.TypeMouvement.Autre;
            }
        }

        /// <summary>
        /// Donner le type de mouvement sortie écart d'arrondi de stock (hors capsule)
        /// </summary>
        /// <param name="detentionDroit">Ditention droit</param>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit)
        {            
            // Matched the same way as for the entry: a null or unrecognised value counts as
            // duty-paid.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // Duty-suspended rounding losses are booked as a shortage, paired with code BE0M
                // in DonnerBaliseSortieEcartArrondi.
                return DRMDematActualysCst.TypeMouvement.Manquant;
            }
            else
            {
                return DRMDematActualysCst.TypeMouvement.Autre;
            }
        }

        /// <summary>
        /// Donner le type de mouvement debut stock capsule
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementStockDebutCapsule()
        {
            // Capsule stocks use Debut and Fin as movement types, while wine and alcohol stocks
            // use Initial and Final.
            return DRMDematActualysCst.TypeMouvement.Debut;
        }

        /// <summary>
        /// Donner le type de mouvement fin stock capsule
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementStockFinCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.Fin;
        }

        /// <summary>
        /// Donner le type de mouvement stock debut VinAlc
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementStockDebutVinAlc()
        {
            return DRMDematActualysCst.TypeMouvement.Initial;
        }

        /// <summary>
        /// Donner le type de mouvement stock fin VinAlc
        /// </summary>
        /// <returns>Chaine</returns>
        public override string DonnerTypeMouvementStockFinVinAlc()
        {
            return DRMDematActualysCst.TypeMouvement.Final;
        }

        /// <summary>
        /// Donner la balise pour l'achat de capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseAchatCapsule()
        {
            return CodeBaliseEnum.BE0N;
        }

        /// <summary>
        /// Donner la balise pour le retour de capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseRetourCapsule()
        {
            return CodeBaliseEnum.BE0O;
        }

        /// <summary>
        /// Donner la balise pour l'excédents de capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseExcedentCapsule()
        {
            return CodeBaliseEnum.BE0K;
        }

        /// <summary>
        /// Donner la balise pour la destruction de capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseDestructionCapsule()
        {
            return CodeBaliseEnum.BE0Z2;
        }

        /// <summary>
        /// Donner la balise pour l'utilisation de capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseUtilisationCapsule()
        {
            return CodeBaliseEnum.BE0Y2;
        }

        /// <summary>
        /// Donner la balise pour le manquant de capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseManquantCapsule()
        {
            return CodeBaliseEnum.BE0M;
        }

        /// <summary>
        /// Donner la balise pour le stock hors capsule
        /// </summary>
        /// <param name="detentionDroit">Ditention droit</param>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum? DonnerBaliseStock(string detentionDroit)
        {
            // The return type is nullable, but this variant always returns a value. A null or
            // unrecognised detentionDroit gives the duty-paid code BF0E.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                // BF0D and BF0E are stock codes that never appear in DonnerListeCodeBalise, so
                // none of the Verifier methods accept them.
                return CodeBaliseEnum.BF0D;
            }
            else
            {
                return CodeBaliseEnum.BF0E;
            }
        }

        /// <summary>
        /// Donner la balise pour le stock d'achat capsule
        /// </summary>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseStockCapsule()
        {
            return CodeBaliseEnum.BF0U;
        }

        /// <summary>
        /// Donner la balise pour l'entrée d'ecart d'arrondi
        /// </summary>
        /// <param name="detentionDroit">Ditention droit</param>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit)
        {
            // The suspended and duty-paid branches here must stay in step with
            // DonnerTypeMouvementEntreeEcartArrondi. Suspended gives BE0K with Regularisation, and
            // anything else gives BF0H with Autre.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.BE0K;
            }
            else
            {
                return CodeBaliseEnum.BF0H;
            }
        }

        /// <summary>
        /// Donner la balise pour la sortie d'ecart d'arrondi
        /// </summary>
        /// <param name="detentionDroit">Ditention droit</param>
        /// <returns>Code balise</returns>
        public override CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit)
        {
            // The branches must stay in step with DonnerTypeMouvementSortieEcartArrondi. Suspended
            // gives BE0M with Manquant, and anything else gives BF01 with Autre.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.BE0M;
            }
            else
            {
                return CodeBaliseEnum.BF01;
            }
        }
        #endregion
    }
}
