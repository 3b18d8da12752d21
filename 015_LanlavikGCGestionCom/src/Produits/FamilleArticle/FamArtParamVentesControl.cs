using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Onglet « Lisibilité et productivité » de l'écran des familles d'articles (SaisieFamArtForm). Aucun fichier ne montre son XAML ni les
    /// champs qu'il place, et aucun code ne le nomme : il est écrit dans sa forme la plus simple, un contrôle vide.
    /// </summary>
    public class FamArtParamVentesControl : UserControl
    {
    }
}
