// Stands in for the maker's grid event (Lanlavik.Windows.Controls.ExtendedDataGrid.ColumnReordered), raised with the WPF
// Toolkit's column event data (Microsoft.Windows.Controls.DataGridColumnEventArgs) once the user has moved a column.
using System;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        public new event EventHandler<Microsoft.Windows.Controls.DataGridColumnEventArgs> ColumnReordered;

        protected override void OnColumnReordered(System.Windows.Controls.DataGridColumnEventArgs e)
        {
            base.OnColumnReordered(e);
            var handler = ColumnReordered;
            if (handler != null) handler(this, new Microsoft.Windows.Controls.DataGridColumnEventArgs(e.Column));
        }
    }
}
