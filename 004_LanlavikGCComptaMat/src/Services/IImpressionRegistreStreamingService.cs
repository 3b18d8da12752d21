// Missing from the first commit, written from its callers (part 005's register print): the streamed lines of the entries/exits,
// bottling and other registers of a period, served by ImpressionRegistreStreamingService (014) and read back with
// ImpressionRegistreStreamingHelper.
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Registres
{
    [ServiceContract]
    public interface IImpressionRegistreStreamingService
    {
        [OperationContract]
        ImpressionRegistreStreamResponse ChargerRegistreESIterations(ImpressionRegistreESParameters parametres);

        [OperationContract]
        ImpressionRegistreStreamResponse ChargerRegistreEmboutIterations(ImpressionRegistreEmboutParameters parametres);

        [OperationContract]
        ImpressionRegistreStreamResponse ChargerRegistreAutresIterations(ImpressionRegistreAutresParameters parametres);
    }
}
