// Missing from the first commit, written from its implementation (part 006 src/Parametres/ParamChaptalisationService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.ServiceModel;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamChaptalisationService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ParamChaptalisation> ChargerParamChaptalisation();

        [OperationContract]
        BusinessResult SauverParamChaptalisation(ParamChaptalisation paramChaptalisation);
    }
}
