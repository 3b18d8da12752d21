// Missing from the first commit, written from its implementation (InventaireDataProviderService): the WCF contract of the loader
// of the inventory's cached requests, which the GC server start hosts.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    [ServiceContract]
    [StandardFaults]
    public interface IInventaireDataProviderService : IServiceBase
    {
        [OperationContract]
        InventaireRequetesCache Charger(InventaireRequetesCache requetesCacheACharger, out BusinessResult br);
    }
}
