// Missing from the first commit, written from its callers (TiersInteropService, which empties the
// caches after a tiers change, and the geographic-zone lookup of part 015): the expedition data provider
// and its geographic-zone list, loaded from the native carrier manager.
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ExpeditionDataProvider : BusinessDataProviderBase
    {
        public static BusinessDataProviderDescription<ExpeditionDataProvider> DefaultDescription = new BusinessDataProviderDescription<ExpeditionDataProvider>(ObjectScope.Dossier);

        public ZoneGeographiqueUIService ZoneGeographiqueUIService
        {
            get { return InstanceFor<ZoneGeographiqueUIService>(ZoneGeographiqueUIService.DefaultDescription); }
        }
    }

    /// <summary>Geographic zones of the carriers, by code, cached per folder.</summary>
    public class ZoneGeographiqueUIService : UIServiceListeCacheBase<ZoneGeographiqueUIService, string, ZoneGeographique>
    {
        private static CacheDescription<string, ZoneGeographique> ZoneGeographiqueCacheDescription = new CacheDescription<string, ZoneGeographique>(ObjectScope.Dossier);

        protected override CacheDescription<string, ZoneGeographique> GetCacheDescription()
        {
            return ZoneGeographiqueCacheDescription;
        }

        protected override IEnumerable<ZoneGeographique> ChargerListe(out BusinessResult br)
        {
            return TiersInteropServiceProxy.Instance.DonnerListeZoneGeographique(out br);
        }
    }
}
