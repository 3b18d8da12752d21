using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Liste de navigation des entêtes de mouvements d'un écran de saisie de stock : son DataContext est la liste de
    /// navigation du module (Module.Manager.ListeNavigation) ; la liste montre ses éléments et sélectionne l'élément courant.
    /// Aucun fichier ne montre son XAML : elle est écrite dans sa forme la plus simple.
    /// </summary>
    public class EnteteMvtListeControl : UserControl
    {
        public EnteteMvtListeControl()
        {
            var liste = new ListBox { DisplayMemberPath = "Libelle" };
            liste.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentItems"));
            liste.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
            Content = liste;
        }
    }
}
