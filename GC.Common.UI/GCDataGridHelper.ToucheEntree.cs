// Missing from the first commit, written from its callers (the lookup screens of products, representatives, carriers,
// collaborators, customs offices): Enter in a lookup's grid chooses the grid's selected row's item, as a double-click on
// that row does.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Lanlavik.GC.Common
{
    public static partial class GCDataGridHelper
    {
        /// <summary>
        /// Enter chooses the grid's selected item (nothing when no row is selected): it becomes the chosen item of the
        /// lookup module that is the screen's DataContext, and the window holding the screen closes as validated.
        /// </summary>
        public static void GererSelectionLigneCouranteParToucheEntree(KeyEventArgs e, DataGrid grille, FrameworkElement ecranLookup)
        {
            if (e == null || grille == null || ecranLookup == null || e.Key != Key.Return) return;
            object element = grille.SelectedItem;
            if (element == null || element == CollectionView.NewItemPlaceholder) return;

            ChoisirDansModule(ecranLookup.DataContext, element);
            e.Handled = true;
            Valider(ecranLookup);
        }
    }
}
