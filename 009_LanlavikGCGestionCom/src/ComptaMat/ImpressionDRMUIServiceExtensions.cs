// Missing from the first commit, written from its caller (part 005's regional settings, which simulates a month's DRM and
// passes the lists of the prints by reference): the DRM print lines of ImpressionDRMUIService, given into lists passed by
// reference (C# cannot overload a method on ref against out, so this form stands as an extension).
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public static class ImpressionDRMUIServiceExtensions
    {
        public static void ChargerDRMIterations(this ImpressionDRMUIService service, DeclarationCst.ImpressionsDRMEnum impressions, ExoComptaMat exoComptaNegociant,
            Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, bool definitive,
            ref List<DRMBalanceIterationBALAN> iterationBALAN, ref List<DRMBalanceIterationCAPSU> iterationCAPSU, ref List<CritereTriIterationRG> critereTriCAPSU,
            ref List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat, ref List<DRMBalanceIterationLIQUID> iterationLIQUID, ref List<DRMLiquidation> liquidationDRM,
            ref List<DRMBalanceIterationCONTRAT> iterationCONTRAT, ref List<DRMBalanceIterationVINBQ> iterationVINBQ, ref List<CritereTriIterationRG> critereTriVINBQ,
            ref List<DRMBalanceIterationNAPUR> iterationNAPUR, ref List<DRMListeTitreIterationTITREMVT> iterationTITREMVT, ref List<DRMAnivinIterationANIVIN> iterationANIVIN,
            ref List<ImpressionMvtComptaMatDetail> listeDetail, bool selectionAvanceeCircu, List<string> listeSelectionModeCircu, bool selectionAvanceeVinAlc,
            List<Guid> listeSelectionVinAlc, ref DRMPlageTitreMouvement plageAncienTitre, ref BusinessResult businessResult, ParamEntrFisc paramEntrFisc)
        {
            service.ChargerDRMIterations(impressions, exoComptaNegociant, entrFiscId, dtFinDeclaration, marquageEditionId, definitive,
                out iterationBALAN, out iterationCAPSU, out critereTriCAPSU, out iterationCAPSUDemat, out iterationLIQUID, out liquidationDRM,
                out iterationCONTRAT, out iterationVINBQ, out critereTriVINBQ, out iterationNAPUR, out iterationTITREMVT, out iterationANIVIN,
                out listeDetail, selectionAvanceeCircu, listeSelectionModeCircu, selectionAvanceeVinAlc, listeSelectionVinAlc, out plageAncienTitre, out businessResult, paramEntrFisc);
        }
    }
}
