using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Liste de navigation des familles des écrans de saisie des familles (SaisieFamVinAlcForm, SaisieFamArtForm) : son
    /// DataContext est la liste de navigation du module (FamVinAlcNavigationModule) ; la liste montre les familles par
    /// libellé et sélectionne l'élément courant. Aucun fichier ne montre son XAML : elle est écrite dans sa forme la plus simple.
    /// </summary>
    public class FamVinAlcListeControl : UserControl
    {
        public FamVinAlcListeControl()
        {
            var liste = new ListBox { DisplayMemberPath = "Libelle" };
            liste.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("CurrentItems"));
            liste.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding("CurrentItem") { Mode = BindingMode.TwoWay });
            Content = liste;
        }
    }
}
