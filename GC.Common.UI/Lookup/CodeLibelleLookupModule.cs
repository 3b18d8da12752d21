using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.Common.Lookup
{
    /// <summary>
    /// Lookup over a code-label table that a cached UI service holds: the items are the service's list,
    /// a key gives the service's element; the entry screen of the table is opened through the form proxy
    /// that the module names.
    /// </summary>
    public abstract partial class CodeLibelleLookupModule<TSelf, TEntity, TKey, TUIService> : UICustomLookupModule<TSelf, TEntity, TKey>
        where TEntity : class
        where TUIService : UIServiceListeCacheBase<TUIService, TKey, TEntity>, new()
    {
        /// <summary>The UI service that holds the table.</summary>
        protected abstract TUIService GetUIService { get; }

        /// <summary>The type of the proxy of the table's entry screen.</summary>
        protected abstract Type GetUIFormProxyType();

        protected override IEnumerable<TEntity> LoadEntities()
        {
            BusinessResult br;
            var liste = GetUIService.DonnerListe(out br);
            br.ShowViolations();
            return liste;
        }

        protected override TEntity KeyToEntity(TKey key)
        {
            BusinessResult br;
            var element = GetUIService.DonnerElement(key, out br);
            br.ShowViolations();
            return element;
        }
    }
}
