// Stands in for the maker's grid (Lanlavik.Windows.Controls.ExtendedDataGrid.IsSelectedAllChanging): true while the grid
// selects or unselects all its rows, so that the handlers of the selection tell a select-all from a row picked by hand.
namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        public bool IsSelectedAllChanging { get; private set; }

        public new void SelectAll()
        {
            IsSelectedAllChanging = true;
            try { base.SelectAll(); }
            finally { IsSelectedAllChanging = false; }
        }

        public new void UnselectAll()
        {
            IsSelectedAllChanging = true;
            try { base.UnselectAll(); }
            finally { IsSelectedAllChanging = false; }
        }
    }
}
