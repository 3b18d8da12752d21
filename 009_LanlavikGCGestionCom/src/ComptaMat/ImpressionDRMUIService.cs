// Missing from the first commit, written from its callers (part 005's DRM print screen): the client side of the lines of a
// month's DRM prints, loaded from the ComptaMat service IImpressionDRMService (part 004, served by 014's ImpressionDRMService).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ImpressionDRMUIService
    {
        public void ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum impressions, ExoComptaMat exoComptaNegociant, Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, bool definitive,
            out List<DRMBalanceIterationBALAN> iterationBALAN, out List<DRMBalanceIterationCAPSU> iterationCAPSU, out List<CritereTriIterationRG> critereTriCAPSU,
            out List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat, out List<DRMBalanceIterationLIQUID> iterationLIQUID, out List<DRMLiquidation> liquidationDRM,
            out List<DRMBalanceIterationCONTRAT> iterationCONTRAT, out List<DRMBalanceIterationVINBQ> iterationVINBQ, out List<CritereTriIterationRG> critereTriVINBQ,
            out List<DRMBalanceIterationNAPUR> iterationNAPUR, out List<DRMListeTitreIterationTITREMVT> iterationTITREMVT, out List<DRMAnivinIterationANIVIN> iterationANIVIN,
            out List<ImpressionMvtComptaMatDetail> listeDetail, bool selectionAvanceeCircu, List<string> listeSelectionModeCircu, bool selectionAvanceeVinAlc,
            List<Guid> listeSelectionVinAlc, out DRMPlageTitreMouvement plageAncienTitre, out BusinessResult businessResult, ParamEntrFisc paramEntrFisc)
        {
            ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerDRMIterations(impressions, exoComptaNegociant, entrFiscId, dtFinDeclaration, marquageEditionId, definitive,
                out iterationBALAN, out iterationCAPSU, out critereTriCAPSU, out iterationCAPSUDemat, out iterationLIQUID, out liquidationDRM,
                out iterationCONTRAT, out iterationVINBQ, out critereTriVINBQ, out iterationNAPUR, out iterationTITREMVT, out iterationANIVIN,
                out listeDetail, selectionAvanceeCircu, listeSelectionModeCircu, selectionAvanceeVinAlc, listeSelectionVinAlc, out plageAncienTitre, out businessResult, paramEntrFisc);
        }
    }
}
