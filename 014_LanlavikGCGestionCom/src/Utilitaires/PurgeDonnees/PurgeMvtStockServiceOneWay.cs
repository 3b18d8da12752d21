/*
 * Handles the one-way stock-movement purge request by only saving its progress. Supprimer stores
 * the treatment report through PurgeConceptBase.EnregistrerAvancement. A one-way caller gets
 * nothing back, so any violations are written to the trace at error level instead.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    using Trace = Lanlavik.Diagnostics.Trace; // the stand-in namespace Lanlavik.Trace (opened by ImpressionStockDAL) hides it
    public class PurgeMvtStockServiceOneWay : ServiceModel.ServiceBase, IPurgeMvtStockServiceOneWay
    {
        public void Supprimer(TreatmentReport treatmentReport, DateTime dtSuppression, Guid entrepriseId, Common.ExoComptaMat exoComptaSociete)
        {
            // A null report throws here, before anything is saved.
            Requires.NotNull(treatmentReport, "treatmentReport");
            var businessResult = PurgeConceptBase.EnregistrerAvancement(treatmentReport);
            if ( businessResult.HasViolations() )
            {
                Trace.Write( businessResult.GetAllViolationMessages(), TraceLevel.Error);
            }
        }
    }
}
