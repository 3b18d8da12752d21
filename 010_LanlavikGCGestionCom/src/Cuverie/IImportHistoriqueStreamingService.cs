// Missing from the first commit, written from its implementation (part 006 ImportHistoriqueStreamingService): the WCF contract
// of the streamed history imports (analyses, fermentations), which the GC server start hosts.
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Import
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportHistoriqueStreamingService : IServiceBase
    {
        [OperationContract]
        ImportHistoriqueStreamResponse ImporterAnalyses(ImportHistoriqueStreamParameters importAnalysesStreamParams);

        [OperationContract]
        ImportHistoriqueStreamResponse ImporterFermentations(ImportHistoriqueStreamParameters importFermentationsStreamParams);
    }
}
