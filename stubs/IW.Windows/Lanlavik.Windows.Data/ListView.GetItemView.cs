// Stands in for the maker's list view (Lanlavik.Windows.Data.ListView<TView>.GetItemView): the item shown at a position,
// in the order and with the filter that the list's bound controls show (its default collection view).
using System;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>The item shown at this position (0 for the first), as sorted and filtered.</summary>
        public TView GetItemView(int index)
        {
            int n = 0;
            foreach (var item in CollectionViewSource.GetDefaultView(this))
            {
                if (n == index)
                {
                    return (TView)item;
                }
                n++;
            }
            throw new ArgumentOutOfRangeException("index");
        }
    }
}
