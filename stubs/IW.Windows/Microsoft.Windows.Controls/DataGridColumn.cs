// Stands in for the WPF Toolkit's DataGridColumn (Microsoft.Windows.Controls), the column type that screens written
// for the toolkit's grid read from its Columns and test against the maker's columns (ExtendedDataGridTemplateColumn,
// ExtendedDataGridTextColumn). The grid stand-in (ExtendedDataGrid) is WPF's own grid holding the maker's columns,
// which derive from WPF's columns: the toolkit's column is the face that each of the maker's columns shows (each
// implements it with the WPF column's own members), so a column read as the toolkit's column is the grid's column
// itself and converts back to the maker's column. It lives beside those columns (the toolkit stand-in references
// this assembly), in the toolkit's namespace.
using System.Windows;

namespace Microsoft.Windows.Controls
{
    public interface DataGridColumn
    {
        string SortMemberPath { get; set; }
        object Header { get; set; }
        double ActualWidth { get; }
        int DisplayIndex { get; set; }
        Visibility Visibility { get; set; }
    }
}
