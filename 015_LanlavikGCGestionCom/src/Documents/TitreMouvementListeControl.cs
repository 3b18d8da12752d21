using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Liste de navigation des titres de mouvement de l'écran de saisie des titres de mouvement : son DataContext est la
    /// liste de navigation du module (Module.Manager.ListeNavigation) ; la liste montre les numéros de ses documents et
    /// sélectionne l'élément courant. Aucun fichier ne montre son XAML : elle est écrite dans sa forme la plus simple.
    /// </summary>
    public class TitreMouvementListeControl : UserControl
    {
        public TitreMouvementListeControl()
        {
            var liste = new ListBox { DisplayMemberPath = "Entity.NrDocument" };
            liste.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentItems"));
            liste.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
            Content = liste;
        }
    }
}
