using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bergerac;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Actualys;
using Lanlavik.GC.ComptaMat.Parametre;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Manager dématérialisation propre au format Bergerac
    /// </summary>
    public class DematerialisationBergeracManager : DematerialisationActualysManager
    {
        #region GENERAL
        /// <summary>
        /// Donne true si le contrôle de stock négatif est bloquant 
        /// </summary>
        public override Boolean EstControleStockNegatifBloquant
        {
            // Negative stock stops the declaration in this format instead of only warning.
            get { return true; }
        }

        /// <summary>
        /// Donne la liste des codes balises pour les acquittes, suspendus et entrée/sortie
        /// </summary>
        /// <param name="acquittes">Mouvement accquitté ?</param>
        /// <param name="suspendus">Mouvement suspendu ?</param>
        /// <param name="entree">Entree ?</param>
        /// <param name="sortie">Sortie ?</param>
        /// <returns>La liste des codes balises correspondant</returns>
        public override List<CodeBaliseEnum> DonnerListeCodeBalise(
            Boolean acquittes, Boolean suspendus, Boolean entree, Boolean sortie)
        {
            // A new list is built on every call, so callers may change it freely. If entree and
            // sortie are both false, or acquittes and suspendus are both false, the list is empty.
            List<CodeBaliseEnum> result = new List<CodeBaliseEnum>();

            if (entree)
            {
                if (suspendus)
                {
                    // This list must match VerifierSuspendusEntrees item for item. A code added
                    // here but not there is listed but not recognised as a suspended entry, and
                    // the reverse also fails. The two VV transfer codes count as entries.
                    result.AddRange(new[]
                                        {
                                            CodeBaliseEnum.EntreesSuspendusLieRecolte,
                                            CodeBaliseEnum.EntreesSuspendusLieMutation, CodeBaliseEnum.EntreesSuspendusAchat_hors_UE,
                                            CodeBaliseEnum.EntreesSuspendusAchat_intra_communautaire, CodeBaliseEnum.EntreesSuspendusRetour_ou_reintegration,
                                            CodeBaliseEnum.EntreesSuspendusVentil_aut_titu, CodeBaliseEnum.EntreesSuspendusConvers_bio,
                                            CodeBaliseEnum.EntreesSuspendus_ou_attenteConv_Bio,
                                            CodeBaliseEnum.EntreesSuspendusRecti_sou_titu, CodeBaliseEnum.EntreesSuspendusAchat_vrac,
                                            CodeBaliseEnum.EntreesSuspendusCompensation,
                                            CodeBaliseEnum.EntreesSuspendusAchat_bouteille,
                                            CodeBaliseEnum.TransfertSuspendu_VV_PT, CodeBaliseEnum.TransfertSuspendu_VV_RH,
                                            CodeBaliseEnum.EntreesSuspendusAutreMouvement,
                                            CodeBaliseEnum.EntreesSuspendusAchats_CRD_sus, CodeBaliseEnum.EntreesSuspendusRetour_CRD_sus
                                        });
                }

                // Only two paid-duty entry codes exist in this format: bulk and bottle purchase.
                // They must match VerifierAcquittesEntrees.
                if (acquittes)
                {
                    result.Add(CodeBaliseEnum.EntreesAcquittesAchatVrac);
                    result.Add(CodeBaliseEnum.EntreesAcquittesAchatBouteille);
                }
            }

            if (sortie)
            {
                if (suspendus)
                {
                    // This list must match VerifierSuspendusSorties. The embottling and PT/VT
                    // transfer codes count as exits in this format, while VV transfers count as
                    // entries.
                    result.AddRange(new[]
                                        {
                                            CodeBaliseEnum.SortiesSuspendusLivraison,
                                            CodeBaliseEnum.SortiesSuspendusLieRecolte,
                                            CodeBaliseEnum.SortiesSuspendusLieMutation, CodeBaliseEnum.SortiesSuspendusExportation,
                                            CodeBaliseEnum.SortiesSuspendusCompensation,
                                            CodeBaliseEnum.SortiesSuspendusVentil_aut_titu, CodeBaliseEnum.SortiesSuspendusConvers_bio,
                                            CodeBaliseEnum.SortiesSuspendus_ou_attenteConv_Bio,
                                            CodeBaliseEnum.SortiesSuspendusVentesVrac,
                                            CodeBaliseEnum.SortiesSuspendusVentesBouteille,
                                            CodeBaliseEnum.SortiesSuspendusVenteCrd,CodeBaliseEnum.SortiesSuspendusVenteCrd_sus,
                                            CodeBaliseEnum.SortiesSuspendusDistillation, CodeBaliseEnum.SortiesSuspendusConsommationFamiliale,
                                            CodeBaliseEnum.TransfertSuspenduEmbouteillage,CodeBaliseEnum.TransfertSuspendu_PT_RH,
                                            CodeBaliseEnum.TransfertSuspendu_VT_PT, CodeBaliseEnum.SortiesSuspendusUsageIndustriel,
                                            CodeBaliseEnum.SortiesSuspendusRectif_sou_titu, CodeBaliseEnum.SortiesSuspendusLies,
                                            CodeBaliseEnum.SortiesSuspendusAutreMouvement, CodeBaliseEnum.SortiesSuspendusDetruitPertes
                                        });
                }

                // The three paid-duty exit codes must match VerifierAcquittesSorties.
                if (acquittes)
                {
                    result.Add(CodeBaliseEnum.SortiesAcquittesLivraison);
                    result.Add(CodeBaliseEnum.SortiesAcquittesVentesVrac);
                    result.Add(CodeBaliseEnum.SortiesAcquittesVentesBouteille);
                }
            }

            return result;
        }

        /// <summary>
        /// Donne true si le code balise fourni correspond à un mouvement acquitté entrée
        /// </summary>
        /// <param name="codeBalise">Le code balise</param>
        /// <returns>True si le code balise fourni correspond à un mouvement entrée acquitté, false sinon</returns>
        public override Boolean VerifierAcquittesEntrees(CodeBaliseEnum codeBalise)
        {
            // This test is also true for the paid-duty rounding entry code returned by
            // DonnerBaliseEntreeEcartArrondi, so paid rounding entries are classed as paid
            // entries.
            return codeBalise == CodeBaliseEnum.EntreesAcquittesAchatVrac || codeBalise == CodeBaliseEnum.EntreesAcquittesAchatBouteille;
        }

        /// <summary>
        /// Donne true si le code balise fourni correspond à un mouvement acquitté sortie
        /// </summary>
        /// <param name="codeBalise">Le code balise</param>
        /// <returns>True si le code balise fourni correspond à un mouvement sortie acquitté, false sinon</returns>
        public override Boolean VerifierAcquittesSorties(CodeBaliseEnum codeBalise)
        {
            // This includes SortiesAcquittesVentesBouteille, which is the paid-duty rounding exit
            // tag.
            return codeBalise == CodeBaliseEnum.SortiesAcquittesLivraison || codeBalise == CodeBaliseEnum.SortiesAcquittesVentesVrac
                   || codeBalise == CodeBaliseEnum.SortiesAcquittesVentesBouteille;
        }

        /// <summary>
        /// Donne true si le code balise fourni correspond à un mouvement suspendu entrée
        /// </summary>
        /// <param name="codeBalise">Le code balise</param>
        /// <returns>True si le code balise fourni correspond à un mouvement entrée suspendu, false sinon</returns>
        public override Boolean VerifierSuspendusEntrees(CodeBaliseEnum codeBalise)
        {
            // This must list exactly the suspended entry codes added by DonnerListeCodeBalise,
            // including the CRD purchase and return codes used for capsules.
            return codeBalise == CodeBaliseEnum.EntreesSuspendusLieRecolte || codeBalise == CodeBaliseEnum.EntreesSuspendusLieMutation
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusAchat_hors_UE || codeBalise == CodeBaliseEnum.EntreesSuspendusAchat_intra_communautaire 
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusRetour_ou_reintegration
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusVentil_aut_titu || codeBalise == CodeBaliseEnum.EntreesSuspendusConvers_bio
                   || codeBalise == CodeBaliseEnum.EntreesSuspendus_ou_attenteConv_Bio
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusAchat_vrac || codeBalise == CodeBaliseEnum.EntreesSuspendusRecti_sou_titu
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusCompensation
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusAchat_bouteille
                   || codeBalise == CodeBaliseEnum.TransfertSuspendu_VV_PT || codeBalise == CodeBaliseEnum.TransfertSuspendu_VV_RH 
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusAutreMouvement
                   || codeBalise == CodeBaliseEnum.EntreesSuspendusAchats_CRD_sus || codeBalise == CodeBaliseEnum.EntreesSuspendusRetour_CRD_sus;
        }

        /// <summary>
        /// Donne true si le code balise fourni correspond à un mouvement suspendu sortie
        /// </summary>
        /// <param name="codeBalise">Le code balise</param>
        /// <returns>True si le code balise fourni correspond à un mouvement sortie suspendu, false sinon</returns>
        public override Boolean VerifierSuspendusSorties(CodeBaliseEnum codeBalise)
        {
            // This must match the suspended exit list in DonnerListeCodeBalise. It also covers the
            // capsule destruction, use and shortage tags.
            return codeBalise == CodeBaliseEnum.SortiesSuspendusLivraison || codeBalise == CodeBaliseEnum.SortiesSuspendusLieRecolte
                || codeBalise == CodeBaliseEnum.SortiesSuspendusLieMutation || codeBalise == CodeBaliseEnum.SortiesSuspendusExportation
                || codeBalise == CodeBaliseEnum.SortiesSuspendusCompensation
                || codeBalise == CodeBaliseEnum.SortiesSuspendusVentil_aut_titu || codeBalise == CodeBaliseEnum.SortiesSuspendusConvers_bio
                || codeBalise == CodeBaliseEnum.SortiesSuspendus_ou_attenteConv_Bio
                || codeBalise == CodeBaliseEnum.SortiesSuspendusVentesVrac
                || codeBalise == CodeBaliseEnum.SortiesSuspendusVentesBouteille
                || codeBalise == CodeBaliseEnum.SortiesSuspendusVenteCrd || codeBalise == CodeBaliseEnum.SortiesSuspendusVenteCrd_sus
                || codeBalise == CodeBaliseEnum.SortiesSuspendusDistillation || codeBalise == CodeBaliseEnum.SortiesSuspendusConsommationFamiliale
                || codeBalise == CodeBaliseEnum.TransfertSuspenduEmbouteillage || codeBalise == CodeBaliseEnum.TransfertSuspendu_PT_RH
                || codeBalise == CodeBaliseEnum.TransfertSuspendu_VT_PT || codeBalise == CodeBaliseEnum.SortiesSuspendusUsageIndustriel
                || codeBalise == CodeBaliseEnum.SortiesSuspendusRectif_sou_titu || codeBalise == CodeBaliseEnum.SortiesSuspendusLies
                || codeBalise == CodeBaliseEnum.SortiesSuspendusAutreMouvement || codeBalise == CodeBaliseEnum.SortiesSuspendusDetruitPertes;
        }

        /// <summary>
        /// Donne les informations sur le produit vinalc
        /// </summary>
        /// <param name="iteration">Ligne de balance</param>
        /// <param name="vinAlc">Le produit vinalc</param>
        /// <param name="couleur">La couleur</param>
        /// <param name="entrepotFiscal">L'entrepot fiscal</param>
        /// <param name="rapportErreur">Service dématerialisation</param>
        /// <param name="fournisseurDonnees">Service demat.</param>
        /// <returns>Les informations sur le produit vinalc</returns>
        public override BusinessResult<DRMDematVinAlcActualys> DonnerDRMDematVinAlcActualys(DRMBalanceIterationBALAN iteration, 
            VinAlc vinAlc, String couleur, EntrFisc entrepotFiscal, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
        {
            // This is checked here because TypeContenant is read before the Bergerac rules are
            // called.
            Requires.NotNull(iteration, "iteration");

            // Only the container type and the product are used. The colour, tax warehouse and
            // error report are accepted for the shared signature but not read in this format.
            return DematerialisationBergeracRules.DonnerDRMDematVinAlcActualys(iteration.TypeContenant, vinAlc, fournisseurDonnees);
        }

        /// <summary>
        /// Donne la certification du produit derive fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>La certification du produit derive fourni</returns>
        public override String DonnerCertificationProduitDerive(String produitDerive)
        {
            // Every derived product gets the "Autres" certification, whatever number is given.
            return DRMDematBergeracCst.Certification.Autres;
        }

        /// <summary>
        /// Donne le genre du produit derive fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>Le genre du produit derive fourni</returns>
        public override String DonnerGenreProduitDerive(String produitDerive)
        {
            // This format sends no genre for derived products.
            return String.Empty;
        }

        /// <summary>
        /// Donne l'appellation du produit derive fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>L'appellation du produit dérivé</returns>
        public override String DonnerAppellationProduitDerive(String produitDerive)
        {
            // Appellation and full label come from the same rule, so both return the same text.
            return DematerialisationBergeracRules.DonnerAppellationProduitDerive(produitDerive);
        }

        /// <summary>
        /// Donne le lieu de récolte du produit dérivé fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>Le lieu de récolte du produit dérivé</returns>
        public override String DonnerLieuProduitDerive(String produitDerive)
        {
            // No place of harvest is sent for derived products.
            return String.Empty;
        }

        /// <summary>
        /// Donne la couleur du produit derive fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>La couleur du produit derive fourni</returns>
        public override String DonnerCouleurProduitDerive(String produitDerive)
        {
            // No colour is sent for derived products.
            return String.Empty;
        }

        /// <summary>
        /// Donne le cépage du produit derive fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>Le cépage du produit derive fourni</returns>
        public override String DonnerCepageProduitDerive(String produitDerive)
        {
            // No grape variety is sent for derived products.
            return String.Empty;
        }

        /// <summary>
        /// Donne le libelle complet du produit dérivé fourni
        /// </summary>
        /// <param name="produitDerive">Le numéro du produit dérivé</param>
        /// <returns>Le libelle complet du produit dérivé</returns>
        public override String DonnerLibelleCompletProduitDerive(String produitDerive)
        {
            // This is the same value as DonnerAppellationProduitDerive, because the format has no
            // separate full label.
            return DematerialisationBergeracRules.DonnerAppellationProduitDerive(produitDerive);
        }

        #region CAPSULE

        /// <summary>
        /// Donne la categorie fiscale d'une capsule
        /// </summary>
        /// <remarks>
        /// Est appele si la couleur de la capsule n'est pas mousseuse ou tranquille
        /// </remarks>
        /// <param name="iteration">Ligne de balance CAPSU</param>
        /// <returns>La categorie fiscale de la capsule</returns>
        public override String DonnerCategorieFiscaleCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationBergeracRules.DonnerCategorieFiscaleCapsule(iteration);
        }

        /// <summary>
        /// Donne la centilisation d'une capsule
        /// </summary>
        /// <remarks>
        /// Est appele si la couleur de la capsule n'est pas mousseuse ou tranquille
        /// </remarks>
        /// <param name="iteration">Ligne de balance CAPSU</param>
        /// <returns>La centilisation de la capsule</returns>
        public override String DonnerCentilisationCapsule(DRMBalanceIterationCAPSUDemat iteration)
        {
            return DematerialisationBergeracRules.DonnerCentilisationCapsule(iteration);
        }

        /// <summary>
        /// Controle la capsule fournie dans le cadre de la dématérialisation DRM
        /// </summary>
        /// <param name="iteration">Iteration DRMBalanceIterationCAPSUDemat</param>
        /// <param name="rapportErreur">Service dematerialisation</param>
        /// <param name="dtFinDeclaration">Date de fin de la declaration</param>
        /// <param name="estControleParametres">Vrai dans le cadre du controle des parametres</param>
        /// <returns>True si la capsule etait correcte, false sinon</returns>
        public override Boolean ControlerCapsule(DRMBalanceIterationCAPSUDemat iteration, RapportErreurDematerialisation rapportErreur, DateTime dtFinDeclaration, Boolean estControleParametres)
        {
            // The shared controls run first so that their errors are already recorded in the
            // report. Then the Bergerac-specific checks run against the end date of the
            // declaration.
            Boolean estCapsuleCorrecte = base.ControlerCapsule(iteration, rapportErreur, dtFinDeclaration, estControleParametres);

            // The Bergerac check receives the same report, so errors from both levels build up in
            // one place.
            return DematerialisationBergeracRules.ControlerCapsule(iteration, dtFinDeclaration, rapportErreur) && estCapsuleCorrecte;
        }
        #endregion

        #region Balises SC

        /// <summary>
        /// Donne true si le code balise correspond à la balise/texttile "Compensation"
        /// </summary>
        /// <param name="codeBalise">Code de la balise/texttile</param>
        /// <returns>True si le code balise correspond à la balise/texttile "Compensation"</returns>
        public override Boolean EstCompensationRenseigne(CodeBaliseEnum codeBalise)
        {
            // Compensation is marked only on the suspended entry. The suspended compensation exit
            // does not trigger it.
            return CodeBaliseEnum.EntreesSuspendusCompensation == codeBalise;
        }

        /// <summary>
        /// Donne true si le code balise correspond à la balise/texttile "Contrat d'achat"
        /// </summary>
        /// <param name="codeBalise">Code de la balise/texttile</param>
        /// <returns>True si le code balise correspond à la balise/texttile "Contrat d'achat"</returns>
        public override Boolean EstContratAchatRenseigne(CodeBaliseEnum codeBalise)
        {
            // Only a suspended delivery carries a purchase contract in this format.
            return CodeBaliseEnum.SortiesSuspendusLivraison == codeBalise;
        }

        /// <summary>
        /// Donne true si le code balise correspond à la balise/texttile "Pays export"
        /// </summary>
        /// <param name="codeBalise">Code de la balise/texttile</param>
        /// <returns>True si le code balise correspond à la balise/texttile "Pays export"</returns>
        public override Boolean EstPaysExportRenseigne(CodeBaliseEnum codeBalise)
        {
            // The export country is tied only to the suspended export exit.
            return CodeBaliseEnum.SortiesSuspendusExportation == codeBalise;
        }

        /// <summary>
        /// Donne true si le code balise correspond à la balise/texttile "Titre de Mouvement"
        /// </summary>
        /// <param name="codeBalise">Code de la balise/texttile</param>
        /// <returns>True si le code balise correspond à la balise/texttile "Titre de Mouvement"</returns>
        public override Boolean EstTitreMouvementRenseigne(CodeBaliseEnum codeBalise)
        {
            // This format never fills in a movement title, whatever the tag.
            return false;
        }

        #endregion

        #region Catégorie et type de mouvement

        /// <summary>
        /// Retourne la catégorie du mouvement début
        /// </summary>
        /// <returns>Catégorie de mouvement</returns>
        public override String DonnerCategMouvementStockDebut()
        {
            // Opening and closing stock categories are the same for all movement kinds in this
            // format.
            return DRMDematActualysCst.CategorieMvt.StocksDebut;
        }

        /// <summary>
        /// Retourne la catégorie du mouvement fin
        /// </summary>
        /// <returns>Catégorie de mouvement</returns>
        public override String DonnerCategMouvementStockFin()
        {
            return DRMDematActualysCst.CategorieMvt.StocksFin;
        }

        /// <summary>
        /// Donne le type de mouvement d'un mouvement de vins ou d'alcools
        /// </summary>
        /// <param name="iteration">Ligne de balance</param>
        /// <param name="estHorsInterpro">True si le produit est hors interpro, false sinon</param>
        /// <param name="entrFisc">Entrepot fiscal</param>
        /// <returns>Le type de mouvement d'un mouvement de vins ou d'alcools</returns>
        public override String DonnerTypeMouvementVinAlc(DRMBalanceIterationBALAN iteration, Boolean estHorsInterpro, EntrFisc entrFisc)
        {
            // Only the balance line is used. Being outside the interprofession and the tax
            // warehouse do not change the movement type in this format.
            return DematerialisationBergeracRules.DonnerTypeMouvementVinAlc(iteration);
        }

        /// <summary>
        /// Donne le type de mouvement d'un mouvement des produits dérivés
        /// </summary>
        /// <param name="iteration">Ligne de balance</param>
        /// <param name="estMvtRecolte">Si le mouvement utilisé est un mouvement de récolte (MvtComptaMatRecolte) </param>
        /// <returns>Le type de mouvement d'un mouvement des produits dérivés</returns>
        public override String DonnerTypeMouvementProduitsDerives(DRMBalanceIterationBALAN iteration, Boolean estMvtRecolte)
        {
            // The harvest-movement flag is ignored, so harvest and other movements are typed the
            // same way.
            return DematerialisationBergeracRules.DonnerTypeMouvementProduitsDerives(iteration);
        }

        /// <summary>
        /// Donne le type de mouvement d'utilisation des capsules (utilisées dans le produit ou en sortie)
        /// </summary>
        /// <returns>Le type de mouvement d'utilisation des capsules</returns>
        public override String DonnerTypeMouvementUtilisationCapsule()
        {
            // Use in the product and use as an exit share one movement type.
            return DRMDematActualysCst.TypeMouvement.UtilisationCapsules;
        }

        /// <summary>
        /// Donne le type de mouvement de destruction des capsules
        /// </summary>
        /// <returns>Le type de mouvement de destruction des capsules</returns>
        public override String DonnerTypeMouvementDestructionCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.DestructionCapsules;
        }

        /// <summary>
        /// Donne le type de mouvement de manquant capsule
        /// </summary>
        /// <returns>Le type de mouvement manquant capsule</returns>
        public override String DonnerTypeMouvementManquantCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.ManquantsCapsules;
        }

        /// <summary>
        /// Donne le type de mouvement d'entrée au niveau des écarts d'arrondi (ou des LI positifs à recycler pour Actualys)
        /// </summary>
        /// <param name="detentionDroit">Detention en suspension ou acquitté des droits</param>
        /// <returns>Le type de mouvement entrée ecart arrondi</returns>
        public override String DonnerTypeMouvementEntreeEcartArrondi(String detentionDroit)
        {
            // The comparison ignores case. Any value other than Suspendu, including null, is
            // treated as paid duty and gives Autre.
            if (String.Equals(detentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.TypeMouvement.Regularisation;
            }

            return DRMDematActualysCst.TypeMouvement.Autre;
        }

        /// <summary>
        /// Donne le type de mouvement de sortie au niveau des écarts d'arrondi (ou LI positifs à recycler pour Actualys)
        /// </summary>
        /// <param name="detentionDroit">Detention en suspension ou acquitté des droits</param>
        /// <returns>Le type de mouvement sortie ecart arrondi</returns>
        public override String DonnerTypeMouvementSortieEcartArrondi(String detentionDroit)
        {
            // A suspended rounding exit is typed as a shortage. Paid or unknown duty status falls
            // back to Autre, the same as for entries.
            if (String.Equals(detentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return DRMDematActualysCst.TypeMouvement.Manquant;
            }

            return DRMDematActualysCst.TypeMouvement.Autre;
        }

        /// <summary>
        /// Donne le type de mouvement du stock début capsule
        /// </summary>
        /// <returns>Le type de mouvement du stock début capsule</returns>
        public override String DonnerTypeMouvementStockDebutCapsule()
        {
            // Capsule stock types differ from the wine and alcohol stock types below.
            return DRMDematActualysCst.TypeMouvement.Debut;
        }

        /// <summary>
        /// Donne le type de mouvement du stock fin capsule
        /// </summary>
        /// <returns>Le type de mouvement du stock fin capsule</returns>
        public override String DonnerTypeMouvementStockFinCapsule()
        {
            return DRMDematActualysCst.TypeMouvement.Fin;
        }

        /// <summary>
        /// Donne le type de mouvement du stock début vin ou alc
        /// </summary>
        /// <returns>Le type de mouvement du stock début vin ou alc</returns>
        public override String DonnerTypeMouvementStockDebutVinAlc()
        {
            // Wine and alcohol stock uses Initial and Final, while capsule stock uses Debut and
            // Fin. The two must not be swapped.
            return DRMDematActualysCst.TypeMouvement.Initial;
        }

        /// <summary>
        /// Donne le type de mouvement du stock fin vin ou alc
        /// </summary>
        /// <returns>Le type de mouvement du stock fin vin ou alc</returns>
        public override String DonnerTypeMouvementStockFinVinAlc()
        {
            return DRMDematActualysCst.TypeMouvement.Final;
        }
        #endregion

        #region Balises Capsules

        /// <summary>
        /// Recupere la balise SC : achat/retour de capsules
        /// </summary>
        /// <returns>La balise SC</returns>
        public override CodeBaliseEnum DonnerBaliseAchatCapsule()
        {
            // Capsule purchases are declared as suspended CRD purchase entries.
            return CodeBaliseEnum.EntreesSuspendusAchats_CRD_sus;
        }

        /// <summary>
        /// Recupere la balise SC : retour de capsules
        /// </summary>
        /// <returns>La balise SC</returns>
        public override CodeBaliseEnum DonnerBaliseRetourCapsule()
        {
            // Capsule returns have their own suspended CRD return tag, separate from purchases.
            return CodeBaliseEnum.EntreesSuspendusRetour_CRD_sus;
        }

        /// <summary>
        /// Recupere la balise SC : excedent capsules
        /// </summary>
        /// <returns>La balise SC</returns>
        public override CodeBaliseEnum DonnerBaliseExcedentCapsule()
        {
            // A capsule surplus is declared as a generic suspended entry.
            return CodeBaliseEnum.EntreesSuspendusAutreMouvement;
        }

        /// <summary>
        /// Recupere la balise SC : destruction capsules
        /// </summary>
        /// <returns>La balise SC</returns>
        public override CodeBaliseEnum DonnerBaliseDestructionCapsule()
        {
            // Capsule destruction uses the destroyed or losses exit tag.
            return CodeBaliseEnum.SortiesSuspendusDetruitPertes;
        }

        /// <summary>
        /// Recupere la balise SC : utilisation capsules
        /// </summary>
        /// <returns>La balise SC</returns>
        public override CodeBaliseEnum DonnerBaliseUtilisationCapsule()
        {
            // Capsule use goes under the generic suspended exit tag. It shares this tag with no
            // other capsule movement here.
            return CodeBaliseEnum.SortiesSuspendusAutreMouvement;
        }

        /// <summary>
        /// Recupere la balise SC : manquant capsules
        /// </summary>
        /// <returns>La balise SC</returns>
        public override CodeBaliseEnum DonnerBaliseManquantCapsule()
        {
            // A capsule shortage is declared as a suspended rectification exit, the same tag used
            // for suspended rounding exits.
            return CodeBaliseEnum.SortiesSuspendusRectif_sou_titu;
        }

        #endregion

        #region Balises stock
        /// <summary>
        /// Donne l'entrée SC de stock
        /// </summary>
        /// <param name="detentionDroit">Detention en suspension ou acquitté des droits</param>
        /// <returns>L'entrée SC de stock</returns>
        public override CodeBaliseEnum? DonnerBaliseStock(String detentionDroit)
        {
            // A null or unrecognised duty status is reported under paid-duty stock, never left
            // without a tag.
            if (String.Equals(detentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
            {
                return CodeBaliseEnum.StocksSuspendus;
            }

            return CodeBaliseEnum.StocksAcquittes;
        }

        /// <summary>
        /// Donne l'entrée SC de stock de capsule
        /// </summary>
        /// <returns>L'entrée SC de stock de capsule</returns>
        public override CodeBaliseEnum DonnerBaliseStockCapsule()
        {
            return CodeBaliseEnum.StocksCapsules;
        }

        /// <summary>
        /// Donne l'identifiant balise de l'entrée en suspension ou acquitté
        /// </summary>
        /// <param name="detentionDroit">Detention en suspension ou acquitté des droits</param>
        /// <returns>L'identifiant balise de l'entrée en suspension ou acquitté</returns>
        public override CodeBaliseEnum DonnerBaliseEntreeEcartArrondi(String detentionDroit)
        {
            // Balise entrée en suspension ou acquitté
            return String.Equals(detentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) ? CodeBaliseEnum.EntreesSuspendusAutreMouvement : CodeBaliseEnum.EntreesAcquittesAchatBouteille;
        }

        /// <summary>
        /// Donne l'identifiant balise de la sortie en suspension ou acquitté
        /// </summary>
        /// <param name="detentionDroit">Detention en suspension ou acquitté des droits</param>
        /// <returns>L'identifiant balise de la sortie en suspension ou acquitté</returns>
        public override CodeBaliseEnum DonnerBaliseSortieEcartArrondi(String detentionDroit)
        {
            // Balise sortie en suspension ou acquitté
            return String.Equals(detentionDroit, DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase) ? CodeBaliseEnum.SortiesSuspendusRectif_sou_titu : CodeBaliseEnum.SortiesAcquittesVentesBouteille;
        }
        #endregion
        #endregion
    }
}
