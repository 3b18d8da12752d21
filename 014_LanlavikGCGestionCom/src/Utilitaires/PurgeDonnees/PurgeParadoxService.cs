/*
 * Serves the Paradox purge steps. The progress lookup and the progress save both go through
 * PurgeConceptBase. The record count is fixed rather than computed. EnregistrerAvancement writes
 * the state and the count onto the report before saving it, so callers can read the count back
 * later through the report information.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    public class PurgeParadoxService : ServiceModel.ServiceBase, IPurgeParadoxService
    {
        #region IPurgeParadoxService Membres

        public BusinessResult<EtapePurge> RegarderAvancement(string concept, Guid treatmentId)
        {
            // Passes null for the middle argument of the shared lookup, so only the concept and
            // the treatment id are used to find the step.
            return PurgeConceptBase.RegarderAvancement(concept, null, treatmentId);
        }

        public BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            // Always returns 5000, whatever the date or company.
            return new BusinessResult<int>
                {
                    Value = 5000
                };
        }

        public BusinessResult EnregistrerAvancement(TreatmentReport treatmentReport, TreatmentState state, int nbEnregistrement)
        {
            Requires.NotNull(treatmentReport, "treatmentReport");
            var result = new BusinessResult();
            // The state is set on the caller's report object itself, so the caller also sees the
            // change.
            treatmentReport.TreatmentState = state;
            // Any existing information entries are replaced by a single one under the PurgeParadox
            // id. Its comment holds the count as invariant-culture text, so 5000 is stored as
            // "5000".
            treatmentReport.TreatmentReportInformations = new Collection<TreatmentReportInformation>
            {
                new TreatmentReportInformation
                {
                    Id = CommonCst.GCTreatmentReportInformation.PurgeParadox,
                    Comment = nbEnregistrement.ToString(CultureInfo.InvariantCulture)
                }
            };
            // The outcome of the shared save is merged into the result that is returned.
            result.Merge(PurgeConceptBase.EnregistrerAvancement(treatmentReport));
            return result;
        }

        #endregion
    }
}
