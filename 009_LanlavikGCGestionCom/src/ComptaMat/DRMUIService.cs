// Missing from the first commit, written from its callers (part 005's DRM print screen): the client cache of the monthly
// excise declarations (DRM), by id, loaded from the ComptaMat service IDRMService (part 004, served by 014's DRMService).
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class DRMUIService : UIAncServiceCacheBase<DRMUIService, Guid, DRM>
    {
        private static readonly CacheDescription<Guid, DRM> DRMCacheDescription = new CacheDescription<Guid, DRM>(ObjectScope.Session);

        protected override CacheDescription<Guid, DRM> GetCacheDescription()
        {
            return DRMCacheDescription;
        }

        protected override BusinessResult<DRM> ChargerElement(Guid id)
        {
            return ServiceProviderHelper<IDRMService>.Instance.ChargerParId(id);
        }
    }
}
