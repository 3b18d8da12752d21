// Missing from the first commit, written from its implementation (part 006 ParamEntretienService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IParamEntretienService : IServiceBase
    {
        [OperationContract]
        BusinessResult<Lanlavik.GC.Cuverie.Parametres.ParamEntretien> ChargerParamEntretien();

        [OperationContract]
        BusinessResult SauverParamEntretien(ParamEntretien paramEntretien);
    }
}
