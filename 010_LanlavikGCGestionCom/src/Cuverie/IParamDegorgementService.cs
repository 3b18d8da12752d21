// Missing from the first commit, written from its implementation (part 006 ParamDegorgementService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamDegorgementService : IServiceBase
    {
        [OperationContract]
        BusinessResult SauverParamDegorgement(ParamDegorgement paramDegorgement);

        [OperationContract]
        BusinessResult<ParamDegorgement> ChargerParamDegorgement();
    }
}
