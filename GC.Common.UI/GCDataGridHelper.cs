// Missing from the first commit, written from its callers (the lookup screens of commercial actions, customers,
// suppliers, customs offices): a double-click on a row of a lookup's grid chooses that row's item as the lookup
// module's chosen item and closes the lookup's window with that choice.
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanlavik.GC.Common
{
    /// <summary>Row choice in the grids of lookup screens.</summary>
    public static partial class GCDataGridHelper
    {
        /// <summary>
        /// A double-click on a row (not on a header or a scroll bar) chooses the row's item: it becomes the grid's
        /// selected item and the chosen item of the lookup module that is the screen's DataContext, and the window
        /// holding the screen closes as validated.
        /// </summary>
        public static void GererSelectionLigneCouranteParDoubleClic(MouseButtonEventArgs e, DataGrid grille, FrameworkElement ecranLookup)
        {
            if (e == null || grille == null || ecranLookup == null) return;
            DataGridRow ligne = LigneSous(e.OriginalSource as DependencyObject);
            if (ligne == null || ligne.Item == null || ligne.Item == CollectionView.NewItemPlaceholder) return;

            grille.SelectedItem = ligne.Item;
            ChoisirDansModule(ecranLookup.DataContext, ligne.Item);
            e.Handled = true;
            Valider(ecranLookup);
        }

        private static DataGridRow LigneSous(DependencyObject element)
        {
            while (element != null && !(element is DataGridRow))
                element = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            return element as DataGridRow;
        }

        /// <summary>The lookup module's chosen item (its SelectedItem) becomes the row's item when it can hold it.</summary>
        private static void ChoisirDansModule(object module, object element)
        {
            if (module == null) return;
            PropertyInfo propriete = module.GetType().GetProperty("SelectedItem", BindingFlags.Public | BindingFlags.Instance);
            if (propriete != null && propriete.CanWrite && propriete.PropertyType.IsInstanceOfType(element))
                propriete.SetValue(module, element, null);
        }

        private static void Valider(FrameworkElement ecranLookup)
        {
            Window fenetre = Window.GetWindow(ecranLookup);
            if (fenetre == null) return;
            try
            {
                // A window shown as a dialog closes with its result set.
                fenetre.DialogResult = true;
            }
            catch (System.InvalidOperationException)
            {
                // A window not shown as a dialog has no result: it closes.
                fenetre.Close();
            }
        }
    }
}
