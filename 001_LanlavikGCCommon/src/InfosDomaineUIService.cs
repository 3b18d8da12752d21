/*
 * Gives the UI cache base its domain information, loaded through the interop proxy, and one shared
 * cache description.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.Common
{
    public class InfosDomaineUIService : UIServiceEntityCacheBase<InfosDomaineUIService, EntityKey, InfosDomaine>
    {
        /// <summary>
        /// Static and built once, so GetCacheDescription returns the same single-instance
        /// description on every call.
        /// </summary>
        private static CacheDescription<EntityKey, InfosDomaine> InfosDomaineCacheDescription = new CacheDescription<EntityKey, InfosDomaine>(ObjectScope.SingleInstance);

        protected override InfosDomaine ChargerElement(out BusinessResult br)
        {
            // Nothing here adds errors, so br is always returned empty.
            br = new BusinessResult();

            return InfosDomaineInteropServiceProxy.Instance.ChargerInfosDomaine();
        }

        protected override CacheDescription<EntityKey, InfosDomaine> GetCacheDescription()
        {
            return InfosDomaineCacheDescription;
        }
    }
}
