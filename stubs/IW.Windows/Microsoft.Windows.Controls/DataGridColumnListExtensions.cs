// Stands in for what the WPF Toolkit's grid gave screens written for it: its Columns held the toolkit's columns, so a
// List of toolkit columns took a grid's columns (AddRange) and a toolkit column went back to Columns.Remove. The grid
// stand-in (ExtendedDataGrid) is WPF's grid, whose Columns hold WPF's columns; the maker's columns in it implement the
// toolkit's column (DataGridColumn here), so these two methods make the same moves: each WPF column is added as the
// toolkit column it is, and a toolkit column is removed as the WPF column it is.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Windows.Controls
{
    public static class DataGridColumnListExtensions
    {
        /// <summary>Adds the grid's columns, in the order given, to a list of toolkit columns.</summary>
        public static void AddRange(this List<DataGridColumn> liste, IEnumerable<System.Windows.Controls.DataGridColumn> colonnes)
        {
            foreach (System.Windows.Controls.DataGridColumn colonne in colonnes)
            {
                liste.Add((DataGridColumn)colonne);
            }
        }

        /// <summary>Removes a toolkit column from a grid's columns; false when it is not one of them.</summary>
        public static bool Remove(this ObservableCollection<System.Windows.Controls.DataGridColumn> colonnes, DataGridColumn colonne)
        {
            return colonnes.Remove(colonne as System.Windows.Controls.DataGridColumn);
        }
    }
}
