// Missing from the first commit, written from its use in part 006's CahierCaveStreamingService: the request of the
// cellar-book load, its filter sent as a message header.
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    [MessageContract]
    public class CahierCaveChargerStreamParameters : ParametersBase
    {
        [MessageHeader]
        public CahierCaveFiltre Filtre { get; set; }
    }
}
