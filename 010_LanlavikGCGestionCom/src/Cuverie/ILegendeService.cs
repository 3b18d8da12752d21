// Missing from the first commit, written from its implementation (part 006 src/Legendes/LegendeService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Legendes
{
    [ServiceContract]
    [StandardFaults]
    public interface ILegendeService : IServiceBase
    {
        [OperationContract]
        Legende ChargerLegende(Guid legendeId, bool chargerValeurs, out BusinessResult br);

        [OperationContract]
        BusinessResult<ListeLegendes> ChargerLegendes();

        [OperationContract]
        void ModifierLegendes(List<Legende> legendes, out BusinessResult br);

        [OperationContract]
        void SauverValeursLegendes(List<Legende> legendes, out BusinessResult br);

        [OperationContract]
        List<ValeurLegende> ChargerValeursLegendesParLegendeId(Guid legendeId, out BusinessResult br);
    }
}
