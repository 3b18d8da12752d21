/*
 * Maps one B-DRM-DEMAT tag (CodeBaliseEnum), read for a BALAN line, to a TypeOperation, taking
 * into account the declarant status held by the EntrFisc. Most tags are grouped, so one call to
 * DonnerTypeOperation receives the status and up to three candidate operations, and its result
 * becomes the answer. MADJ, TALLS and FIW get a fixed operation whatever the status. MOU and UKR
 * are skipped without a result when the declarant is Redevable, and the out parameter signals that
 * skip. When no operation comes out and that flag is still false, an entry is added to the error
 * report through DematerialisationRules before the nullable result is returned.
 */
using System;
using System.Globalization;

using Lanlavik.Data;

using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Règles traitant de la déclaration DRM au format B-DRM-DEMAT <see cref="DematerialisationRules"/>
    /// </summary>
    public static partial class DematerialisationBourgogneRules
    {
        /// <summary>
        /// Donner type d'operation unitaire (balan <-> balie.operation)
        /// </summary>
        /// <param name="balise">balise en entrée que l'on souhaite controler</param>
        /// <param name="ligne">ligne BALAN en cours de traitement</param>
        /// <param name="estControleParametres">Est Controle Parametres</param>
        /// <param name="entrFisc">entrFisc</param>
        /// <param name="rapportErreur">rapportErreur</param>
        /// <param name="estTypeOperationInconnuNonBloquant">Indique si l'opération est inconnu, et si ça doit faire une erreur non bloquante.</param>
        /// <returns>type d'opération, ou null si la balise n'est pas gérée</returns>
        static TypeOperation? DonnerTypeOperationUnitaire(CodeBaliseEnum balise, Declarations.DRMBalanceIterationBALAN ligne, bool estControleParametres, EntrFisc entrFisc, RapportErreurDematerialisation rapportErreur, out bool estTypeOperationInconnuNonBloquant)
        {
            // Starts as null so that any tag with no case below, and any call that yields no
            // operation, falls through to the error report at the end. For example, a
            // CodeBaliseEnum value absent from the switch returns null and is reported.
            TypeOperation? typeOperation = null;
            // The out flag must be assigned on every path. It stays false unless the MOU or UKR
            // case meets a Redevable declarant, which is the only way a null result skips the
            // error report.
            estTypeOperationInconnuNonBloquant = false;

            // Il y a des opérations que ce n'est pas une erreur bloquante (rien de plus à faire). Il faut ignorer la suite du code pour ces opérations.

            switch (balise)
            {
                // Tags stacked on one case share a single call, and that call receives no tag,
                // only the status and the candidates. So EC, REC and FRC give the same result for
                // the same declarant status; which of the three tags matched makes no difference.
                case CodeBaliseEnum.EC:
                case CodeBaliseEnum.REC:
                case CodeBaliseEnum.FRC:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.StockReelEntrees_EC, TypeOperation.RenseignementChais_REC, TypeOperation.TransmissionChaisSaisieEnDoublon_FRC);
                    break;
                // Two tags and two candidates: the null third argument means this pair offers no
                // operation in that position. A null outcome from the call is reported after the
                // switch, just like an unknown tag.
                case CodeBaliseEnum.SCO:
                case CodeBaliseEnum.FSC:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.StockReelSorties_SCO, TypeOperation.TransmissionChaisSaisieEnDoublon_FSC, null);
                    break;
                // Single-candidate cases such as SCF, VRS, END and VCF pass null for both other
                // positions, so at most that one operation can come out of the call.
                case CodeBaliseEnum.SCF:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.ClotureChais_SCF, null, null);
                    break;
                case CodeBaliseEnum.VRS:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.VentesRaisonSocialeSiretDifferent_VRS, null, null);
                    break;
                case CodeBaliseEnum.END:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EntreesNonDeclarees_END, null, null);
                    break;
                case CodeBaliseEnum.VCF:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.VentesCommercialesRaisonSocialeSiretDifferent_VCF, null, null);
                    break;
                case CodeBaliseEnum.CSD:
                case CodeBaliseEnum.FID:
                case CodeBaliseEnum.REI:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RenseignementCirculationInterneDemande_CSD, TypeOperation.TransmissionChaisDoublon_FID, TypeOperation.RenseignementsAutresQuestions_REI);
                    break;
                case CodeBaliseEnum.SND:
                case CodeBaliseEnum.FIRS:
                case CodeBaliseEnum.REIT:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.SortiesNonDeclarees_SND, TypeOperation.DoublonSaisI_FIRS, TypeOperation.RenseignementsAutresQuestionsIntitule_REIT);
                    break;
                case CodeBaliseEnum.VCC:
                case CodeBaliseEnum.FVC:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.ConsommationsPersonnelles_VCC, TypeOperation.DoublonSaisieVenteCommerciale_FVC, null);
                    break;
                case CodeBaliseEnum.VCD:
                case CodeBaliseEnum.FIV:
                case CodeBaliseEnum.VCN:
                    // The call does not see whether VCD, FIV or VCN matched. So the tag named in a
                    // candidate's identifier is not necessarily the tag being processed.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.VenteCommercialeSortieStockDoublon_VCD, TypeOperation.DoublonSaisi_FIV, TypeOperation.ManquantInventaireTotal_VCN);
                    break;
                case CodeBaliseEnum.EXD:
                case CodeBaliseEnum.FIE:
                case CodeBaliseEnum.EXRS:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DeclarationExportantExportDoublon_EXD, TypeOperation.DoublonSaisieExport_FIE, TypeOperation.ExportsRaisonSocialeSiretDifferent_EXRS);
                    break;
                case CodeBaliseEnum.EXRB:
                case CodeBaliseEnum.EXRBD:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RegularisationRedevableCongeEnCours_EXRB, TypeOperation.DoublonSaisi_EXRBD, null);
                    break;
                case CodeBaliseEnum.FIEB:
                case CodeBaliseEnum.EXRBRS:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DoublonSaisieRegularisationExport_FIEB, TypeOperation.ErreurSiretRegularisationExport_EXRBRS, null);
                    break;
                case CodeBaliseEnum.EXRV:
                case CodeBaliseEnum.FIER:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DeclarationIntroductionEntrepot_EXRV, TypeOperation.DoublonSaisieRegularisationExportRedevable_FIER, null);
                    break;
                case CodeBaliseEnum.EXRVP:
                case CodeBaliseEnum.FIP:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DeclarationIntroductionEntrepotPreposeDouanes_EXRVP, TypeOperation.DoublonSaisieExportRedevableResponsable_FIP, null);
                    break;
                case CodeBaliseEnum.EXRVRS:
                case CodeBaliseEnum.ECH:
                case CodeBaliseEnum.SCH:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.IntroductionEntrepotSiretDifferent_EXRVRS, TypeOperation.EntreesHorsCommerceVinsReserves_ECH, TypeOperation.SortieHorsCommerce_SCH);
                    break;
                case CodeBaliseEnum.EC_MC_A:
                case CodeBaliseEnum.ECHA:
                case CodeBaliseEnum.EC_BDD_EP:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EntreesCommerceAmont_EC_MC_A, TypeOperation.EntreesHorsCommerceAmontNonReserves_ECHA, TypeOperation.EntreesBasculementDirectPlafondAerien_EC_BDD_EP);
                    break;
                case CodeBaliseEnum.MOU:
                    // MOU is the first of two tags tested against the Redevable status before any
                    // lookup; for that status DonnerTypeOperation is not called at all.
                    if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Redevable)
                    {
                        // Setting the flag and breaking leaves typeOperation null, and the test
                        // after the switch then skips the error report. A Redevable MOU line
                        // therefore yields null with no "unhandled" entry.
                        estTypeOperationInconnuNonBloquant = true;
                        break;
                    }
                    // For every other status, MOU goes through DonnerTypeOperation with a single
                    // candidate, and a null outcome here is still reported.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.MouvementEditionFAT_MOU, null, null);
                    break;
                case CodeBaliseEnum.PRESI:
                case CodeBaliseEnum.CRP:
                case CodeBaliseEnum.FPRD:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DemandePresence_PRESI, TypeOperation.DemandePresenceReporteeArbitraire_CRP, TypeOperation.CirculationInterneFichierCirculationRDD_FPRD);
                    break;
                case CodeBaliseEnum.FAT:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.LibelleComplementaireSousOperation_FAT, null, null);
                    break;
                case CodeBaliseEnum.ADI:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EditionAvisDrm_ADI, null, null);
                    break;
                case CodeBaliseEnum.EC_GC:
                case CodeBaliseEnum.EC_MC:
                case CodeBaliseEnum.EC_ADD:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EntreeCommerce_EC_GC, TypeOperation.EntrersCommerce_EC_MC, TypeOperation.SortiesCommerce_EC_ADD);
                    break;
                case CodeBaliseEnum.UTR:
                case CodeBaliseEnum.UTRN:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EditionUtilisationRetraitAvecControlesNormaux_UTR, TypeOperation.EditionUtilisationRetrait_UTRN, null);
                    break;
                case CodeBaliseEnum.ECLBRD:
                case CodeBaliseEnum.ITM:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EntreesVinsLeurBlancsRouges_ECBRD, TypeOperation.EntreesMixtesLiees_ITM, null);
                    break;
                case CodeBaliseEnum.IDM:
                case CodeBaliseEnum.ECP:
                case CodeBaliseEnum.VTD:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EditionDroitsMixtes_IDM, TypeOperation.EntreesVinsOrigineEtranger_ECP, TypeOperation.VersementTaxeVinsDouxAutre_VTD);
                    break;
                case CodeBaliseEnum.CVD:
                case CodeBaliseEnum.IMP:
                case CodeBaliseEnum.IMPS:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.CorrectionVersementTaxeDouxAutres_CVD, TypeOperation.ImpotsEmploiAnterieur_IMP, TypeOperation.ImpotsEmploiSuperieurImpotsExigibles_IMPS);
                    break;
                case CodeBaliseEnum.EC_MCA:
                case CodeBaliseEnum.VTAD:
                case CodeBaliseEnum.CVPR:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EntreesCommerceMixtesLiees_ECMCA, TypeOperation.VersementTaxeAlcoolVinsDoux_VTAD, TypeOperation.CorrectionVersementTaxeProduitsIntermediaires_CVPR);
                    break;
                case CodeBaliseEnum.MCJ:
                case CodeBaliseEnum.MCDJ:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.MouvementConsommationsJustifiees_MCJ, TypeOperation.MouvementContribuableNonRattacheArbitraire_MCDJ, null);
                    break;
                case CodeBaliseEnum.LI:
                case CodeBaliseEnum.FTR:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.LiquidationImpot_LI, TypeOperation.TransmissionRetraitsSaisieEnDoublon_FTR, null);
                    break;
                case CodeBaliseEnum.AFO:
                case CodeBaliseEnum.AFOS:
                case CodeBaliseEnum.CIR:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.AutreAnnuleEtRemplace_AFO, TypeOperation.AutreOperationSpontanee_AFOS, TypeOperation.CirculationInterne_CIR);
                    break;
                case CodeBaliseEnum.FCIR:
                case CodeBaliseEnum.AE:
                case CodeBaliseEnum.DLIB:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.TransmissionCirculationInterneSaisieEnDoublon_FCIR, TypeOperation.AnnulationEntreeSpontanee_AE, TypeOperation.DemandeLiberationAcquitHPLibelle_DLIB);
                    break;
                case CodeBaliseEnum.TAM:
                case CodeBaliseEnum.DCR:
                case CodeBaliseEnum.THCJ:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.TransformationMutageMoutoLibelle_TAM, TypeOperation.DistillationCrudesRecuperation_DCR, TypeOperation.TransmissionHorsChaisChampBureau_THCJ);
                    break;
                case CodeBaliseEnum.THCV:
                case CodeBaliseEnum.CAP:
                    // THCV's candidate is Interdit_THCV, yet it is returned like any other
                    // operation; nothing in this method treats it differently.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.Interdit_THCV, TypeOperation.ClotureAutomatiquePeriode_CAP, null);
                    break;
                case CodeBaliseEnum.CAO:
                case CodeBaliseEnum.RCR:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.CloturePeriodeOperationalise_CAO, TypeOperation.RetraitCommerceReservePlafondAerien_RCR, null);
                    break;
                case CodeBaliseEnum.UKR:
                    // Same guard as for MOU: a Redevable declarant gets null with the flag set, so
                    // no error entry is added for this line.
                    if (entrFisc.StatutDeclarant == ParametreCst.StatutDeclarantEnum.Redevable)
                    {
                        estTypeOperationInconnuNonBloquant = true;
                        break;
                    }
                    // The third candidate is null. If the status would select it, the result is
                    // null, and the line is then reported as unhandled.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EditionControlesNormaux_UKR, null, null);
                    break;
                case CodeBaliseEnum.FRCA:
                case CodeBaliseEnum.RCB:
                case CodeBaliseEnum.FRCB:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DoublonRetraitCommerce_FRCA, TypeOperation.RetraitCommerceReserveBlocage_RCB, TypeOperation.DoublonRetraitCommerceBlocage_FRCB);
                    break;
                case CodeBaliseEnum.RP:
                case CodeBaliseEnum.RBD:
                case CodeBaliseEnum.FRBD:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RetraitPortionRegularisation_RP, TypeOperation.RetraitBasculementDirect_RBD, TypeOperation.DoublonRetraitBascDirect_FRBD);
                    break;
                // MADJ, TALLS and FIW bypass DonnerTypeOperation and get their operation whatever
                // the declarant status. These three tags therefore never reach the error report.
                case CodeBaliseEnum.MADJ:
                    // Wrapping the constant in TypeOperation? only changes its type to match the
                    // variable; the value is never null.
                    typeOperation = new TypeOperation?(TypeOperation.MouvementArbitraireDroitsJustifies_MADJ);
                    break;
                case CodeBaliseEnum.SCR:
                case CodeBaliseEnum.FRH:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.SortieCommerceReserveHorsChais_SCR, TypeOperation.DoublonRenseignementsHorsChais_FRH, null);
                    break;
                case CodeBaliseEnum.RCR_B:
                case CodeBaliseEnum.FIRB:
                case CodeBaliseEnum.RCB_B:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RetraitsCommerceAnterieurs_RCR_B, TypeOperation.DoublonRetraitCommerceAnterieur_FIRB, TypeOperation.RetraitsCommerceAnterieursIndust_RCB_B);
                    break;
                case CodeBaliseEnum.RCB_LE:
                case CodeBaliseEnum.FIRL:
                case CodeBaliseEnum.RCB_LP:
                    // RCB_LE and RCB_LP yield candidates whose identifiers end in RCR_LE and
                    // RCR_LP. The switch keys on the tag, and the operation identifiers do not
                    // have to match it.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RetraitEauxDeVie_RCR_LE, TypeOperation.DoublonRetraitTiresLy_FIRL, TypeOperation.RetraitLiqueursPosition_RCR_LP);
                    break;
                case CodeBaliseEnum.FIRT:
                case CodeBaliseEnum.ECRV:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DoublonRetraitTiresTerme_FIRT, TypeOperation.IntroductionEntrepot_ECRV, null);
                    break;
                case CodeBaliseEnum.FIGE:
                case CodeBaliseEnum.SCRI:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.TransmissionDemandeGeneriqueSaisieEnDoublon_FIGE, TypeOperation.RetraitProduitsEntrepot_SCRI, null);
                    break;
                case CodeBaliseEnum.FSR:
                case CodeBaliseEnum.ECJ:
                case CodeBaliseEnum.FECJ:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.TransmissionSortieRetraitSaisieEnDoublon_FSR, TypeOperation.RecuperationJustificatifDeclarationIntroduction_ECJ, TypeOperation.TransmissionRecuperationJustificatifsDemandeAcquitSaisieEntrepotDoublon_FECJ);
                    break;
                case CodeBaliseEnum.SCJ:
                case CodeBaliseEnum.FSJ:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RecuperationJustificatifDeclarationRetrait_SCJ, TypeOperation.TransmissionRecuperationJustificatifsDemandeAcquitSaisieEntrepotDoublon_FSJ, null);
                    break;
                case CodeBaliseEnum.EII:
                case CodeBaliseEnum.FII:
                case CodeBaliseEnum.DD_HORS_NAT:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.IntroductionEntrepot_EII, TypeOperation.TransmissionIntroductionEntrepotPreposeDouaneSaisieEnDoublon_FII, TypeOperation.DemandeLiberationDestructionHorsNature_DD_HORS_NAT);
                    break;
                case CodeBaliseEnum.DLDR:
                case CodeBaliseEnum.FIV_INTER:
                case CodeBaliseEnum.FIP_EXPORT:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.DemandeLiberationDestruction_DLDR, TypeOperation.DoublonSaisie_FIV_INTER, TypeOperation.DoublonSaisieRegularisationExport_FIP_EXPORT);
                    break;
                case CodeBaliseEnum.ELS:
                case CodeBaliseEnum.FELS:
                case CodeBaliseEnum.TELS:
                    // ELS, RPS, SPS, ELB and REG follow one layout: base operation, then its
                    // doublon, then its transmission, with each group sharing one call across its
                    // three tags.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.EntreesLogistiqueStock_ELS, TypeOperation.DoublonEntreesLogistiqueStock_FELS, TypeOperation.TransmissionEntreesLogistiqueStock_TELS);
                    break;
                case CodeBaliseEnum.PRT:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.PertesStockage_PRT, null, null);
                    break;
                case CodeBaliseEnum.RPS:
                case CodeBaliseEnum.FRPS:
                case CodeBaliseEnum.TRPS:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.ReprisePrestationService_RPS, TypeOperation.DoublonReprisePrestation_FRPS, TypeOperation.TransmissionReprisePrestation_TRPS);
                    break;
                case CodeBaliseEnum.SPS:
                case CodeBaliseEnum.FSPS:
                case CodeBaliseEnum.TSPS:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.SortiePrestationService_SPS, TypeOperation.DoublonSortiePrestation_FSPS, TypeOperation.TransmissionSortiePrestation_TSPS);
                    break;
                case CodeBaliseEnum.ELB:
                case CodeBaliseEnum.FELB:
                case CodeBaliseEnum.TELB:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.ElaborationVinsBase_ELB, TypeOperation.DoublonElaboration_FELB, TypeOperation.TransmissionElaboration_TELB);
                    break;
                case CodeBaliseEnum.DCLOT:
                    // DCLOT, ALV, VCL and VCI fill only the middle position.
                    // default(TypeOperation?) is the same null as the literal null used in other
                    // cases, so the other positions carry no operation.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, default(TypeOperation?), TypeOperation.DemandeClotureDefinitive_DCLOT, default(TypeOperation?));
                    break;
                case CodeBaliseEnum.REV:
                case CodeBaliseEnum.FREV:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RevendicationRecolte_REV, TypeOperation.DoublonRevendication_FREV, null);
                    break;
                case CodeBaliseEnum.REG:
                case CodeBaliseEnum.FREG:
                case CodeBaliseEnum.TREG:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.RegularisationStock_REG, TypeOperation.DoublonRegularisationStock_FREG, TypeOperation.TransmissionRegularisationStock_TREG);
                    break;
                case CodeBaliseEnum.DIV:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.OperationsDiverses_DIV, null, null);
                    break;
                case CodeBaliseEnum.REP_RS:
                case CodeBaliseEnum.FTRE:
                    // The first position is empty here, as in the FEXC, FMAN and FDEC cases below.
                    // Any null that comes back from the call is handled by the report check after
                    // the switch.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, default(TypeOperation?), TypeOperation.ReprisEauxDeVieIndustrielles_REP_RS, TypeOperation.TransmissionRepriseSaisieEnDoublon_FTRE);
                    break;
                case CodeBaliseEnum.TALLS:
                    typeOperation = new TypeOperation?(TypeOperation.TableauParallelAcquisLibresDetailProduit_TALLS);
                    break;
                case CodeBaliseEnum.FEXC:
                case CodeBaliseEnum.TEXC:
                    // FEXC and TEXC pass the same second and third operations that the MAN case
                    // lists further down; MAN only adds a first one.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, null, TypeOperation.DoublonExcedent_FEXC, TypeOperation.TransmissionExcedent_TEXC);
                    break;
                case CodeBaliseEnum.ALV:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, default(TypeOperation?), TypeOperation.AnnulationLivraison_ALV, default(TypeOperation?));
                    break;
                case CodeBaliseEnum.FMAN:
                case CodeBaliseEnum.TMAN:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, null, TypeOperation.DoublonManquant_FMAN, TypeOperation.TransmissionManquant_TMAN);
                    break;
                case CodeBaliseEnum.VCL:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, default(TypeOperation?), TypeOperation.TransmissionVentesLibres_VCL, default(TypeOperation?));
                    break;
                case CodeBaliseEnum.VCI:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, default(TypeOperation?), TypeOperation.TransmissionVentesIntermediaires_VCI, default(TypeOperation?));
                    break;
                case CodeBaliseEnum.FDEC:
                case CodeBaliseEnum.TDEC:
                    // These two operations reappear in the DEC case, which adds a first candidate.
                    // FDEC and TDEC alone leave that position empty.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, null, TypeOperation.DoublonDeclassement_FDEC, TypeOperation.TransmissionDeclassement_TDEC);
                    break;
                case CodeBaliseEnum.FIEB_REGUL:
                    // FIEB_REGUL is the only case whose single operation sits in the third
                    // position, with both earlier positions null.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, null, null, TypeOperation.DoublonSaisieRegularisationExport_FIEB_REGUL);
                    break;
                case CodeBaliseEnum.FIW:
                    typeOperation = new TypeOperation?(TypeOperation.ErreurBloquanteApresControlesAutomatiques_FIW);
                    break;
                case CodeBaliseEnum.DEC:
                    // DEC and MAN each pass three candidates, two of which also serve the
                    // FDEC/TDEC and FMAN/TMAN cases. For the same status, DEC and FDEC can
                    // therefore return the same operation whenever the call settles on a shared
                    // position.
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.Declassement_DEC, TypeOperation.DoublonDeclassement_FDEC, TypeOperation.TransmissionDeclassement_TDEC);
                    break;
                case CodeBaliseEnum.MAN:
                    typeOperation = DonnerTypeOperation(entrFisc.StatutDeclarant, TypeOperation.Manquant_MAN, TypeOperation.DoublonManquant_FMAN, TypeOperation.TransmissionManquant_TMAN);
                    break;
            }

            // A null result with the flag false means either the tag has no case or the call
            // produced nothing, and both are reported the same way. A null result with the flag
            // true, from a Redevable MOU or UKR, is returned without a report.
            if (typeOperation == null && !estTypeOperationInconnuNonBloquant)
            {
                // The message comes from the "OperationUnitaireNonGereeFmt" resource, formatted
                // with the invariant culture so output does not vary with the machine's locale.
                // Its argument joins the tag's resource id and the line's NatureMvt with a slash,
                // so the report names both. The last argument is the negation of
                // estControleParametres, the only place that parameter is used.
                DematerialisationRules.CompleterRapportErreurDepuisIterationBALAN(ligne,
                    rapportErreur, string.Format(CultureInfo.InvariantCulture, ObtenirRessourceErreur("OperationUnitaireNonGereeFmt"), EnumHelper.GetResourceId(balise) + "/" + ligne.NatureMvt), !estControleParametres);
            }

            // A null here covers three outcomes the caller cannot tell apart from the value alone:
            // an unknown tag, a call with no result, or a Redevable skip. Only the out flag
            // separates the last one from the other two, which have already been reported.
            return typeOperation;
        }
    }
}
