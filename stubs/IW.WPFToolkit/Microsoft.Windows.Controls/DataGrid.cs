// Stands in for the WPF Toolkit's DataGrid (Microsoft.Windows.Controls), as screens written for the toolkit's grid read
// their grid through it. The grid stand-in (ExtendedDataGrid) is WPF's own grid: this grid is the WPF grid it is taken
// from, and its columns are that grid's columns, each read as the toolkit's column that it implements.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Windows.Controls
{
    public class DataGrid
    {
        private readonly System.Windows.Controls.DataGrid _grille;

        private DataGrid(System.Windows.Controls.DataGrid grille)
        {
            _grille = grille;
        }

        /// <summary>The WPF grid read as the toolkit's grid (null stays null).</summary>
        public static explicit operator DataGrid(System.Windows.Controls.DataGrid grille)
        {
            return grille == null ? null : new DataGrid(grille);
        }

        /// <summary>The grid's columns, in their order in the grid.</summary>
        public IList<DataGridColumn> Columns
        {
            get { return _grille.Columns.Select(c => (DataGridColumn)c).ToList(); }
        }
    }
}
