using System;
using System.CodeDom.Compiler;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class LotView : Lanlavik.Windows.Data.EntityViewBase<Lot>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty); }
            set { base.SetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrLot
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NrLotProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NrLotProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DateCreation
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DateCreationProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DateCreationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DLUO
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLUOProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLUOProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DLC
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLCProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DLCProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? Visibilite
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)VisibiliteProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)VisibiliteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.TypeCommercialisation TypeCommercialisation
        {
            get { return base.GetValue<StockCst.TypeCommercialisation>((IInputPropertyDescriptor<StockCst.TypeCommercialisation>)TypeCommercialisationProperty); }
            set { base.SetValue<StockCst.TypeCommercialisation>((IInputPropertyDescriptor<StockCst.TypeCommercialisation>)TypeCommercialisationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DtTirage
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DtTirageProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DtTirageProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstInscritComptaMatCommercialisation
        {
            get { return base.GetValue<bool?>((IInputPropertyDescriptor<bool?>)EstInscritComptaMatCommercialisationProperty); }
            set { base.SetValue<bool?>((IInputPropertyDescriptor<bool?>)EstInscritComptaMatCommercialisationProperty, value); }
        }

        public LotView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lot, LotView> LotViewInstance = new EntityInstanceProperty<Lot, LotView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, Guid> IdProperty = new EntityValueProperty<Lot, LotView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, string> NrLotProperty = new EntityValueProperty<Lot, LotView, string>("NrLot");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, DateTime?> DateCreationProperty = new EntityValueProperty<Lot, LotView, DateTime?>("DateCreation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, DateTime?> DLUOProperty = new EntityValueProperty<Lot, LotView, DateTime?>("DLUO");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, DateTime?> DLCProperty = new EntityValueProperty<Lot, LotView, DateTime?>("DLC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, int?> VisibiliteProperty = new EntityValueProperty<Lot, LotView, int?>("Visibilite");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, StockCst.TypeCommercialisation> TypeCommercialisationProperty = new EntityValueProperty<Lot, LotView, StockCst.TypeCommercialisation>("TypeCommercialisation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, DateTime?> DtTirageProperty = new EntityValueProperty<Lot, LotView, DateTime?>("DtTirage");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lot, LotView, bool?> EstInscritComptaMatCommercialisationProperty = new EntityValueProperty<Lot, LotView, bool?>("EstInscritComptaMatCommercialisation");
    }
}
