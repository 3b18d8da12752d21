// Stand-in for the maker's extended data grid (ExtendedDataGrid.ColumnGroups): the header groups that XAML places over
// the grid's columns, kept in the order given.
using System.Collections.ObjectModel;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        private readonly ObservableCollection<ExtendedDataGridColumnGroup> _columnGroups = new ObservableCollection<ExtendedDataGridColumnGroup>();

        /// <summary>The column header groups of the grid.</summary>
        public ObservableCollection<ExtendedDataGridColumnGroup> ColumnGroups
        {
            get { return _columnGroups; }
        }
    }
}
