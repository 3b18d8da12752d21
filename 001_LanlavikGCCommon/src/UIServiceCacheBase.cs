/*
 * Adds invalidation and bulk-insert helpers on top of the Cache inherited from
 * UIAncServiceCacheBase. DonnerRequeteCacheACharger and AjouterRequeteCacheAuCache work as a pair.
 * The first prunes the requests whose key is already cached. The second adds the entities carried
 * by the requests that remain.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.Common
{
    public abstract class UIServiceCacheBase<TSelf, TTechnicalKey, TEntity>
        : UIAncServiceCacheBase<TSelf, TTechnicalKey, TEntity>, MIBEVIOServiceCacheBase<TTechnicalKey, TEntity>
        where TSelf : UIAncServiceCacheBase<TSelf, TTechnicalKey, TEntity>, new()
        where TEntity : class
    {
        #region Constructeur

        public UIServiceCacheBase()
        {
        }

        #endregion

        #region Cache

        /// <summary>
        /// Removes by technical key; the next overload removes by entity, and InvaliderCache
        /// empties everything.
        /// </summary>
        public void InvaliderElement(TTechnicalKey key)
        {
            Cache.RemoveByTechnicalKey(key);
        }

        public void InvaliderElement(TEntity entite)
        {
            Cache.Remove(entite);
        }

        public void InvaliderCache()
        {
            Cache.Clear();
        }

        /// <summary>
        /// Mutates the caller's list in place and returns whether any request is still to load.
        /// Example: keys {1,2,3} with 2 cached leave {1,3} and return true. An empty list returns
        /// false. The removals happen in a second loop because removing inside the first foreach
        /// would break its enumeration.
        /// </summary>
        public bool DonnerRequeteCacheACharger<TRequeteCache>(List<TRequeteCache> listeRequeteCache)
            where TRequeteCache : RequeteCacheBase<TTechnicalKey, TEntity>
        {
            var listeRequeteCacheDejaCharge = new List<TRequeteCache>();

            foreach (var requeteCache in listeRequeteCache)
            {
                if (Cache.ContainsByTechnicalKey(requeteCache.CleTechnique))
                {
                    listeRequeteCacheDejaCharge.Add(requeteCache);
                }
            }

            foreach (var requeteCache in listeRequeteCacheDejaCharge)
            {
                listeRequeteCache.Remove(requeteCache);
            }

            return listeRequeteCache.Count > 0;
        }

        public void AjouterRequeteCacheAuCache<TRequeteCache>(List<TRequeteCache> listeRequeteCache)
            where TRequeteCache : RequeteCacheBase<TTechnicalKey, TEntity>
        {
            // Requests whose Entite is null are skipped. The query is deferred until it is
            // enumerated.
            var listeEntites = listeRequeteCache.Where(requeteCache => requeteCache.Entite != null)
                                                .Select(requeteCache => requeteCache.Entite);

            Cache.Add(listeEntites);
        }

        public void AjouterElement(TEntity entite)
        {
            Cache.Add(entite);
        }

        public void AjouterElements(IEnumerable<TEntity> entites)
        {
            Cache.Add(entites);
        }

        #endregion
    }
}
