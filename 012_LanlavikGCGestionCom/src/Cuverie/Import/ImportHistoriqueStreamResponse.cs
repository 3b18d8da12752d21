// Missing from the first commit, written from its use in part 006's ImportHistoriqueStreamingService: the answer of
// a history import, its business result and the import report as headers.
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.Cuverie.Import
{
    [MessageContract]
    public class ImportHistoriqueStreamResponse : ResponseBase
    {
        [MessageHeader]
        public RapportErreurFichierImport RapportErreur { get; set; }
    }
}
