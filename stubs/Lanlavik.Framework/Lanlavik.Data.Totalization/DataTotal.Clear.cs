// Stand-in for the maker's list totals (Lanlavik.Data.Totalization.DataTotal): forgetting the declared sums,
// and summing them over a given list.
using System.Collections;

namespace Lanlavik.Data.Totalization
{
    public partial class DataTotal
    {
        /// <summary>Forgets every declared sum and its total.</summary>
        public void Clear()
        {
            _chemins.Clear();
            _totaux.Clear();
        }

        /// <summary>Sums the declared paths over the given list, which the totals follow from then on.</summary>
        public void InitTotals(IEnumerable items)
        {
            _items = items;
            Compute();
        }
    }
}
