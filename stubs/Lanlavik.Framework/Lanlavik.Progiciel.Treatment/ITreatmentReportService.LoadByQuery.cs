// Stands in for the framework's treatment-report journal contract (Lanlavik.Progiciel.Treatment.ITreatmentReportService):
// the read of the reports a filter selects (the journal store's LoadByQuery, stubs/Lanlavik.Framework/Lanlavik.Progiciel.Data.Treatment), which the
// integrity check reads its last run from.
using System.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Treatment
{
    public partial interface ITreatmentReportService
    {
        [OperationContract]
        StreamResponse LoadByQuery(TreatmentReportParameters parameters);
    }
}
