// Stand-in for the maker's lookup module base (Lanlavik.Windows.Lookups.Internal.UILookupModuleBase.SelectedKeys): the
// keys of the items chosen in a lookup (those marked selected, else the current item).
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Windows.Lookups.Internal
{
    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView>
    {
        /// <summary>The keys of the chosen items: those marked selected, or the current item when none is.</summary>
        public IList<TKey> SelectedKeys
        {
            get
            {
                var choisis = Items == null ? new List<TView>() : Items.Where(v => v.IsSelected).ToList();
                if (choisis.Count == 0 && SelectedItem != null)
                {
                    choisis.Add(SelectedItem);
                }
                return choisis.Select(v => EntityToKey(v.Entity)).ToList();
            }
        }
    }
}
