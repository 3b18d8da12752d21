using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.GC.GestionCom.Contracts.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Purges stock and cellar movement history for one company, one business concept at a time,
    /// and keeps a running total of deleted records.
    /// </summary>
    public class PurgeMvtMetiersService : ServiceBase, IPurgeMvtMetiersService
    {
        #region Méthodes Publiques

        /// <summary>
        /// Each step runs only if every earlier step succeeded. On the first failure the method
        /// returns at once. Deletions already done by earlier steps are not undone here. The failed
        /// step's count is not added to Value, so Value holds the total of the steps that
        /// succeeded.
        /// </summary>
        public BusinessResult<int> PurgerHistorique(DateTime dtSuppression, Guid entrepriseId, Common.ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            // The first three purges (sugar purchases, capsule destruction, DecondiBt) receive
            // dtSuppression as given. Every later purge, and every count, receives
            // dtSuppression.AddDays(1). Keep this in mind before changing the date passed to any
            // one step.
            BusinessResult<int> resultTemp = Stock.AchatSucreService.PurgerHistoriqueAchatSucre(dtSuppression, entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            // Value is incremented only after the success check above, so a failed step never adds
            // to the total.
            result.Value += resultTemp.Value;

            // The progress result is merged but not checked until after the next purge. So if
            // saving progress fails, one more purge still runs. The check after that purge then
            // returns before its count is added.
            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.CapsuleDestructionService.PurgerHistoriqueDestructionCapsule(dtSuppression, entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.DecondiBtService.PurgerHistoriqueDecondiBt(dtSuppression, entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // From here on each purge receives the day after the chosen date. For example,
            // 2020-12-31 00:00 becomes 2021-01-01 00:00. Each callee then applies that shifted
            // date as its limit.
            resultTemp = Stock.AchatAutreArticleService.PurgerHistoriqueAchatAutreArticle(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.MvtProduitOenoService.PurgerHistoriqueMvtProduitOeno(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.FonteSucreService.PurgerHistoriqueFonteSucre(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.MutageService.PurgerHistoriqueMutage(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.ChaptalisationService.PurgerHistoriqueChaptalisation(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.AchatCinqPourcentService.PurgerHistoriqueAchatCinqPourcent(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.CoupageService.PurgerHistoriqueCoupage(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.DeclassementRepliService.PurgerHistoriqueDeclassementRepli(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.DegustFamService.PurgerHistoriqueDegustFam(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.DistillerieService.PurgerHistoriqueDistillerie(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));
            
            resultTemp = Stock.FabricationService.PurgerHistoriqueFabrication(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.MvtCuveeService.PurgerHistoriqueMvtCuvee(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.RecolteService.PurgerHistoriqueRecolte(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.ReconditionnementService.PurgerHistoriqueReconditionnement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.ReintegrationService.PurgerHistoriqueReintegration(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.TravailAFaconService.PurgerHistoriqueTravailAFacon(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.RegistreCaveVenteService.PurgerHistoriqueVenteRegistreCave(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.PerteService.PurgerHistoriquePerte(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.DegorgementService.PurgerHistoriqueDegorgement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.OrdreFabricationService.PurgerHistoriqueOrdreFabrication(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.MisesBtService.PurgerHistoriqueMisesBt(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // Partie2's result is merged and its Value added with no IsSuccess check. Partie2
            // stops at its own first failure and returns the count of its completed steps, so that
            // partial count is still added here. Partie2 reports progress from its own running
            // total, which starts at zero. The figure shown to the treatment therefore drops back
            // when the second part begins.
            resultTemp = PurgerHistoriquePartie2(dtSuppression, entrepriseId, treatmentReport);
            result.Merge(resultTemp);
            result.Value += resultTemp.Value;

            return result;
        }

        /// <summary>
        /// Second half of the purge sequence, called last by PurgerHistorique. It follows the same
        /// rules: it stops at the first failure, adds only successful counts, and reports progress
        /// after each step. Its Value is the number of records deleted by these six steps only.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriquePartie2(DateTime dtSuppression, Guid entrepriseId, TreatmentReport treatmentReport)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            // From the start, every purge in this part receives the day after dtSuppression.
            BusinessResult<int> resultTemp = Stock.HabillageService.PurgerHistoriqueHabillage(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.MvtDiversService.PurgerHistoriqueMvtDivers(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.SaisieVinBloqueService.PurgerHistoriqueVinBloque(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.InventaireServices.PurgerHistoriqueInventaire(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // This purge, unlike the others, is not given entrepriseId.
            resultTemp = Stock.TransfertStockCommercialisableService.PurgerHistoriqueTransfertStockCommercialisable(dtSuppression.AddDays(1));
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultTemp = Stock.CapsuleAchatService.PurgerHistoriqueAchatCapsule(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            return result;
        }

        public BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId)
        {
            // The null list is cast so that the call resolves to the IList<string> overload of
            // RegarderAvancement.
            return PurgeConceptBase.RegarderAvancement(concept, (IList<string>)null, treatmentId);
        }

        /// <summary>
        /// Sums the record counts of every concept purged by PurgerHistorique, using the day after
        /// dtSuppression for all of them. The order differs from the purge order, which changes
        /// nothing in the total but decides which failure stops the count first. On a failure, the
        /// total of the concepts counted so far is returned along with the error.
        /// </summary>
        public BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            BusinessResult<int> resultTemp = Stock.AchatSucreService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.CapsuleDestructionService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.DecondiBtService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.AchatCinqPourcentService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.ChaptalisationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.CoupageService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.DeclassementRepliService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.DegustFamService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.AchatAutreArticleService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.DistillerieService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.FabricationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.FonteSucreService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.MutageService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.MvtCuveeService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.MvtProduitOenoService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.RecolteService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.ReconditionnementService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.ReintegrationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.TravailAFaconService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.RegistreCaveVenteService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.DegorgementService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.PerteService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.OrdreFabricationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.MisesBtService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            // Unlike the call to PurgerHistoriquePartie2, this one is checked before its count is
            // added.
            resultTemp = CompterNombreEnregistrementPartie2(dtSuppression, entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            return result;
        }

        /// <summary>
        /// Counts the six concepts handled by PurgerHistoriquePartie2, with the same
        /// stop-at-first-failure rule.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrementPartie2(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            BusinessResult<int> resultTemp = Stock.HabillageService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.MvtDiversService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.SaisieVinBloqueService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.InventaireServices.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            // As in the purge, this count is not given entrepriseId.
            resultTemp = Stock.TransfertStockCommercialisableService.CompterNombreEnregistrement(dtSuppression.AddDays(1));
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            resultTemp = Stock.CapsuleAchatService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultTemp);
            if (!result.IsSuccess) { return result; }

            result.Value += resultTemp.Value;

            return result;
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Marks the treatment as running and publishes the running total. The information
        /// collection is replaced by a single entry on every call, so each report overwrites the
        /// previous one instead of accumulating.
        /// </summary>
        private static BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport, int nbSupprimes)
        {
            // The state is set on the caller's report object itself, so the caller sees the change
            // after this method returns.
            treatmentReport.TreatmentState = TreatmentState.Running;
            treatmentReport.TreatmentReportInformations = new System.Collections.ObjectModel.Collection<TreatmentReportInformation>
                    {
                        new TreatmentReportInformation
                        {
                            // The count is written as text in the invariant culture, so whatever
                            // reads it back gets the same digits under any server culture.
                            Id = CommonCst.GCTreatmentReportInformation.PurgeMvtMetiers,
                            Comment = nbSupprimes.ToString(CultureInfo.InvariantCulture),
                        }
                    };

            // The caller merges this result into its own. A failure here surfaces through the
            // caller's next IsSuccess check, not immediately.
            return PurgeConceptBase.EnregistrerAvancement(treatmentReport);
        }

        #endregion
    }
}
