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
        public static readonly EntityValueProperty<FamArt, FamArtView, string> CodeProperty = new EntityValueProperty<FamArt, FamArtView, string>("Code");
        public static readonly EntityValueProperty<FamArt, FamArtView, string> LibelleProperty = new EntityValueProperty<FamArt, FamArtView, string>("Libelle");

        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }
    }
}
