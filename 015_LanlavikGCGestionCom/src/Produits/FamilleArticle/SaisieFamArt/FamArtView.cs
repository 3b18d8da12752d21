using System;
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
        public static readonly EntityValueProperty<FamArt, FamArtView, Guid?> IdProperty = new EntityValueProperty<FamArt, FamArtView, Guid?>("Id");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> LotObligatoireProperty = new EntityValueProperty<FamArt, FamArtView, bool>("LotObligatoire");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> StockDetailLotProperty = new EntityValueProperty<FamArt, FamArtView, bool>("StockDetailLot");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> LotObligatoireVracProperty = new EntityValueProperty<FamArt, FamArtView, bool>("LotObligatoireVrac");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> StockDetailLotVracProperty = new EntityValueProperty<FamArt, FamArtView, bool>("StockDetailLotVrac");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> LotObligatoireTireBoucheProperty = new EntityValueProperty<FamArt, FamArtView, bool>("LotObligatoireTireBouche");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> StockDetailTireBoucheProperty = new EntityValueProperty<FamArt, FamArtView, bool>("StockDetailTireBouche");
        public static readonly EntityValueProperty<FamArt, FamArtView, bool> VisibiliteProperty = new EntityValueProperty<FamArt, FamArtView, bool>("Visibilite");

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

        public Guid? Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public bool LotObligatoire
        {
            get { return GetValue(LotObligatoireProperty); }
            set { SetValue(LotObligatoireProperty, value); }
        }

        public bool StockDetailLot
        {
            get { return GetValue(StockDetailLotProperty); }
            set { SetValue(StockDetailLotProperty, value); }
        }

        public bool LotObligatoireVrac
        {
            get { return GetValue(LotObligatoireVracProperty); }
            set { SetValue(LotObligatoireVracProperty, value); }
        }

        public bool StockDetailLotVrac
        {
            get { return GetValue(StockDetailLotVracProperty); }
            set { SetValue(StockDetailLotVracProperty, value); }
        }

        public bool LotObligatoireTireBouche
        {
            get { return GetValue(LotObligatoireTireBoucheProperty); }
            set { SetValue(LotObligatoireTireBoucheProperty, value); }
        }

        public bool StockDetailTireBouche
        {
            get { return GetValue(StockDetailTireBoucheProperty); }
            set { SetValue(StockDetailTireBoucheProperty, value); }
        }

        public bool Visibilite
        {
            get { return GetValue(VisibiliteProperty); }
            set { SetValue(VisibiliteProperty, value); }
        }

        /// <summary>
        /// The family is left out of the lists: the other side of Visibilite, as the VinAlc view keeps it.
        /// </summary>
        public bool NePasMontrerListe
        {
            get { return !Visibilite; }
            set { Visibilite = !value; }
        }
    }
}
