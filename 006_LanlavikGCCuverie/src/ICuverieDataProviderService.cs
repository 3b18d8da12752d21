// Missing from the first commit, written from its implementation (CuverieDataProviderService): the WCF contract of the Cuverie
// reference-data provider, which the GC server start hosts.
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie
{
    [ServiceContract]
    [StandardFaults]
    public interface ICuverieDataProviderService : IServiceBase
    {
        [OperationContract]
        CuverieDonneesRef ChargerDonneesReference(List<string> listeNomsTypesEntites, out BusinessResult br);
    }
}
