using System.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Onglet des paramètres par défaut des articles de l'écran des familles de vins et alcools (SaisieFamVinAlcForm). Aucun fichier ne montre son XAML ni les
    /// champs qu'il place, et aucun code ne le nomme : il est écrit dans sa forme la plus simple, un contrôle vide.
    /// </summary>
    public class FamArtParamDefautControl : UserControl
    {
    }
}
