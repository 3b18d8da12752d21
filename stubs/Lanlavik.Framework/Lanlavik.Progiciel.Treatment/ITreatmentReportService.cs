// Stands in for the framework's treatment-report journal contract (Lanlavik.Progiciel.Treatment.ITreatmentReportService):
// the read of given reports by id (the journal store's Load, stubs/Lanlavik.Framework/Lanlavik.Progiciel.Data.Treatment), which the PDF-compression
// utility polls for its progress.
using System.ServiceModel;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Treatment
{
    public partial interface ITreatmentReportService
    {
        [OperationContract]
        StreamResponse Load(TreatmentReportParameters parameters);
    }
}
