// Missing from the first commit, written from its implementation (part 006 ParamUniteRaisinsService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamUniteRaisinsService : IServiceBase
    {
        [OperationContract]
        ParamUniteRaisins ChargerParamUniteRaisins(out BusinessResult br);

        [OperationContract]
        void SauverParamUniteRaisins(ParamUniteRaisins paramUniteRaisins, out BusinessResult br);
    }
}
