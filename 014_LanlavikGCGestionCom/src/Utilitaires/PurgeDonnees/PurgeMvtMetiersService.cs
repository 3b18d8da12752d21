/*
 * Removes old stock-movement history for one enterprise by calling a fixed series of stock
 * services, one per movement type, and counts the records those services report for the same
 * cut-off. Both the purge and the count work step by step: each service result is merged into one
 * BusinessResult<int>, its number is added to a running total, and the method returns at the first
 * step that leaves the result unsuccessful. During the purge, a progress entry holding the running
 * total is written to the shared TreatmentReport after every step, and RegarderAvancement reads
 * progress back by concept and treatment id. Each sequence is split into a main method and a
 * static second part that covers six more services and keeps its own total, which the main method
 * adds to its own.
 */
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
    /// Has no fields, so the instance methods share no state between calls; the only state carried
    /// through a purge is the TreatmentReport passed in, which every progress step overwrites.
    /// </summary>
    public class PurgeMvtMetiersService : ServiceBase, IPurgeMvtMetiersService
    {
        #region Méthodes Publiques

        /// <summary>
        /// Runs the purges in a fixed order and returns the total count reported as purged. On the
        /// first failing service the method returns at once: later services are not called, and the
        /// count of the failing step is not added. Steps that already ran are not undone here. The
        /// exoComptaSociete argument is not read by this method.
        /// </summary>
        public BusinessResult<int> PurgerHistorique(DateTime dtSuppression, Guid entrepriseId, Common.ExoComptaMat exoComptaSociete, TreatmentReport treatmentReport)
        {
            // Accumulates the merged status of every step, plus the sum of the counts reported by
            // the successful steps.
            BusinessResult<int> result = new BusinessResult<int>();

            // This call, and the next two (capsule destruction and DecondiBt), pass dtSuppression
            // as given. Every later purge call passes dtSuppression.AddDays(1), which moves the
            // cut-off one day later and keeps any time-of-day part.
            BusinessResult<int> resultPurge = Stock.AchatSucreService.PurgerHistoriqueAchatSucre(dtSuppression, entrepriseId);
            result.Merge(resultPurge);
            // Checks the merged result rather than resultPurge alone, so any failure already
            // merged into result, including one from a progress write, also ends the purge here.
            if (!result.IsSuccess) { return result; }

            // The running total grows step by step. For example, if sugar purchases report 12 and
            // capsule destruction reports 5, result.Value goes from 12 to 17.
            result.Value += resultPurge.Value;

            // Writes the cumulative total, not the count of this step alone, so the report shows
            // 12 after the first step and 17 after the second in the example above. The progress
            // result is merged without its own IsSuccess check; its effect on the merged status is
            // seen at the next step's check.
            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // From here on each block repeats the same four moves in the same order: call the
            // service, merge, stop on failure, add the count, then write progress.
            resultPurge = Stock.CapsuleDestructionService.PurgerHistoriqueDestructionCapsule(dtSuppression, entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.DecondiBtService.PurgerHistoriqueDecondiBt(dtSuppression, entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // From this step onward the purge passes the day after dtSuppression. For example, a
            // cut-off on day D is handed to the service as day D+1, with the same time of day.
            resultPurge = Stock.AchatAutreArticleService.PurgerHistoriqueAchatAutreArticle(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.MvtProduitOenoService.PurgerHistoriqueMvtProduitOeno(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.FonteSucreService.PurgerHistoriqueFonteSucre(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.MutageService.PurgerHistoriqueMutage(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.ChaptalisationService.PurgerHistoriqueChaptalisation(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.AchatCinqPourcentService.PurgerHistoriqueAchatCinqPourcent(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.CoupageService.PurgerHistoriqueCoupage(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.DeclassementRepliService.PurgerHistoriqueDeclassementRepli(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.DegustFamService.PurgerHistoriqueDegustFam(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.DistillerieService.PurgerHistoriqueDistillerie(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));
            
            resultPurge = Stock.FabricationService.PurgerHistoriqueFabrication(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.MvtCuveeService.PurgerHistoriqueMvtCuvee(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.RecolteService.PurgerHistoriqueRecolte(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.ReconditionnementService.PurgerHistoriqueReconditionnement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.ReintegrationService.PurgerHistoriqueReintegration(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.TravailAFaconService.PurgerHistoriqueTravailAFacon(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.RegistreCaveVenteService.PurgerHistoriqueVenteRegistreCave(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.PerteService.PurgerHistoriquePerte(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.DegorgementService.PurgerHistoriqueDegorgement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.OrdreFabricationService.PurgerHistoriqueOrdreFabrication(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.MisesBtService.PurgerHistoriqueMisesBt(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // The last six services run in a separate static method that starts its own total at
            // its own fresh result. Its failure is merged into result, but there is no early
            // return here because nothing follows.
            resultPurge = PurgerHistoriquePartie2(dtSuppression, entrepriseId, treatmentReport);
            result.Merge(resultPurge);
            // Adds the second part's total to the first part's, so the caller receives the
            // combined count. For example, 500 from the steps above plus 14 from the second part
            // returns 514.
            result.Value += resultPurge.Value;

            return result;
        }

        /// <summary>
        /// Purges habillage, miscellaneous movements, blocked wine, inventory, commercial stock
        /// transfers and capsule purchases, with the same merge, stop-on-failure and progress
        /// pattern as the main method. It is static and uses only its arguments, so it can run
        /// without a service instance. Every call here passes dtSuppression.AddDays(1).
        /// </summary>
        public static BusinessResult<int> PurgerHistoriquePartie2(DateTime dtSuppression, Guid entrepriseId, TreatmentReport treatmentReport)
        {
            // Starts a fresh result, so the progress comments written in this method restart from
            // this method's own total rather than the grand total. For example, after 500 records
            // in the main method, a first step here that purges 8 writes "8", not "508".
            BusinessResult<int> result = new BusinessResult<int>();

            BusinessResult<int> resultPurge = Stock.HabillageService.PurgerHistoriqueHabillage(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.MvtDiversService.PurgerHistoriqueMvtDivers(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.SaisieVinBloqueService.PurgerHistoriqueVinBloque(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.InventaireServices.PurgerHistoriqueInventaire(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // The commercial-stock transfer purge takes only the cut-off date; no enterprise id is
            // passed to it, unlike every other service in this file.
            resultPurge = Stock.TransfertStockCommercialisableService.PurgerHistoriqueTransfertStockCommercialisable(dtSuppression.AddDays(1));
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            resultPurge = Stock.CapsuleAchatService.PurgerHistoriqueAchatCapsule(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultPurge);
            if (!result.IsSuccess) { return result; }

            result.Value += resultPurge.Value;

            result.Merge(EnregistrerAvancement(treatmentReport, result.Value));

            // Returns this part's subtotal and status. On failure the subtotal holds only the
            // steps that succeeded before it.
            return result;
        }

        /// <summary>
        /// Delegates to PurgeConceptBase with no list of sub-concepts, so the progress is looked up
        /// by the concept name and the treatment id alone.
        /// </summary>
        public BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId)
        {
            // The cast gives the null argument a type, so the call binds to the parameter that
            // expects IList<string> rather than to some other parameter type.
            return PurgeConceptBase.RegarderAvancement(concept, (IList<string>)null, treatmentId);
        }

        /// <summary>
        /// Sums the record counts reported by the same stock services the purge uses, without
        /// deleting anything and without writing progress. The first failing count stops the method
        /// and returns the partial sum together with the failure.
        /// </summary>
        public BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Holds the merged status and the running sum of all successful counts.
            BusinessResult<int> result = new BusinessResult<int>();

            // Every count call in this method, including the first three, passes
            // dtSuppression.AddDays(1). For example, a cut-off on day D is handed to the services
            // as day D+1.
            BusinessResult<int> resultComptage = Stock.AchatSucreService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            // As in the purge, the merged result is checked, so a failure from any earlier count
            // also stops the method.
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.CapsuleDestructionService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.DecondiBtService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            // The counting order differs from the purge order. Because each count is simply added
            // to the sum, the order changes the total only in how far a failing run gets before it
            // stops.
            resultComptage = Stock.AchatCinqPourcentService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.ChaptalisationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.CoupageService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.DeclassementRepliService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.DegustFamService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.AchatAutreArticleService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.DistillerieService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.FabricationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.FonteSucreService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.MutageService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.MvtCuveeService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.MvtProduitOenoService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.RecolteService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.ReconditionnementService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.ReintegrationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.TravailAFaconService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.RegistreCaveVenteService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.DegorgementService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.PerteService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.OrdreFabricationService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.MisesBtService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            // The remaining six counts come from the static second part, which builds its own
            // subtotal from zero before it is added here. Unlike the purge, this call checks for
            // failure before adding the subtotal.
            resultComptage = CompterNombreEnregistrementPartie2(dtSuppression, entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            // Adds the second part's subtotal. For example, 300 from the counts above plus 20 from
            // the second part returns 320.
            result.Value += resultComptage.Value;

            return result;
        }

        /// <summary>
        /// Counts the records for the same six services that PurgerHistoriquePartie2 purges, with
        /// the date moved one day later. It is static, so it can run without a service instance,
        /// and it stops at the first failing count.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrementPartie2(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            BusinessResult<int> resultComptage = Stock.HabillageService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.MvtDiversService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.SaisieVinBloqueService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.InventaireServices.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            // Like the matching purge, this count is given only the cut-off date, with no
            // enterprise id.
            resultComptage = Stock.TransfertStockCommercialisableService.CompterNombreEnregistrement(dtSuppression.AddDays(1));
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            resultComptage = Stock.CapsuleAchatService.CompterNombreEnregistrement(dtSuppression.AddDays(1), entrepriseId);
            result.Merge(resultComptage);
            if (!result.IsSuccess) { return result; }

            result.Value += resultComptage.Value;

            // Returns the subtotal of the counts that succeeded, plus the merged status.
            return result;
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Records the current cumulative count on the shared report and persists it through
        /// PurgeConceptBase. Its result is returned to the caller to merge.
        /// </summary>
        private static BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport, int nbSupprimes)
        {
            // Sets the state to Running on every call. Nothing in this file sets a final state, so
            // the state stays Running after the last step.
            treatmentReport.TreatmentState = TreatmentState.Running;
            // Replaces the whole information collection rather than appending to it, so the report
            // only ever holds the latest count and earlier entries are dropped.
            treatmentReport.TreatmentReportInformations = new System.Collections.ObjectModel.Collection<TreatmentReportInformation>
                    {
                        new TreatmentReportInformation
                        {
                            // The invariant culture keeps the count free of culture-specific digit
                            // grouping, so a count of 1234 is always written as "1234" whatever
                            // the server culture.
                            Id = CommonCst.GCTreatmentReportInformation.PurgeMvtMetiers,
                            Comment = nbSupprimes.ToString(CultureInfo.InvariantCulture),
                        }
                    };

            // Saves the report as updated above. Its result is merged by the caller, which stops
            // only at its next IsSuccess check.
            return PurgeConceptBase.EnregistrerAvancement(treatmentReport);
        }

        #endregion
    }
}
