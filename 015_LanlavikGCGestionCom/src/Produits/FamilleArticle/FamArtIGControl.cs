using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Onglet des informations générales de l'écran des familles d'articles (SaisieFamArtForm) : le code et le libellé
    /// de la famille courante (le CurrentItem du module, DataContext de l'écran). Aucun fichier ne montre son XAML : il est écrit dans
    /// sa forme la plus simple, avec les seuls champs que la vue de la famille porte.
    /// </summary>
    public class FamArtIGControl : UserControl
    {
        public FamArtIGControl()
        {
            var panneau = new StackPanel();
            panneau.Children.Add(Champ("CurrentItem.Code"));
            panneau.Children.Add(Champ("CurrentItem.Libelle"));
            Content = panneau;
        }

        private static TextBox Champ(string chemin)
        {
            var champ = new TextBox();
            champ.SetBinding(TextBox.TextProperty, new Binding(chemin) { Mode = BindingMode.TwoWay });
            return champ;
        }
    }
}
