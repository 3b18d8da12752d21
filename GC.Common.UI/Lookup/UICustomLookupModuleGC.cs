using Lanlavik.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Lookup GC sur la liste d'un service cache client : le module donne le service (GetServiceCache) ;
    /// l'entité d'une clé est celle que ce service donne.
    /// </summary>
    public abstract partial class UICustomLookupModuleGC<TSelf, TEntity, TKey, TUIService> : UICustomLookupModule<TSelf, TEntity, TKey>
        where TEntity : class
        where TUIService : UIServiceListeCacheBase<TUIService, TKey, TEntity>, new()
    {
        private TUIService _uiServiceCache;

        /// <summary>Le service cache dont le lookup montre la liste.</summary>
        protected abstract TUIService GetServiceCache();

        /// <summary>Le service cache du module, demandé une fois.</summary>
        protected TUIService UIServiceCache
        {
            get { return _uiServiceCache ?? (_uiServiceCache = GetServiceCache()); }
        }

        protected override TEntity KeyToEntity(TKey key)
        {
            BusinessResult result;
            TEntity entity = UIServiceCache.DonnerElement(key, out result);
            CheckBusinessResult(result);
            return entity;
        }
    }
}
