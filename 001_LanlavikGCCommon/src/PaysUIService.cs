using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Cache des pays, par code ; la liste vient des données de référence communes.
    /// </summary>
    public class PaysUIService : UIServiceListeCacheBase<PaysUIService, string, Pays>
    {
        private static readonly CacheDescription<string, Pays> PaysCacheDescription = new CacheDescription<string, Pays>(ObjectScope.Session);

        protected override CacheDescription<string, Pays> GetCacheDescription()
        {
            return PaysCacheDescription;
        }

        protected override IEnumerable<Pays> ChargerListe(out BusinessResult br)
        {
            var donneesRef = ServiceProviderHelper<ICommonDataProviderService>.Instance.ChargerDonneesReference(new List<string> { typeof(Pays).Name }, out br);
            return donneesRef == null ? null : donneesRef.Pays;
        }
    }
}
