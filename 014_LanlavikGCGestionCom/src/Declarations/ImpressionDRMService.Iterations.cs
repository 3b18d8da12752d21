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
// Not worked out, for want of any file showing how: the printed capsule account (CAPSU and its sort criteria), the duties
// (LIQUID and the liquidation: no file shows which exits are taxed, and the wines' duties are not read), the movement documents list (TITREMVT
// and the range of former numbers); those lists come back empty, with a warning saying so,
// and the selection by movement mode is not applied (no file shows where a line's mode is read). The print goes on with
// the lines worked out.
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

        /// <summary>The message of the DRM print's lists that no file shows how to work out (they come back empty).</summary>
        internal const string ListesDRMNonCalculees = "ComptaMat.Declarations.Avertissement.ImpressionDRM.ListesNonCalculees";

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
            iterationNAPUR = nonApures.Select(a => new DRMBalanceIterationNAPUR
            {
                TitreMvtId = a.Id,
                NrTitre = a.NrTitreMvt,
                PieceReference = a.NrDocument,
                DtEnlev = a.DateExpedition ?? DateTime.MinValue,
                Adresse = a.Adresse,
            }).ToList();
            businessResult.AddWarning(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, ListesDRMNonCalculees);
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
