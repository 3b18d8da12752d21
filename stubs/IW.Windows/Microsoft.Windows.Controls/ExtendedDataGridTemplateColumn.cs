// Stands in for the maker's template column as the screens written for the WPF Toolkit's grid name it, in the toolkit's
// namespace (Microsoft.Windows.Controls): those screens open that namespace, not Lanlavik.Windows.Controls, and test
// the grid's columns against it; files that open both name the maker's one in full. The column the XAML places is the
// maker's (Lanlavik.Windows.Controls.ExtendedDataGridTemplateColumn), which derives from this one, so the test holds
// for it. A WPF template column, read as the toolkit's column.
namespace Microsoft.Windows.Controls
{
    public class ExtendedDataGridTemplateColumn : System.Windows.Controls.DataGridTemplateColumn, DataGridColumn { }
}
