// Missing from the first commit, written from its caller (part 005's regional settings, which loads one of the maker's regional
// settings by its id from the client cache and drops the saved one from it): the client cache of the regional settings by id,
// loaded from IParamRegionService (part 004). The maker's settings are the same for every tax warehouse: their details are
// those kept for no warehouse (an empty warehouse id; chosen, no file shows where they are kept).
using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class ParamRegionUIService : UIAncServiceCacheBase<ParamRegionUIService, string, ParamRegion>
    {
        private static readonly CacheDescription<string, ParamRegion> ParamRegionCacheDescription = new CacheDescription<string, ParamRegion>(ObjectScope.Session);

        protected override CacheDescription<string, ParamRegion> GetCacheDescription()
        {
            return ParamRegionCacheDescription;
        }

        protected override ParamRegion ChargerElement(string paramRegionId, out BusinessResult br)
        {
            return ServiceProviderHelper<IParamRegionService>.Instance.ChargerParamRegionParId(paramRegionId, Guid.Empty, out br);
        }

        /// <summary>The regional setting of that id dropped from the cache, and from the settings kept by tax warehouse.</summary>
        public void InvaliderElement(string paramRegionId)
        {
            Cache.RemoveByTechnicalKey(paramRegionId);
            foreach (Guid entrFiscId in _parEntrFisc.Where(p => p.Value != null && string.Equals(p.Value.Id, paramRegionId, StringComparison.Ordinal)).Select(p => p.Key).ToList())
            {
                _parEntrFisc.Remove(entrFiscId);
            }
        }
    }
}
