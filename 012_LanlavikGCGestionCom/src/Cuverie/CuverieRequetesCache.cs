// Missing from the first commit, written from its caller (part 009 CuverieDataProvider, a DataProviderGCBase over the
// cellar reference data): the cellar's cache requests; the cellar data come in as reference data (CuverieDonneesRef).
using System.Runtime.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie
{
    [DataContract]
    public class CuverieRequetesCache : RequetesCacheBase
    {
    }
}
