// Stands in for the maker's framework (Lanlavik.Windows.Data.ListView): the view at a position of a list as its grid shows
// it (after the grid's sort), which GetItemView gives.
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        /// <summary>The view at <paramref name="index"/> in the order the list is shown (its default collection view's sort).</summary>
        public TView GetItemView(int index)
        {
            var vue = CollectionViewSource.GetDefaultView(this) as CollectionView;
            return vue == null ? this[index] : (TView)vue.GetItemAt(index);
        }
    }
}
