// Stand-in for the maker's extended data grid (ExtendedDataGrid.ExpandAllGroups): opens every group expander the grid
// shows (its items grouped by their group descriptions).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        /// <summary>Expands every group of the grid.</summary>
        public void ExpandAllGroups()
        {
            UpdateLayout();
            OuvrirExpanders(this);
        }

        private static void OuvrirExpanders(DependencyObject parent)
        {
            int n = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < n; i++)
            {
                var enfant = VisualTreeHelper.GetChild(parent, i);
                var expander = enfant as Expander;
                if (expander != null)
                {
                    expander.IsExpanded = true;
                }
                OuvrirExpanders(enfant);
            }
        }
    }
}
