// GC's own lookup base (GC.Common.UI), missing from the first commit, written from its callers (part 005's INAO appellation
// lookup): the GC lookup over a client cache service, in the form that names the lookup's view and its filter entity and
// view; the entity of a key is the one the module's service gives.
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common
{
    public abstract partial class UICustomLookupModuleGC<TSelf, TEntity, TView, TKey, TParams, TParamsView, TUIService>
        : UICustomLookupModule<TSelf, TEntity, TView, TKey, TParams, TParamsView>
        where TEntity : class
        where TView : EntityViewBase<TEntity>
        where TParams : class, new()
        where TParamsView : EntityViewBase<TParams>
        where TUIService : UIAncServiceCacheBase<TUIService, TKey, TEntity>, new()
    {
        private TUIService _uiServiceCache;

        /// <summary>Le service cache dont le lookup montre les éléments.</summary>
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
