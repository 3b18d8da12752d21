using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public class LotListeView : EntityViewBase<LotListe>
    {
        public string DateTirageFormate { 
            get
            {
                if (DtTirage == null)
                    return null;
                return DtTirage.Value.ToShortDateString();
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty); }
            set { base.SetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Depot
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)DepotProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)DepotProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DateCreation
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DateCreationProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DateCreationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Fournisseur
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)FournisseurProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)FournisseurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrLot
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NrLotProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NrLotProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibLot
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)LibLotProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)LibLotProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DLC
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLCProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLCProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DLUO
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLUOProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLUOProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QuantiteDispo
        {
            get { return base.GetValue<double?>((IInputPropertyDescriptor<double?>)QuantiteDispoProperty); }
            set { base.SetValue<double?>((IInputPropertyDescriptor<double?>)QuantiteDispoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtTirage
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DtTirageProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DtTirageProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.TypeCommercialisation TypeCommercialisation
        {
            get { return base.GetValue<StockCst.TypeCommercialisation>((IInputPropertyDescriptor<StockCst.TypeCommercialisation>)TypeCommercialisationProperty); }
            set { base.SetValue<StockCst.TypeCommercialisation>((IInputPropertyDescriptor<StockCst.TypeCommercialisation>)TypeCommercialisationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? Inutilisable
        {
            get { return base.GetValue<bool?>((IInputPropertyDescriptor<bool?>)InutilisableProperty); }
            set { base.SetValue<bool?>((IInputPropertyDescriptor<bool?>)InutilisableProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<LotListe, LotListeView> LotListeViewInstance = new EntityInstanceProperty<LotListe, LotListeView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, Guid> IdProperty = new EntityValueProperty<LotListe, LotListeView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, string> DepotProperty = new EntityValueProperty<LotListe, LotListeView, string>("Depot");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, DateTime?> DateCreationProperty = new EntityValueProperty<LotListe, LotListeView, DateTime?>("DateCreation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, string> FournisseurProperty = new EntityValueProperty<LotListe, LotListeView, string>("Fournisseur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, string> NrLotProperty = new EntityValueProperty<LotListe, LotListeView, string>("NrLot");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, string> LibLotProperty = new EntityValueProperty<LotListe, LotListeView, string>("LibLot");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, DateTime?> DLCProperty = new EntityValueProperty<LotListe, LotListeView, DateTime?>("DLC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, DateTime?> DLUOProperty = new EntityValueProperty<LotListe, LotListeView, DateTime?>("DLUO");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, double?> QuantiteDispoProperty = new EntityValueProperty<LotListe, LotListeView, double?>("QuantiteDispo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, DateTime?> DtTirageProperty = new EntityValueProperty<LotListe, LotListeView, DateTime?>("DtTirage");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, StockCst.TypeCommercialisation> TypeCommercialisationProperty = new EntityValueProperty<LotListe, LotListeView, StockCst.TypeCommercialisation>("TypeCommercialisation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<LotListe, LotListeView, bool?> InutilisableProperty = new EntityValueProperty<LotListe, LotListeView, bool?>("Inutilisable");
    }
}
