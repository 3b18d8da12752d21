// Stands in for the maker's list view selection (Lanlavik.Windows.Data.ListView<TView>.SelectAll): every item of the list
// becomes selected (its SelectedItems, which the grids bound to the list follow).
namespace Lanlavik.Windows.Data
{
    public partial class ListView<TView>
    {
        public void SelectAll()
        {
            SelectedItems.Clear();
            foreach (var view in this)
            {
                SelectedItems.Add(view);
            }
        }
    }
}
