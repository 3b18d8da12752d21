// Missing from the first commit, written from its implementation (part 006 ParamLegendesService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamLegendesService : IServiceBase
    {
        [OperationContract]
        ParamLegendes ChargerParamLegendes(out BusinessResult br);

        [OperationContract]
        void SauverParamLegendes(ParamLegendes paramLegendes, out BusinessResult br);

        [OperationContract]
        BusinessResult<Guid?> DonnerLegendeCouranteId();

        [OperationContract]
        void SauverLegendeCouranteIdOneWay(Guid? legendeCouranteId);
    }
}
