/*
 * Base for client services whose cache holds a single entity. DonnerElement serves the cached
 * value. When the cache is empty, it loads the entity through ChargerElement, stores it and sets
 * State to DataLoaded. InvaliderElement empties the cache and AjouterElementAuCache replaces its
 * content. AjouterRequeteCache queues this service with a data provider for batch loading, but
 * only while State is NoData.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe de base pour les services clients de consultation d'une entité de type cache.
    /// </summary>
    /// <typeparam name="TSelf">Type du service.</typeparam>
    /// <typeparam name="TTechnicalKey">Type de la clé technique.</typeparam>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    public abstract partial class UIServiceEntityCacheBase<TSelf, TTechnicalKey, TEntity> : BusinessDataProviderBase, MIBEVIOServiceEntityCacheBase, MIBEVIOAncServiceCacheBase
        where TSelf : UIServiceEntityCacheBase<TSelf, TTechnicalKey, TEntity>, new()
        where TEntity : class
    {
        #region Variables générales
        /// <summary>
        /// Description du cache
        /// </summary>
        /// <returns>CacheDescription</returns>
        protected abstract CacheDescription<TTechnicalKey, TEntity> GetCacheDescription();

        /// <summary>
        /// Cache de l'entité.
        /// </summary>
        /// <remarks>
        /// Possède 0 ou 1 entité, sauf en cas d'erreur de chargement.
        /// </remarks>
        protected Cache<TTechnicalKey, TEntity> Cache
        {
            get
            {
                // The cache is looked up on each read from the description supplied by the
                // subclass; no instance is held in a field.
                return InstanceFor<Cache<TTechnicalKey, TEntity>>(GetCacheDescription());
            }
        }
        #endregion

        #region Méthodes fonctionnelles

        /// <summary>
        /// Donner l'entité.
        /// </summary>
        /// <returns>L'entité.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TEntity DonnerElement(out BusinessResult br)
        {
            // Whether to load depends on the cache content, not on State. If the loaded entity is
            // null, the cache stays empty and the next call loads again.
            if ((Cache.Values == null) || !Cache.Values.Any())
            {
                var entity = ChargerElement(out br);

                if (!br.IsSuccess)
                {
                    // On failure the entity is dropped, the cache is left untouched, and br
                    // carries the violations.
                    entity = default(TEntity);
                }
                else
                {
                    if (entity != null)
                    {
                        Cache.Add(entity);
                        Cache.State = CacheState.DataLoaded;
                    }
                }

                return entity;
            }

            // On a cache hit the result is a new, empty BusinessResult, and only the first cached
            // value is returned.
            br = new BusinessResult();
            return Cache.Values.ElementAt(0);
        }

        /// <summary>
        /// Donner l'entité.
        /// </summary>
        /// <returns>L'entité.</returns>
        public BusinessResult<TEntity> DonnerElement()
        {
            BusinessResult br;
            // Wraps the out-parameter overload: the entity becomes Value and br's outcome is
            // merged in.
            var r = new BusinessResult<TEntity> { Value = DonnerElement(out br) };
            r.Merge(br);
            return r;
        }

        /// <summary>
        /// Charger l'entité.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual TEntity ChargerElement(out BusinessResult br)
        {
            // Adapts the result-returning ChargerElement() to the out-parameter form. Value is
            // returned even when the load failed, and DonnerElement then discards it.
            var result = ChargerElement();
            br = new BusinessResult() ;
            br.Merge(result);
            return result.Value ;
        }

        /// <summary>
        /// Invalider l'entité.
        /// </summary>
        public virtual void InvaliderElement()
        {
            Cache.Clear();
            // Resetting State to NoData lets AjouterRequeteCache queue this service again.
            Cache.State = CacheState.NoData;
        }

        public bool AjouterElementAuCache(Object element)
        {
            // The as-cast yields null for other types, so the method returns false for null or
            // mismatched input. A match replaces the cache content rather than appending to it.
            var uneEntite = element as TEntity;

            if (element != null && uneEntite != null)
            {
                Cache.Clear();
                Cache.Add(uneEntite);
                Cache.State = CacheState.DataLoaded;

                return true;
            }

            return false;
        }

        public void AjouterRequeteCache(IDataProviderGC dataProvider)
        {
            // Once State is DataLoaded, the element is no longer requested.
            if (Cache.State == CacheState.NoData)
            {
                dataProvider.AjouterRequeteCacheACharger(this);
            }
        }

        public Type TypeEntite()
        {
            return typeof (TEntity);
        }

        #endregion

        #region Description

        /// <summary>
        /// Hides the base DefaultDescription with one typed to TSelf and scoped Global.
        /// </summary>
        public new static BusinessDataProviderDescription<TSelf> DefaultDescription = new BusinessDataProviderDescription<TSelf>(ObjectScope.Global);

        #endregion
    }
}
