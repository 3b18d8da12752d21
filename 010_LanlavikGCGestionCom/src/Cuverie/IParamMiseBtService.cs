// Missing from the first commit, written from its implementation (part 006 ParamMiseBtService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamMiseBtService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ParamMiseBt> ChargerParamMiseBt();

        [OperationContract]
        BusinessResult SauverParamMiseBt(ParamMiseBt paramMiseBt);
    }
}
