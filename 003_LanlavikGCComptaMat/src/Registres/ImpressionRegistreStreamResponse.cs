// Missing from the first commit, written from its callers (part 005's register print, through IImpressionRegistreStreamingService):
// the answer of a register's lines, the serialised ImpressionMvtComptaMatDetail list as the stream and the business result as a header.
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [MessageContract]
    public class ImpressionRegistreStreamResponse : StreamResponse
    {
    }
}
