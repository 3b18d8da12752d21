using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt
{
    /// <summary>
    /// View of a product family (FamArt): the family entry screen's item and the families listed by the shipping
    /// settings; the wine and alcohol family view (FamVinAlcView) adds its own fields to it.
    /// </summary>
    public class FamArtView : EntityViewBase<FamArt>
    {
        public static readonly EntityInstanceProperty<FamArt, FamArtView> FamArtViewInstance = new EntityInstanceProperty<FamArt, FamArtView>();
    }
}
