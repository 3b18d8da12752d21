// Missing from the first commit, written from its implementation (part 006 CahierCaveStreamingService): the WCF contract of
// the streamed cellar-book load, which the GC server start hosts.
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.CahierCave
{
    [ServiceContract]
    [StandardFaults]
    public interface ICahierCaveStreamingService : IServiceBase
    {
        [OperationContract]
        CahierCaveChargerStreamResponse ChargerCahierCave(CahierCaveChargerStreamParameters parametre);
    }
}
