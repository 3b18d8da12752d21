// Missing from the first commit, written from its callers (part 005's DRM print screen, through its client service
// ImpressionDRMUIService): the lines of each print of a month's DRM (balance, capsules, liquidation, contracts, blocked
// wines, non-clearance, movement titles, statistics, movement details), served by ImpressionDRMService (014).
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial interface IImpressionDRMService
    {
        [OperationContract]
        void ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum impressions, ExoComptaMat exoComptaNegociant, Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, bool definitive,
            out List<DRMBalanceIterationBALAN> iterationBALAN, out List<DRMBalanceIterationCAPSU> iterationCAPSU, out List<CritereTriIterationRG> critereTriCAPSU,
            out List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat, out List<DRMBalanceIterationLIQUID> iterationLIQUID, out List<DRMLiquidation> liquidationDRM,
            out List<DRMBalanceIterationCONTRAT> iterationCONTRAT, out List<DRMBalanceIterationVINBQ> iterationVINBQ, out List<CritereTriIterationRG> critereTriVINBQ,
            out List<DRMBalanceIterationNAPUR> iterationNAPUR, out List<DRMListeTitreIterationTITREMVT> iterationTITREMVT, out List<DRMAnivinIterationANIVIN> iterationANIVIN,
            out List<ImpressionMvtComptaMatDetail> listeDetail, bool selectionAvanceeCircu, List<string> listeSelectionModeCircu, bool selectionAvanceeVinAlc,
            List<Guid> listeSelectionVinAlc, out DRMPlageTitreMouvement plageAncienTitre, out BusinessResult businessResult, ParamEntrFisc paramEntrFisc);

        // Written from its caller (part 015's cellar register, whose print takes the declarant's balance of the movements
        // marked by its export): the same lines, the movements taken by their edition mark (parMarquageEdition) and, or not,
        // with their details (avecDetailMvts).
        [OperationContract]
        void ChargerDRMIteration(DeclarationCst.ImpressionsDRMEnum impressions, ExoComptaMat exoComptaNegociant, Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, bool definitive,
            bool parMarquageEdition, bool avecDetailMvts,
            out List<DRMBalanceIterationBALAN> iterationBALAN, out List<DRMBalanceIterationCAPSU> iterationCAPSU, out List<CritereTriIterationRG> critereTriCAPSU,
            out List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat, out List<DRMBalanceIterationLIQUID> iterationLIQUID, out List<DRMLiquidation> liquidationDRM,
            out List<DRMBalanceIterationCONTRAT> iterationCONTRAT, out List<DRMBalanceIterationVINBQ> iterationVINBQ, out List<CritereTriIterationRG> critereTriVINBQ,
            out List<DRMBalanceIterationNAPUR> iterationNAPUR, out List<DRMListeTitreIterationTITREMVT> iterationTITREMVT, out List<DRMAnivinIterationANIVIN> iterationANIVIN,
            out List<ImpressionMvtComptaMatDetail> listeDetail, bool selectionAvanceeCircu, List<string> listeSelectionModeCircu, bool selectionAvanceeVinAlc,
            List<Guid> listeSelectionVinAlc, out DRMPlageTitreMouvement plageAncienTitre, ParamEntrFisc paramEntrFisc, out BusinessResult businessResult);
    }
}
