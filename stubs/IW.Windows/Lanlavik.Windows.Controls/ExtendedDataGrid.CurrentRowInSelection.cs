// Stands in for the maker's grid setting CurrentRowInSelection (ExtendedDataGrid): whether the current item of the grid's
// items (the current row) is put in the grid's selection. True by default; false: the grid's selection no longer follows
// the current item, so a selection of several rows made by code is not replaced by the current row.
using System.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        private bool _currentRowInSelection = true;

        public bool CurrentRowInSelection
        {
            get { return _currentRowInSelection; }
            set
            {
                _currentRowInSelection = value;
                if (value) ClearValue(IsSynchronizedWithCurrentItemProperty);
                else IsSynchronizedWithCurrentItem = false;
            }
        }
    }
}
