using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Liste de navigation des vins bloqués de l'écran de saisie d'un vin bloqué : son DataContext est la liste de
    /// navigation du module (VinBloqueListeNavigationModule) ; la liste montre ses éléments par numéro de pièce et
    /// sélectionne l'élément courant. Aucun fichier ne montre son XAML : elle est écrite dans sa forme la plus simple.
    /// </summary>
    public class VinBloqueListeControl : UserControl
    {
        public VinBloqueListeControl()
        {
            var liste = new ListBox { DisplayMemberPath = "NrPiece" };
            liste.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentItems"));
            liste.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
            Content = liste;
        }
    }
}
