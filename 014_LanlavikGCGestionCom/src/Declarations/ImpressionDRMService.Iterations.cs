// Missing from the first commit, written from its callers (part 005's DRM print screen, through IImpressionDRMService and
// ImpressionDRMUIService): the lines of a month's DRM prints. The warehouse's movement lines up to the declaration's last day
// (MvtComptaMatDAL.ChargerLignesEntrFisc) are made into the month's lines with their opening stocks and converted by part
// 004's DRMBalanceCalculRules (from the first commit's DematerialisationRules and DRMRules): the balance (BALAN), the
// electronic capsule lines (CAPSUDemat) and the ANIVIN lines; for a justifying print (DRMRules.EstImpressionEnContexteJustificatif)
// the detail lines are the month's register lines with their opening stocks; the lookups the conversion asks for are read by
// ImpressionDRMDematFournisseur. A definitive print marks nothing here: the month is closed by the closing service.
// The undischarged documents (NAPUR) are the discharge screen's list (ApurementDAL.ChargerListe: exit documents not cancelled
// and without a discharge date) of the documents removed up to the DRM's limit (MvtComptaMatRules.DateLimiteEnlevementDRM),
// all warehouses of the domain as that list reads them; their volume, VAT and excise numbers, mode and nature are not in it.
// The purchase contracts (CONTRAT) are the month's balance movement lines with a purchase contract number
// (DRMBalanceCalculRules.CalculerIterationsCONTRAT; the lines' contract and removal numbers are read with them).
// The blocked wines (VINBQ) are read from the blocked-wine entries (ImpressionDRMService.VinsBloques.cs), without their sort criteria.
// The printed capsule account (CAPSU) is worked out from the month's capsule lines (DRMBalanceCalculRules.CalculerIterationsCAPSU;
// its sort criteria are left to the print's defaults). The wines' duties with their rates in force at the month's end are read
// (VinAlcDAL.ChargerDroitsTaxes) before the balance, whose first-commit conversion reads them; the liquidation (LIQUID) is the
// first commit's DRMRules.CalculMtTaxe run on the balance's taxable exits (DRMBalanceCalculRules.CalculerLiquidation); the
// carried-over and annualised duties are not in it (DRMService.ChargerLiquidationReport gives them to the closing). The movement
// documents (TITREMVT) are the month's movement titles (ImpressionDRMService.TitresMouvement.cs) and the range of former numbers
// their numbers by the warehouse's validation system (DRMBalanceCalculRules.CalculerPlageTitres).
// Not applied, for want of any file showing how: the selection by movement mode (the balance line's mode is worked out by the
// first commit's conversion from the line's movement title register, TitreMvtRegistre, which no DAL reads); when it is asked,
// a warning says so. The print goes on with the lines worked out.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMService
    {
        /// <summary>The message of a DRM computation that no file holds.</summary>
        internal const string CalculDRMIndisponible = "ComptaMat.Declarations.Erreur.ImpressionDRM.CalculIndisponible";

        /// <summary>The message of the DRM print's selection by movement mode, which no file shows how to apply (not applied).</summary>
        internal const string SelectionModeCircuNonAppliquee = "ComptaMat.Declarations.Avertissement.ImpressionDRM.SelectionModeCircuNonAppliquee";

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

            BusinessResult brEntrFisc;
            EntrFisc entrFisc = new EntrFiscService().ChargerEntrFiscParId(entrFiscId, out brEntrFisc);
            businessResult.Merge(brEntrFisc);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            if (entrFisc == null)
            {
                businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, CalculDRMIndisponible);
                return;
            }
            List<VinAlc> listeVinAlc = VinAlcDAL.ChargerEtenduListeVinAlc(VinAlcChargementEnum.CarAccise, businessResult);
            if (businessResult.IsSuccess)
            {
                VinAlcDAL.ChargerDroitsTaxes(listeVinAlc, dtFinDeclaration, businessResult);
            }
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(entrFiscId, dtFinDeclaration, businessResult);
            if (!businessResult.IsSuccess)
            {
                return;
            }

            DateTime dtDebut = new DateTime(dtFinDeclaration.Year, dtFinDeclaration.Month, 1);
            List<AideDRMDematDetail> lignesMois = DRMBalanceCalculRules.ConstruireLignesPeriode(lignes, dtDebut, dtFinDeclaration, true);
            BusinessResult<List<DRMBalanceIterationBALAN>> brBalance = DRMBalanceCalculRules.CalculerIterationsBALAN(lignesMois, listeVinAlc, entrFisc,
                new ImpressionDRMDematFournisseur(), selectionAvanceeVinAlc, listeSelectionVinAlc, iterationANIVIN);
            businessResult.Merge(brBalance);
            BusinessResult<List<DRMBalanceIterationCAPSUDemat>> brCapsules = DRMBalanceCalculRules.CalculerIterationsCAPSUDemat(lignesMois, entrFisc);
            businessResult.Merge(brCapsules);
            if (!businessResult.IsSuccess)
            {
                iterationANIVIN.Clear();
                return;
            }
            iterationBALAN = brBalance.Value;
            iterationCAPSUDemat = brCapsules.Value;
            iterationCONTRAT = DRMBalanceCalculRules.CalculerIterationsCONTRAT(iterationBALAN);
            iterationCAPSU = DRMBalanceCalculRules.CalculerIterationsCAPSU(lignesMois);
            BusinessResult<List<DRMLiquidation>> brLiquidation = DRMBalanceCalculRules.CalculerLiquidation(iterationBALAN, lignesMois, listeVinAlc);
            businessResult.Merge(brLiquidation);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            liquidationDRM = brLiquidation.Value;
            liquidationDRM.ForEach(l => l.EntrFiscId = entrFiscId);
            iterationLIQUID = DRMBalanceCalculRules.CalculerIterationsLIQUID(liquidationDRM, listeVinAlc);
            if (DRMRules.EstImpressionEnContexteJustificatif(impressions))
            {
                listeDetail = DRMBalanceCalculRules.ConstruireLignesRegistrePeriode(lignes, dtDebut, dtFinDeclaration, true);
            }
            List<Apurement> nonApures = ApurementDAL.ChargerListe(null, MvtComptaMatRules.DateLimiteEnlevementDRM(dtFinDeclaration), true, businessResult);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            iterationVINBQ = ChargerVinsBloques(entrFiscId, dtDebut, dtFinDeclaration, listeVinAlc, selectionAvanceeVinAlc, listeSelectionVinAlc, businessResult);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            var numerosSecours = new List<string>();
            iterationTITREMVT = ChargerTitresMouvement(entrFiscId, dtDebut, dtFinDeclaration, listeVinAlc, numerosSecours, businessResult);
            if (!businessResult.IsSuccess)
            {
                return;
            }
            plageAncienTitre = DRMBalanceCalculRules.CalculerPlageTitres(iterationTITREMVT, numerosSecours, entrFisc);
            iterationNAPUR = nonApures.Select(a => new DRMBalanceIterationNAPUR
            {
                TitreMvtId = a.Id,
                NrTitre = a.NrTitreMvt,
                PieceReference = a.NrDocument,
                DtEnlev = a.DateExpedition ?? DateTime.MinValue,
                Adresse = a.Adresse,
            }).ToList();
            if (selectionAvanceeCircu && listeSelectionModeCircu != null && listeSelectionModeCircu.Count > 0)
            {
                businessResult.AddWarning(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, SelectionModeCircuNonAppliquee);
            }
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
