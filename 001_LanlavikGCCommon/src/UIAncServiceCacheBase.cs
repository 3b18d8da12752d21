using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Base of the client cache services: an element is taken from the cache of the service's
    /// description, or loaded by ChargerElement and then kept there.
    /// </summary>
    public abstract class UIAncServiceCacheBase<TSelf, TTechnicalKey, TEntity> : BusinessDataProviderBase, MIBEVIOAncServiceCacheBase<TTechnicalKey, TEntity>
        where TSelf : UIAncServiceCacheBase<TSelf, TTechnicalKey, TEntity>, new()
        where TEntity : class
    {
        /// <summary>
        /// One service per process; its data lives in the cache of GetCacheDescription.
        /// </summary>
        public static BusinessDataProviderDescription<TSelf> DefaultDescription = new BusinessDataProviderDescription<TSelf>(ObjectScope.Process);

        protected abstract CacheDescription<TTechnicalKey, TEntity> GetCacheDescription();

        protected Cache<TTechnicalKey, TEntity> Cache
        {
            get { return InstanceFor(GetCacheDescription()); }
        }

        /// <summary>
        /// Loads one element; a service overrides this one or ChargerElement(TTechnicalKey).
        /// </summary>
        protected virtual TEntity ChargerElement(TTechnicalKey key, out BusinessResult br)
        {
            var result = ChargerElement(key);
            br = new BusinessResult();
            br.Merge(result);
            return result.Value;
        }

        protected virtual BusinessResult<TEntity> ChargerElement(TTechnicalKey key)
        {
            throw new NotImplementedException(GetType().Name + " loads no single element.");
        }

        /// <summary>
        /// A cached element is returned with an empty result; otherwise it is loaded, and kept only
        /// when the load succeeded and found it.
        /// </summary>
        public TEntity DonnerElement(TTechnicalKey key, out BusinessResult br)
        {
            TEntity entity;
            if (Cache.TryGetByTechnicalKey(key, out entity))
            {
                br = new BusinessResult();
                return entity;
            }

            entity = ChargerElement(key, out br);
            if (br.IsSuccess && entity != null)
            {
                Cache.Add(entity);
            }
            return br.IsSuccess ? entity : null;
        }

        public BusinessResult<TEntity> DonnerElement(TTechnicalKey key)
        {
            BusinessResult br;
            var r = new BusinessResult<TEntity> { Value = DonnerElement(key, out br) };
            r.Merge(br);
            return r;
        }

        public Type TypeEntite()
        {
            return typeof(TEntity);
        }
    }

    public abstract partial class UIServiceListeCacheBase<TSelf, TTechnicalKey, TEntity>
    {
        /// <summary>
        /// Loads the whole list; a service overrides this one or ChargerListe(out BusinessResult).
        /// </summary>
        protected virtual BusinessResult<IEnumerable<TEntity>> ChargerListe()
        {
            throw new NotImplementedException(GetType().Name + " loads no list.");
        }
    }

    public abstract partial class UIServiceEntityCacheBase<TSelf, TTechnicalKey, TEntity>
    {
        /// <summary>
        /// Loads the entity; a service overrides this one or ChargerElement(out BusinessResult).
        /// </summary>
        protected virtual BusinessResult<TEntity> ChargerElement()
        {
            throw new NotImplementedException(GetType().Name + " loads no element.");
        }
    }
}
