// Missing from the first commit, written from its implementation (part 006 ParamSynchroERPService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamSynchroERPService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ParamSynchro> ChargerParamSynchro();

        [OperationContract]
        BusinessResult SauverParamSynchro(ParamSynchro paramSynchro);
    }
}
