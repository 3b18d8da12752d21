// Stands in for the WPF Toolkit's DataGridAutoGeneratingColumnEventArgs (Microsoft.Windows.Controls): the column that a
// grid (ExtendedDataGrid) is generating, which the handler may change or cancel. It carries WPF's own event data, so
// the column it gives is the grid's column itself.
using System;

namespace Microsoft.Windows.Controls
{
    public class DataGridAutoGeneratingColumnEventArgs : System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs
    {
        public DataGridAutoGeneratingColumnEventArgs(string propertyName, Type propertyType, System.Windows.Controls.DataGridColumn column)
            : base(propertyName, propertyType, column) { }
    }
}
