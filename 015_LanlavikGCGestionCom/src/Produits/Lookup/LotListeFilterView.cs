using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>View of the lot lookup's search criteria (LotListeFilter): a value type reads as nullable, as in the generated views.</summary>
    public partial class LotListeFilterView : EntityViewBase<LotListeFilter>
    {
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?> ProduitIdProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?>("ProduitId");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?> DepotIdProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?>("DepotId");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, string> UniteStockIdProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, string>("UniteStockId");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?> EmplacementIdProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?>("EmplacementId");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?> SocieteIdProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, Guid?>("SocieteId");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, bool?> AfficherTousProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, bool?>("AfficherTous");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, bool?> AfficherLotsSansStockPourInventaireProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, bool?>("AfficherLotsSansStockPourInventaire");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, bool?> AfficherStockNegatifProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, bool?>("AfficherStockNegatif");
        public static readonly EntityValueProperty<LotListeFilter, LotListeFilterView, StockCst.TypeCommercialisation?> TypeCommercialisationProperty = new EntityValueProperty<LotListeFilter, LotListeFilterView, StockCst.TypeCommercialisation?>("TypeCommercialisation");

        public Guid? ProduitId
        {
            get { return base.GetValue<Guid?>(ProduitIdProperty); }
            set { base.SetValue<Guid?>(ProduitIdProperty, value); }
        }

        public Guid? DepotId
        {
            get { return base.GetValue<Guid?>(DepotIdProperty); }
            set { base.SetValue<Guid?>(DepotIdProperty, value); }
        }

        public string UniteStockId
        {
            get { return base.GetValue<string>(UniteStockIdProperty); }
            set { base.SetValue<string>(UniteStockIdProperty, value); }
        }

        public Guid? EmplacementId
        {
            get { return base.GetValue<Guid?>(EmplacementIdProperty); }
            set { base.SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        public Guid? SocieteId
        {
            get { return base.GetValue<Guid?>(SocieteIdProperty); }
            set { base.SetValue<Guid?>(SocieteIdProperty, value); }
        }

        public bool? AfficherTous
        {
            get { return base.GetValue<bool?>(AfficherTousProperty); }
            set { base.SetValue<bool?>(AfficherTousProperty, value); }
        }

        public bool? AfficherLotsSansStockPourInventaire
        {
            get { return base.GetValue<bool?>(AfficherLotsSansStockPourInventaireProperty); }
            set { base.SetValue<bool?>(AfficherLotsSansStockPourInventaireProperty, value); }
        }

        public bool? AfficherStockNegatif
        {
            get { return base.GetValue<bool?>(AfficherStockNegatifProperty); }
            set { base.SetValue<bool?>(AfficherStockNegatifProperty, value); }
        }

        public StockCst.TypeCommercialisation? TypeCommercialisation
        {
            get { return base.GetValue<StockCst.TypeCommercialisation?>(TypeCommercialisationProperty); }
            set { base.SetValue<StockCst.TypeCommercialisation?>(TypeCommercialisationProperty, value); }
        }
    }
}
