// Missing from the first commit, written from its implementation (part 006 CepageService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface ICepageService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<Cepage>> ChargerCepages();

        [OperationContract]
        BusinessResult SauverCepages(IEnumerable<Cepage> cepagesAjoutes, IEnumerable<Cepage> cepagesModifies, IEnumerable<Guid> cepagesSupprimesIds);
    }
}
