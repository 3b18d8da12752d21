// Missing from the first commit, written from its callers (part 009's ParamDomaineUIService, part 014's
// TitreMouvementService, which reads and saves the domain's counters): the contract of the domain parameters, which
// ParamDomaineService implements.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [ServiceContract]
    public partial interface IParamDomaineService : IServiceBase
    {
        [OperationContract]
        ParamDomaine ChargerParamDomaine(out BusinessResult businessResult);

        [OperationContract]
        void SauverParamDomaine(ParamDomaine paramDomaine, out BusinessResult businessResult);
    }
}
