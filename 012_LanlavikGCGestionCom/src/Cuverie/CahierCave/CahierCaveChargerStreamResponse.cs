// Missing from the first commit, written from its use in part 006's CahierCaveStreamingService: the answer of the
// cellar-book load, the serialized CahierCaveDetail list as the stream and the business result as a header.
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    [MessageContract]
    public class CahierCaveChargerStreamResponse : StreamResponse
    {
    }
}
