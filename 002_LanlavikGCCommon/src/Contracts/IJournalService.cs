// Missing from the first commit, written from its callers (part 005's DRM CIEL-label entry, part 015's history purge):
// the journal contract's operation that writes several treatment reports in one call.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Progiciel.Data.Treatment;

namespace Lanlavik.GC.Common
{
    public partial interface IJournalService
    {
        [OperationContract]
        BusinessResult AjouterListeTreatmentReport(List<TreatmentReport> listeTreatmentReport, ContexteJournal contexteJournal, bool checkTreatment = true);
    }
}
