// Stands in for the WPF Toolkit's DataGridColumnEventArgs (Microsoft.Windows.Controls): the column an ExtendedDataGrid event
// (Sorted) is about. It carries WPF's own column event data, so a handler written for either one receives it.
namespace Microsoft.Windows.Controls
{
    public class DataGridColumnEventArgs : System.Windows.Controls.DataGridColumnEventArgs
    {
        public DataGridColumnEventArgs(System.Windows.Controls.DataGridColumn column) : base(column) { }
    }
}
