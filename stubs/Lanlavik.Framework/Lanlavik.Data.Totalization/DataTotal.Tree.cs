// Stand-in for the maker's list totals by group (Lanlavik.Data.Totalization.DataTotal.InitTree / GetTotal(name, group)): the
// items are grouped by the value of a property path, and a declared sum is read for the items of one group.
using System;

namespace Lanlavik.Data.Totalization
{
    public partial class DataTotal
    {
        /// <summary>The property path whose value groups the items (null: no groups).</summary>
        public string GroupPath { get; private set; }

        /// <summary>Groups the items by the value of this property path.</summary>
        public void InitTree(string groupPath)
        {
            GroupPath = groupPath;
        }

        /// <summary>The declared sum over the items of one group (null when none of them has a value).</summary>
        public decimal? GetTotal(string name, object group)
        {
            string chemin;
            if (GroupPath == null || !_chemins.TryGetValue(name, out chemin))
            {
                return null;
            }
            decimal? total = null;
            foreach (var item in _items)
            {
                if (!Equals(Lire(item, GroupPath), group)) continue;
                var valeur = Lire(item, chemin);
                if (valeur != null) total = (total ?? 0m) + Convert.ToDecimal(valeur);
            }
            return total;
        }
    }
}
