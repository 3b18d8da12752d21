// Stand-in for the maker's framework (Lanlavik.Data): a client-side provider whose entities are all loaded at once on first
// request (LoadEntities) and then served from its cache (the description GetCacheDescription gives) until the cache is emptied.
using System.Collections.Generic;
using Lanlavik.ComponentModel;

namespace Lanlavik.Data
{
    public abstract partial class FullCachedBusinessDataProviderBase<TSelf, TTechnicalKey, TEntity> : BusinessDataProviderBase
        where TSelf : FullCachedBusinessDataProviderBase<TSelf, TTechnicalKey, TEntity>, new()
        where TEntity : class
    {
        private static readonly BusinessDataProviderDescription<TSelf> _description = new BusinessDataProviderDescription<TSelf>(ObjectScope.Application);

        public static BusinessDataProviderDescription<TSelf> Description
        {
            get { return _description; }
        }

        protected abstract CacheDescription<TTechnicalKey, TEntity> GetCacheDescription();

        protected abstract BusinessResult<IEnumerable<TEntity>> LoadEntities();

        protected Cache<TTechnicalKey, TEntity> Cache
        {
            get { return ObjectContext.Resolve(GetCacheDescription()); }
        }

        /// <summary>All the entities: loaded once (a failed load leaves the cache empty and gives its errors), then from the cache.</summary>
        public BusinessResult<IEnumerable<TEntity>> GetEntities()
        {
            var cache = Cache;
            if (cache.State == CacheState.DataLoaded)
            {
                return new BusinessResult<IEnumerable<TEntity>> { Value = cache.Values };
            }
            BusinessResult<IEnumerable<TEntity>> result = LoadEntities();
            if (result.IsSuccess && result.Value != null)
            {
                cache.Clear();
                cache.Add(result.Value);
                cache.State = CacheState.DataLoaded;
                result.Value = cache.Values;
            }
            return result;
        }

        /// <summary>The entity of a key, from the entities (loaded first if need be); null when none has that key.</summary>
        public BusinessResult<TEntity> KeyToEntity(TTechnicalKey key)
        {
            BusinessResult<IEnumerable<TEntity>> entities = GetEntities();
            var result = new BusinessResult<TEntity>();
            result.Merge(entities);
            if (entities.IsSuccess)
            {
                TEntity entity;
                Cache.TryGetByTechnicalKey(key, out entity);
                result.Value = entity;
            }
            return result;
        }
    }
}
