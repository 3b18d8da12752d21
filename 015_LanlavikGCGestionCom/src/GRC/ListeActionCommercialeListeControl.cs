using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Liste de navigation des actions commerciales de l'écran de saisie d'une action commerciale : son DataContext est
    /// la liste de navigation du module (ActionCommercialeListeNavigationModule) ; la liste montre ses éléments par code
    /// et sélectionne l'élément courant. Aucun fichier ne montre son XAML : elle est écrite dans sa forme la plus simple.
    /// </summary>
    public class ListeActionCommercialeListeControl : UserControl
    {
        public ListeActionCommercialeListeControl()
        {
            var liste = new ListBox { DisplayMemberPath = "Code" };
            liste.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentItems"));
            liste.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
            Content = liste;
        }
    }
}
