// Missing from the first commit, written from its implementation (part 006 src/Moulinette/InterventionService1270.cs): the WCF contract that the
// migration service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Moulinette
{
    [ServiceContract]
    [StandardFaults]
    public interface IInterventionService1270 : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Intervention1270>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum1270 interventionInfosACharger);
    }
}
