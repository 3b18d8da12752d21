using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle.SaisieFamArt
{
    /// <summary>
    /// View of a wine and alcohol family as the family entry screen (SaisieFamVinAlcModule) shows it: the family
    /// (FamVinAlcView, with its VinAlc record) and its duty and tax rows (DroitsTaxesDouaneVisuelView).
    /// </summary>
    public class FamVinAlcVisuelView : EntityViewBase<FamVinAlcVisuel>
    {
        public static readonly EntityInstanceProperty<FamVinAlcVisuel, FamVinAlcVisuelView> FamVinAlcVisuelViewInstance = new EntityInstanceProperty<FamVinAlcVisuel, FamVinAlcVisuelView>();
        public static readonly EntityReferenceProperty<FamVinAlcVisuel, FamVinAlcVisuelView, FamArt, FamVinAlcView> FamilleArticleProperty = new EntityReferenceProperty<FamVinAlcVisuel, FamVinAlcVisuelView, FamArt, FamVinAlcView>("FamilleArticle");
        public static readonly EntityListProperty<FamVinAlcVisuel, FamVinAlcVisuelView, DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView> DroitsTaxesVisuelsProperty = new EntityListProperty<FamVinAlcVisuel, FamVinAlcVisuelView, DroitsTaxesDouaneVisuel, DroitsTaxesDouaneVisuelView>("DroitsTaxesVisuels");

        public FamVinAlcView FamilleArticle
        {
            get { return GetValue(FamilleArticleProperty); }
        }

        public ListView<DroitsTaxesDouaneVisuelView> DroitsTaxesVisuels
        {
            get { return GetValue(DroitsTaxesVisuelsProperty); }
        }
    }
}
