// Missing from the first commit, written from its use in part 006's ImportHistoriqueStreamingService: the history
// file set (analyses, fermentations) as the stream, the company it is imported for as a header.
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.Cuverie.Import
{
    [MessageContract]
    public class ImportHistoriqueStreamParameters : StreamParameters
    {
        [MessageHeader]
        public Guid IdEntreprise { get; set; }
    }
}
