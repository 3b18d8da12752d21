// Stands in for the maker's grid layout (Lanlavik.Windows.Controls.ExtendedDataGrid.SetFormatStateBehavior): a saved grid
// layout put on the grid, each column found by its name (its sort member or its header) shown or hidden, placed and sized.
using System.Linq;
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        public void SetFormatStateBehavior(FormatStateElementBase formatState)
        {
            var etatGrille = formatState as ExtendedDataGridFormatState;
            if (etatGrille == null)
            {
                return;
            }
            foreach (var etat in etatGrille.ColumnFormatStates.Where(c => c != null).OrderBy(c => c.Order))
            {
                var colonne = Columns.FirstOrDefault(c => c.SortMemberPath == etat.Name || (c.Header != null && c.Header.ToString() == etat.Name));
                if (colonne == null)
                {
                    continue;
                }
                colonne.Visibility = etat.IsVisible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                if (etat.Order >= 0 && etat.Order < Columns.Count)
                {
                    colonne.DisplayIndex = etat.Order;
                }
                if (etat.Width > 0)
                {
                    colonne.Width = new System.Windows.Controls.DataGridLength(etat.Width);
                }
            }
        }
    }
}
