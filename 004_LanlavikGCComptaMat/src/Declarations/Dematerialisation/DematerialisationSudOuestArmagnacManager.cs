using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.SudOuestArmagnac;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe de gestion de la DRM dématérialisée pour DG Sud Ouest Armagnac
    /// </summary>
    public class DematerialisationSudOuestArmagnacManager : DematerialisationActualysManager
    {
        /// <summary>
        /// Donne la liste des codes balise
        /// </summary>
        /// <param name="acquittes">acquittés</param>
        /// <param name="suspendus">suspendus</param>
        /// <param name="entree">entrées</param>
        /// <param name="sortie">sorties</param>
        /// <returns>liste des codes balise</returns>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(bool acquittes, bool suspendus, bool entree, bool sortie)
        {
            // The order in which codes are added is the order callers receive them. Entries always
            // come before exits, and within each, suspended codes before duty-paid ones. With
            // every flag false the list is empty; setting entree or sortie alone without a duty
            // status also gives an empty list.
            List<CodeBaliseEnum> baliseEnum = new List<CodeBaliseEnum>();

            if (entree)
            {
                // This list must match VerifierSuspendusEntrees one for one, or a code offered
                // here would not be recognised as a suspended entry.
                if (suspendus)
                {
                    baliseEnum.Add(CodeBaliseEnum.ED_VIN);
                    baliseEnum.Add(CodeBaliseEnum.ED_COMPV);
                    baliseEnum.Add(CodeBaliseEnum.ED_CONSIV);
                    baliseEnum.Add(CodeBaliseEnum.ED_COMPC);
                    baliseEnum.Add(CodeBaliseEnum.ED_CONSIC);
                    baliseEnum.Add(CodeBaliseEnum.ED_IMPORT);
                    baliseEnum.Add(CodeBaliseEnum.ED_DIST);
                    baliseEnum.Add(CodeBaliseEnum.ED_TRANSF);
                    baliseEnum.Add(CodeBaliseEnum.ED_COUPAG);
                    baliseEnum.Add(CodeBaliseEnum.ED_RECUPO);
                    baliseEnum.Add(CodeBaliseEnum.ED_RETIREDIST);
                    baliseEnum.Add(CodeBaliseEnum.ED_ENTREEEDA);
                    baliseEnum.Add(CodeBaliseEnum.ED_SOUTTIRA);
                    baliseEnum.Add(CodeBaliseEnum.ED_AUTRES);
                    baliseEnum.Add(CodeBaliseEnum.ED_ACHATCA);
                    baliseEnum.Add(CodeBaliseEnum.ED_ACHATCR);
                    baliseEnum.Add(CodeBaliseEnum.ED_RETOURCR);
                    baliseEnum.Add(CodeBaliseEnum.ED_EXCEDENTCA);
                }

                // Must match VerifierAcquittesEntrees; duty-paid entries are limited to these two
                // codes.
                if (acquittes)
                {
                    baliseEnum.Add(CodeBaliseEnum.ED_RECOLTEA);
                    baliseEnum.Add(CodeBaliseEnum.ED_PRODUCA);
                }
            }

            if (sortie)
            {
                // Must match VerifierSuspendusSorties, which tests the same codes in a different
                // order; the order there does not matter, but the set does.
                if (suspendus)
                {
                    baliseEnum.Add(CodeBaliseEnum.SD_VIN);
                    baliseEnum.Add(CodeBaliseEnum.SD_COMPV);
                    baliseEnum.Add(CodeBaliseEnum.SD_CONSIV);
                    baliseEnum.Add(CodeBaliseEnum.SD_COMPC);
                    baliseEnum.Add(CodeBaliseEnum.SD_CONSIC);
                    baliseEnum.Add(CodeBaliseEnum.SD_EXPORT);
                    baliseEnum.Add(CodeBaliseEnum.SD_PAYS);
                    baliseEnum.Add(CodeBaliseEnum.SD_ENLEV);
                    baliseEnum.Add(CodeBaliseEnum.SD_LICATS);
                    baliseEnum.Add(CodeBaliseEnum.SD_RETIRADEGU);
                    baliseEnum.Add(CodeBaliseEnum.SD_LIVRAISONA);
                    baliseEnum.Add(CodeBaliseEnum.SD_REFINTA);
                    baliseEnum.Add(CodeBaliseEnum.SD_SOUTTIREA);
                    baliseEnum.Add(CodeBaliseEnum.SD_EDAEXPORT);
                    baliseEnum.Add(CodeBaliseEnum.SD_VCI);
                    baliseEnum.Add(CodeBaliseEnum.SD_EDAQP);
                    baliseEnum.Add(CodeBaliseEnum.SD_AUTRES);
                    baliseEnum.Add(CodeBaliseEnum.SD_DESTRUCTION);

                    // The codes from here on cover capsule movements, listed with the suspended
                    // wine exits so they are offered whenever suspended exits are asked for.
                    baliseEnum.Add(CodeBaliseEnum.SD_UTILISATCA);
                    baliseEnum.Add(CodeBaliseEnum.SD_DESTRUCTCA);
                    baliseEnum.Add(CodeBaliseEnum.SD_MANQUANTCA);
                    baliseEnum.Add(CodeBaliseEnum.SD_VENTECV);
                    baliseEnum.Add(CodeBaliseEnum.SD_VENTECR);
                    baliseEnum.Add(CodeBaliseEnum.SD_UTILISATCR);
                    baliseEnum.Add(CodeBaliseEnum.SD_DESTRUCTCR);
                    baliseEnum.Add(CodeBaliseEnum.SD_MANQUANTCR);
                }

                // Must match VerifierAcquittesSorties; SD_PERDUMOU is also the duty-paid exit used
                // for rounding gaps below.
                if (acquittes)
                {
                    baliseEnum.Add(CodeBaliseEnum.SD_RECOLTEA);
                    baliseEnum.Add(CodeBaliseEnum.SD_PRODUCA);
                    baliseEnum.Add(CodeBaliseEnum.SD_PERDUMOU);
                }
            }

            return baliseEnum;
        }

        /// <summary>
        /// Vérifier si c'est une balise suspendue entrée
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>vrai si c'est une balise suspendue entrée</returns>
        public override bool VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            // Adding a code to the suspended entry list in DonnerListeCodeBalise without adding it
            // here would leave it unclassified.
            return codeBalise == CodeBaliseEnum.ED_VIN || codeBalise == CodeBaliseEnum.ED_COMPV || codeBalise == CodeBaliseEnum.ED_CONSIV
                || codeBalise == CodeBaliseEnum.ED_COMPC || codeBalise == CodeBaliseEnum.ED_CONSIC || codeBalise == CodeBaliseEnum.ED_IMPORT
                || codeBalise == CodeBaliseEnum.ED_DIST || codeBalise == CodeBaliseEnum.ED_TRANSF || codeBalise == CodeBaliseEnum.ED_COUPAG
                || codeBalise == CodeBaliseEnum.ED_RECUPO || codeBalise == CodeBaliseEnum.ED_RETIREDIST || codeBalise == CodeBaliseEnum.ED_ENTREEEDA
                || codeBalise == CodeBaliseEnum.ED_SOUTTIRA || codeBalise == CodeBaliseEnum.ED_AUTRES  || codeBalise == CodeBaliseEnum.ED_ACHATCA
                || codeBalise == CodeBaliseEnum.ED_ACHATCR || codeBalise == CodeBaliseEnum.ED_RETOURCR || codeBalise == CodeBaliseEnum.ED_EXCEDENTCA;
        }

        /// <summary>
        /// Vérifier si c'est une balise suspendue sortie
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>vrai si c'est une balise suspendue sortie</returns>
        public override bool VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // Holds the same set as the suspended exit codes in DonnerListeCodeBalise, capsule
            // codes included.
            return codeBalise == CodeBaliseEnum.SD_VIN || codeBalise == CodeBaliseEnum.SD_COMPV || codeBalise == CodeBaliseEnum.SD_CONSIV
                || codeBalise == CodeBaliseEnum.SD_COMPC || codeBalise == CodeBaliseEnum.SD_CONSIC || codeBalise == CodeBaliseEnum.SD_EXPORT
                || codeBalise == CodeBaliseEnum.SD_PAYS || codeBalise == CodeBaliseEnum.SD_ENLEV || codeBalise == CodeBaliseEnum.SD_LICATS
                || codeBalise == CodeBaliseEnum.SD_RETIRADEGU || codeBalise == CodeBaliseEnum.SD_LIVRAISONA || codeBalise == CodeBaliseEnum.SD_REFINTA
                || codeBalise == CodeBaliseEnum.SD_SOUTTIREA || codeBalise == CodeBaliseEnum.SD_EDAEXPORT || codeBalise == CodeBaliseEnum.SD_VCI
                || codeBalise == CodeBaliseEnum.SD_EDAQP || codeBalise == CodeBaliseEnum.SD_AUTRES || codeBalise == CodeBaliseEnum.SD_DESTRUCTION
                || codeBalise == CodeBaliseEnum.SD_UTILISATCA || codeBalise == CodeBaliseEnum.SD_DESTRUCTCA || codeBalise == CodeBaliseEnum.SD_MANQUANTCA
                || codeBalise == CodeBaliseEnum.SD_DESTRUCTCR || codeBalise == CodeBaliseEnum.SD_VENTECR || codeBalise == CodeBaliseEnum.SD_VENTECV
                || codeBalise == CodeBaliseEnum.SD_UTILISATCR || codeBalise == CodeBaliseEnum.SD_MANQUANTCR;
        }

        /// <summary>
        /// Vérifier si c'est une balise acquittée entrée
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>Vrai si c'est une balsie acquittée entrée</returns>
        public override bool VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            // Only these two codes count as duty-paid entries for this office.
            return codeBalise == CodeBaliseEnum.ED_RECOLTEA || codeBalise == CodeBaliseEnum.ED_PRODUCA;
        }

        /// <summary>
        /// Vérifier si c'est une balise acquittée sortie
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>Vrai si c'est une balsie acquittée sortie</returns>
        public override bool VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            // Only these three codes count as duty-paid exits for this office.
            return codeBalise == CodeBaliseEnum.SD_RECOLTEA || codeBalise == CodeBaliseEnum.SD_PRODUCA || codeBalise == CodeBaliseEnum.SD_PERDUMOU;
        }


        /// <summary>
        /// Donner un objet DRMDemat des vinAlc
        /// </summary>
        /// <param name="iteration">Itération DRM</param>
        /// <param name="vinAlc">Vin Alc</param>
        /// <param name="couleur">La couleur du vin</param>
        /// <param name="entrepotFiscal">Entrepôt fiscal</param>
        /// <param name="rapportErreur">Rapport d'erreur</param>
        /// <param name="fournisseurDonnees">Fournisseur de données</param>
        /// <returns>Un objet DRMDemat de Vin Alcoolises en Actualys</returns>
        public override BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, VinAlc vinAlc, string couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // Only the iteration, wine, warehouse and data provider are passed on; the colour and
            // error report do not reach the shared rules.
            return DematerialisationSudOuestArmagnacRules.DonnerDRMDematVinAlcActualys(vinAlc, iteration, entrepotFiscal, fournisseurDonnees);
        }

        /// <summary>
        /// Donner la centilisation d'une capsule
        /// </summary>
        /// <param name="iteration">Itération DRM</param>
        /// <returns>La centilisation d'une capsule</returns>
        public override string DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationSudOuestArmagnacRules.DonnerCentilisationCapsule(iteration);
        }

        /// <summary>
        /// Retourner le type de DRM d'une capsule
        /// </summary>
        /// <param name="iteration">Itération DRM</param>
        /// <returns>Le type de DRM d'une capsule</returns>
        public override string DonnerTypeDRMCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            // The base type is read first and then translated into this office's capsule type
            // names: purchased generic capsules become duty-paid collective and other generic
            // capsules become duty-suspended collective.
            var typeDRMCapsule = base.DonnerTypeDRMCapsule(iteration);

            // The comparison ignores case, but the value returned is always the constant itself,
            // so callers get its exact spelling whatever case the base class produced.
            if (string.Equals(typeDRMCapsule, DRMDematActualysCst.TypeDRM.Personnalisees, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.TypeDRM.Personnalisees;
            }
            else if (string.Equals(typeDRMCapsule, DRMDematActualysCst.TypeDRM.BanaliseesAchat, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematSudOuestArmagnacCst.TypeDRMCapsule.CollectifAcquitte;
            }
            else if (string.Equals(typeDRMCapsule, DRMDematActualysCst.TypeDRM.BanaliseesAutres, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematSudOuestArmagnacCst.TypeDRMCapsule.CollectifSuspendu;
            }

            // Any capsule type other than the three handled above gives an empty string rather
            // than passing the base value through, so callers must be ready for an empty type.
            return string.Empty;
        }

        /// <summary>
        /// Donne la certification d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>la certification d'un produit dérivé</returns>
        public override string DonnerCertificationProduitDerive(string produitDerive)
        {
            // The certification is the same for every derived product, since the product is not
            // passed on.
            return DematerialisationSudOuestArmagnacRules.DonnerCertificationProduitDerive();
        }

        /// <summary>
        /// Donne le genre d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>le genre d'un produit dérivé</returns>
        public override string DonnerGenreProduitDerive(string produitDerive)
        {
            // This office's derived product descriptor carries no genre, so an empty string is
            // always returned.
            return string.Empty;
        }

        /// <summary>
        /// Donne l'appellation d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>l'appellation d'un produit dérivé</returns>
        public override string DonnerAppellationProduitDerive(string produitDerive)
        {
            return DematerialisationSudOuestArmagnacRules.DonnerAppellationProduitDerive(produitDerive);
        }

        /// <summary>
        /// Donne le lieu d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>le lieu d'un produit dérivé</returns>
        public override string DonnerLieuProduitDerive(string produitDerive)
        {
            // No place is given for derived products here, so an empty string is always returned.
            return string.Empty;
        }

        /// <summary>
        /// Donne la couleur d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>la couleur d'un produit dérivé</returns>
        public override string DonnerCouleurProduitDerive(string produitDerive)
        {
            return DematerialisationSudOuestArmagnacRules.DonnerCouleurProduitDerive(produitDerive);
        }

        /// <summary>
        /// Donne le cepage d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>le cepage d'un produit dérivé</returns>
        public override string DonnerCepageProduitDerive(string produitDerive)
        {
            // No grape variety is given for derived products here, so an empty string is always
            // returned.
            return string.Empty;
        }

        /// <summary>
        /// Donne le libellé complet d'un produit dérivé
        /// </summary>
        /// <param name="produitDerive">produit dérivé</param>
        /// <returns>le libellé complet d'un produit dérivé</returns>
        public override string DonnerLibelleCompletProduitDerive(string produitDerive)
        {
            return DematerialisationSudOuestArmagnacRules.DonnerLibelleCompletProduitDerive(produitDerive);
        }

        /// <summary>
        /// Retourner la catégorie de mouvement de stock début
        /// </summary>
        /// <returns>La catégorie de mouvement de stock début</returns>
        public override string DonnerCategMouvementStockDebut()
        {
            return DRMDematActualysCst.CategorieMvt.StocksDebut;
        }

        /// <summary>
        /// Retourner la catégorie de mouvement de stock fin
        /// </summary>
        /// <returns>La catégorie de mouvement de stock fin</returns>
        public override string DonnerCategMouvementStockFin()
        {
            return DRMDematActualysCst.CategorieMvt.StocksFin;
        }

        /// <summary>
        /// Donner le type de mouvement sur les vins Alcs
        /// </summary>
        /// <param name="iteration">Ieration de la DRM</param>
        /// <param name="estHorsInterpro">Au lot hors interpro</param>
        /// <param name="entrFisc">Entrepôt fiscal</param>
        /// <returns>Le type de mouvement sur les vins Alcs</returns>
        public override string DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, bool estHorsInterpro, EntrFisc entrFisc)
        {
            // The movement type depends only on the iteration; the interprofession flag and the
            // warehouse do not change it for this office.
            return DematerialisationSudOuestArmagnacRules.DonnerTypeMouvementVinAlc(iteration);
        }
        
        /// <summary>
        /// Donner le type de mouvement sur les produits dérivés
        /// </summary>
        /// <param name="iteration">Itération de la DRM</param>
        /// <param name="estMvtRecolte">Est un mouvement récolté</param>
        /// <returns>Le type de mouvement sur les produits dérivés</returns>
        public override string DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, bool estMvtRecolte)
        {
            // Whether the movement is a harvest movement is forwarded so the shared rules can
            // choose the type.
            return DematerialisationSudOuestArmagnacRules.DonnerTypeMouvementProduitsDerives(iteration, estMvtRecolte);
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise utilisation des capsules
        /// </summary>
        /// <returns>le type de mouvement pour la balise utilisation des capsules</returns>
        public override string DonnerTypeMouvementUtilisationCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.UtilisationCapsules;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise destruction des capsules
        /// </summary>
        /// <returns>le type de mouvement pour la balise destruction des capsules</returns>
        public override string DonnerTypeMouvementDestructionCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.DestructionCapsules;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise manquant des capsules
        /// </summary>
        /// <returns>le type de mouvement pour la balise manquant des capsules</returns>
        public override string DonnerTypeMouvementManquantCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.ManquantsCapsules;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise entrée écart d'arrondi
        /// </summary>
        /// <param name="detentionDroit">Détention de droit</param>
        /// <returns>le type de mouvement pour la balise entrée écart d'arrondi</returns>
        public override string DonnerTypeMouvementEntreeEcartArrondi(string detentionDroit)
        {
            // Must stay consistent with DonnerBaliseEntreeEcartArrondi, which splits on the same
            // holding code: suspended gives a regularisation, anything else gives the generic
            // type.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.TypeMouvement.Regularisation;
            }

            return DRMDematActualysCst.TypeMouvement.Autre;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise sortie écart d'arrondi
        /// </summary>
        /// <param name="detentionDroit">Détention de droit</param>
        /// <returns>le type de mouvement pour la balise sortie écart d'arrondi</returns>
        public override string DonnerTypeMouvementSortieEcartArrondi(string detentionDroit)
        {
            // Must stay consistent with DonnerBaliseSortieEcartArrondi: suspended gives a
            // shortfall, anything else, null included, gives the generic type.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.TypeMouvement.Manquant;
            }

            return DRMDematActualysCst.TypeMouvement.Autre;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise stock début sur les vins Alcs
        /// </summary>
        /// <returns>le type de mouvement pour la balise stock début sur les vins Alcs</returns>
        public override string DonnerTypeMouvementStockDebutVinAlc()
        {
            // Wine stock uses the initial and final types, while capsule stock uses the start and
            // end types below; the two pairs are not interchangeable.
            return DRMDematActualysCst.TypeMouvement.Initial;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise stock fin sur les vins Alcs
        /// </summary>
        /// <returns>le type de mouvement pour la balise stock fin sur les vins Alcs</returns>
        public override string DonnerTypeMouvementStockFinVinAlc()
        {
            return DRMDematActualysCst.TypeMouvement.Final;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise stock début sur les capsules
        /// </summary>
        /// <returns>le type de mouvement pour la balise stock début sur les capsules</returns>
        public override string DonnerTypeMouvementStockDebutCapsule()
        {
            // Capsule opening stock uses a different constant from wine opening stock.
            return DRMDematActualysCst.TypeMouvement.Debut;
        }

        /// <summary>
        /// Donner le type de mouvement pour la balise stock fin sur les capsules
        /// </summary>
        /// <returns>le type de mouvement pour la balise stock fin sur les capsules</returns>
        public override string DonnerTypeMouvementStockFinCapsule()
        { 
            return DRMDematActualysCst.TypeMouvement.Fin;
        }

        /// <summary>
        /// Vérifier si la balise titre est renseignée
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>N'est jamais renseignée pour DG Sud Ouest Armagnac</returns>
        public override bool EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise)
        {
            // The alcohol strength is never sent for any code with this office.
            return false;
        }

        /// <summary>
        /// Vérifier si la balise pays export est renseignée
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>vrai si la balise pays export est renseignée</returns>
        public override bool EstPaysExportRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only the export exit carries a destination country.
            return codeBalise == CodeBaliseEnum.SD_EXPORT;
        }

        /// <summary>
        /// Vérifier si la balise compensation est renseignée
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>vrai si la balise compensation est renseignée</returns>
        public override bool EstCompensationRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only ED_RECUPO carries a compensation value.
            return codeBalise == CodeBaliseEnum.ED_RECUPO;
        }

        /// <summary>
        /// Vérifier si la balise contrat achat est renseignée
        /// </summary>
        /// <param name="codeBalise">code balise</param>
        /// <returns>vrai si la balise contrat achat est renseignée</returns>
        public override bool EstContratAchatRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only SD_VIN carries a purchase contract.
            return codeBalise == CodeBaliseEnum.SD_VIN;
        }

        /// <summary>
        /// Donner la balise des achats des capsules
        /// </summary>
        /// <returns>La balise des achats des capsules</returns>
        public override CodeBaliseEnum DonnerBaliseAchatCapsule()
        {
            // Capsule purchases go under ED_ACHATCA, which is in the suspended entry list, so they
            // are only offered when suspended entries are requested.
            return CodeBaliseEnum.ED_ACHATCA;
        }

        /// <summary>
        /// Donner la balise des retours des capsules
        /// </summary>
        /// <returns>La balise des retours des capsules</returns>
        public override CodeBaliseEnum DonnerBaliseRetourCapsule()
        {
            // Capsule returns are reported under ED_RETOURCR with this office.
            return CodeBaliseEnum.ED_RETOURCR;
        }


        /// <summary>
        /// Donner la balise excédent des capsules
        /// </summary>
        /// <returns>La balise excédent des capsules</returns>
        public override CodeBaliseEnum DonnerBaliseExcedentCapsule()
        {
            // Capsule surpluses are reported under the dedicated entry code ED_EXCEDENTCA.
            return CodeBaliseEnum.ED_EXCEDENTCA;
        }

        /// <summary>
        /// Donner la balise destruction des capsules
        /// </summary>
        /// <returns>La balise destruction des capsules</returns>
        public override CodeBaliseEnum DonnerBaliseDestructionCapsule()
        {
            return CodeBaliseEnum.SD_DESTRUCTCA;
        }

        /// <summary>
        /// Donner la balise utilisation des capsules
        /// </summary>
        /// <returns>La balise utilisation des capsules</returns>
        public override CodeBaliseEnum DonnerBaliseUtilisationCapsule()
        {
            return CodeBaliseEnum.SD_UTILISATCA;
        }

        /// <summary>
        /// Donner la balise manquant des capsules
        /// </summary>
        /// <returns>La balise manquant des capsules</returns>
        public override CodeBaliseEnum DonnerBaliseManquantCapsule()
        {
            return CodeBaliseEnum.SD_MANQUANTCA;
        }

        /// <summary>
        /// Donner la balise stock
        /// </summary>
        /// <param name="detentionDroit">Détention de droit</param>
        /// <returns>La balise stock</returns>
        public override CodeBaliseEnum? DonnerBaliseStock(string detentionDroit)
        {
            // A null or unrecognised holding code falls to the duty-paid stock code; only the
            // suspended code, in any letter case, selects the suspended one. The return type
            // allows null, but this override never returns null.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.ST_SOUTTIRAV;
            }

            return CodeBaliseEnum.ST_SOUTTIRAS;
        }

        /// <summary>
        /// Donner la balise stock capsule
        /// </summary>
        /// <returns>La balise stock capsule</returns>
        public override CodeBaliseEnum DonnerBaliseStockCapsule()
        {
            // Capsule stock lines use the generic ST_AUTRES code whatever the holding code.
            return CodeBaliseEnum.ST_AUTRES;
        }

        /// <summary>
        /// Donner la balise entrée écart arrondi
        /// </summary>
        /// <returns>La balise entrée écart arrondi</returns>
        public override CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(string detentionDroit)
        {
            // Rounding gaps on entry go to the generic suspended entry code when duties are
            // suspended and to the duty-paid production entry otherwise, so a null or unknown
            // holding code is treated as duty-paid.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.ED_AUTRES;
            }

            return CodeBaliseEnum.ED_PRODUCA;
        }

        /// <summary>
        /// Donner la balise sortie écart arrondi
        /// </summary>
        /// <returns>La balise sortie écart arrondi</returns>
        public override CodeBaliseEnum DonnerBaliseSortieEcartArrondi(string detentionDroit)
        {
            // Rounding gaps on exit mirror the entry rule: suspended goods use SD_EDAQP and every
            // other holding code, null included, uses SD_PERDUMOU.
            if (string.Equals(detentionDroit, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.SD_EDAQP;
            }

            return CodeBaliseEnum.SD_PERDUMOU;
        }

        /// <summary>
        /// Donne la valeur qui indique si c'est un contrôle de stock final bloquant pour l'envoi SIVIE.
        /// </summary>
        public override bool EstControleStockNegatifBloquant
        {
            // A negative final stock blocks the electronic submission for this office instead of
            // only producing a warning.
            get { return true; }
        }
    }
}
