// Stands in for the maker's grid command (Lanlavik.Windows.Controls.ExtendedDataGrid.SelectedAllCommand): the command that
// selects every row of the grid, which the screens' "select all" buttons run.
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        private ICommand _selectedAllCommand;

        public ICommand SelectedAllCommand
        {
            get { return _selectedAllCommand ?? (_selectedAllCommand = new Lanlavik.Windows.Input.ViewCommand(p => SelectAll(), null)); }
        }
    }
}
