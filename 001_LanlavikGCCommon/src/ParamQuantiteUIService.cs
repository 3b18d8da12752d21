using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Interop;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Paramètres des quantités du dossier, lus une fois auprès du monde natif comme les infos domaine.
    /// </summary>
    public class ParamQuantiteUIService : UIServiceEntityCacheBase<ParamQuantiteUIService, EntityKey, ParamQuantite>
    {
        private static readonly CacheDescription<EntityKey, ParamQuantite> ParamQuantiteCacheDescription = new CacheDescription<EntityKey, ParamQuantite>(ObjectScope.SingleInstance);

        protected override ParamQuantite ChargerElement(out BusinessResult br)
        {
            br = new BusinessResult();
            return InfosDomaineInteropServiceProxy.Instance.ChargerParamQuantite();
        }

        protected override CacheDescription<EntityKey, ParamQuantite> GetCacheDescription()
        {
            return ParamQuantiteCacheDescription;
        }
    }
}
