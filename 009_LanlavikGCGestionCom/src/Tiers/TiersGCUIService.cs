using System.Collections.Generic;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe de base des services de tiers GC pouvant être filtrés
    /// </summary>
    public abstract class TiersGCUIService<TSelf, TKey, TEntity, TParams> : UIServiceListeCacheBase<TSelf, TKey, TEntity>
        where TSelf : TiersGCUIService<TSelf, TKey, TEntity, TParams>, new()
        where TEntity : class, ITiersGC
        where TParams : class, ITiersGCLookupFilter
    {
        /// <summary>
        /// A single static description is shared per closed generic type, with folder scope,
        /// so each combination of type arguments gets its own cache for each folder.
        /// </summary>
        private static CacheDescription<TKey, TEntity> _tiersGCCacheDescription = new CacheDescription<TKey, TEntity>(ObjectScope.Dossier);

        /// <summary>
        /// Each derived service applies its own filter parameters and reports errors through br.
        /// </summary>
        public abstract IEnumerable<TEntity> DonnerListeFiltree(TParams filtre, out BusinessResult br);

        protected override CacheDescription<TKey, TEntity> GetCacheDescription()
        {
            return _tiersGCCacheDescription;
        }
    }
}
