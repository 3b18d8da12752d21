// Missing from the first commit, written from its callers (part 005's DRM print screen, through IImpressionDRMService and
// ImpressionDRMUIService): the lines of a month's DRM prints. Their computation (the balance of each wine and spirit from the
// month's movements, the capsules, the duties, the titles...) is in no file of the first commit and no file shows its rules;
// the service answers with an error saying so, and the lists empty, rather than a balance of its own invention.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMService
    {
        /// <summary>The message of a DRM computation that no file holds.</summary>
        internal const string CalculDRMIndisponible = "ComptaMat.Declarations.Erreur.ImpressionDRM.CalculIndisponible";

        public void ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum impressions, ExoComptaMat exoComptaNegociant, Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, bool definitive,
            out List<DRMBalanceIterationBALAN> iterationBALAN, out List<DRMBalanceIterationCAPSU> iterationCAPSU, out List<CritereTriIterationRG> critereTriCAPSU,
            out List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat, out List<DRMBalanceIterationLIQUID> iterationLIQUID, out List<DRMLiquidation> liquidationDRM,
            out List<DRMBalanceIterationCONTRAT> iterationCONTRAT, out List<DRMBalanceIterationVINBQ> iterationVINBQ, out List<CritereTriIterationRG> critereTriVINBQ,
            out List<DRMBalanceIterationNAPUR> iterationNAPUR, out List<DRMListeTitreIterationTITREMVT> iterationTITREMVT, out List<DRMAnivinIterationANIVIN> iterationANIVIN,
            out List<ImpressionMvtComptaMatDetail> listeDetail, bool selectionAvanceeCircu, List<string> listeSelectionModeCircu, bool selectionAvanceeVinAlc,
            List<Guid> listeSelectionVinAlc, out DRMPlageTitreMouvement plageAncienTitre, out BusinessResult businessResult, ParamEntrFisc paramEntrFisc)
        {
            iterationBALAN = new List<DRMBalanceIterationBALAN>();
            iterationCAPSU = new List<DRMBalanceIterationCAPSU>();
            critereTriCAPSU = new List<CritereTriIterationRG>();
            iterationCAPSUDemat = new List<DRMBalanceIterationCAPSUDemat>();
            iterationLIQUID = new List<DRMBalanceIterationLIQUID>();
            liquidationDRM = new List<DRMLiquidation>();
            iterationCONTRAT = new List<DRMBalanceIterationCONTRAT>();
            iterationVINBQ = new List<DRMBalanceIterationVINBQ>();
            critereTriVINBQ = new List<CritereTriIterationRG>();
            iterationNAPUR = new List<DRMBalanceIterationNAPUR>();
            iterationTITREMVT = new List<DRMListeTitreIterationTITREMVT>();
            iterationANIVIN = new List<DRMAnivinIterationANIVIN>();
            listeDetail = new List<ImpressionMvtComptaMatDetail>();
            plageAncienTitre = null;
            businessResult = new BusinessResult();
            businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, CalculDRMIndisponible);
        }

        /// <summary>The same lines for the cellar register's print (part 015): computed as ChargerDRMIterations computes them.</summary>
        public void ChargerDRMIteration(DeclarationCst.ImpressionsDRMEnum impressions, ExoComptaMat exoComptaNegociant, Guid entrFiscId, DateTime dtFinDeclaration, Guid marquageEditionId, bool definitive,
            bool parMarquageEdition, bool avecDetailMvts,
            out List<DRMBalanceIterationBALAN> iterationBALAN, out List<DRMBalanceIterationCAPSU> iterationCAPSU, out List<CritereTriIterationRG> critereTriCAPSU,
            out List<DRMBalanceIterationCAPSUDemat> iterationCAPSUDemat, out List<DRMBalanceIterationLIQUID> iterationLIQUID, out List<DRMLiquidation> liquidationDRM,
            out List<DRMBalanceIterationCONTRAT> iterationCONTRAT, out List<DRMBalanceIterationVINBQ> iterationVINBQ, out List<CritereTriIterationRG> critereTriVINBQ,
            out List<DRMBalanceIterationNAPUR> iterationNAPUR, out List<DRMListeTitreIterationTITREMVT> iterationTITREMVT, out List<DRMAnivinIterationANIVIN> iterationANIVIN,
            out List<ImpressionMvtComptaMatDetail> listeDetail, bool selectionAvanceeCircu, List<string> listeSelectionModeCircu, bool selectionAvanceeVinAlc,
            List<Guid> listeSelectionVinAlc, out DRMPlageTitreMouvement plageAncienTitre, ParamEntrFisc paramEntrFisc, out BusinessResult businessResult)
        {
            ChargerDRMIterations(impressions, exoComptaNegociant, entrFiscId, dtFinDeclaration, marquageEditionId, definitive,
                out iterationBALAN, out iterationCAPSU, out critereTriCAPSU, out iterationCAPSUDemat, out iterationLIQUID, out liquidationDRM,
                out iterationCONTRAT, out iterationVINBQ, out critereTriVINBQ, out iterationNAPUR, out iterationTITREMVT, out iterationANIVIN,
                out listeDetail, selectionAvanceeCircu, listeSelectionModeCircu, selectionAvanceeVinAlc, listeSelectionVinAlc, out plageAncienTitre,
                out businessResult, paramEntrFisc);
        }
    }
}
