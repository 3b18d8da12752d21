// Missing from the first commit, written from its caller (part 005's regional settings form, which offers the labels that the
// movement titles' summary lines can hold): the client cache of those labels, by id, loaded from IParamEntrFiscService (part 004).
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class LibImprTitreMvtUIService : UIServiceListeCacheBase<LibImprTitreMvtUIService, string, LibImprTitreMvt>
    {
        private static readonly CacheDescription<string, LibImprTitreMvt> LibImprTitreMvtCacheDescription = new CacheDescription<string, LibImprTitreMvt>(ObjectScope.Session);

        protected override CacheDescription<string, LibImprTitreMvt> GetCacheDescription()
        {
            return LibImprTitreMvtCacheDescription;
        }

        protected override IEnumerable<LibImprTitreMvt> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IParamEntrFiscService>.Instance.ChargerListeLibImprTitreMvt(out br);
        }
    }
}
