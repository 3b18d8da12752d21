using System;
using System.CodeDom.Compiler;

using IW = Lanlavik.Windows;
using IWD = Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock.SaisieParamStock {
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public partial class ParamStockView : IWD.EntityViewBase<ParamStock> {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get { return base.GetValue<System.Guid>(IdProperty); }
            set { base.SetValue<System.Guid>(IdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> GestStockVrac {
            get { return base.GetValue<System.Nullable<System.Boolean>>(GestStockVracProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(GestStockVracProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> GestStockBtCom {
            get { return base.GetValue<System.Nullable<System.Boolean>>(GestStockBtComProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(GestStockBtComProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> GestStockTirBou {
            get { return base.GetValue<System.Nullable<System.Boolean>>(GestStockTirBouProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(GestStockTirBouProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> AutoStockVinCondiCuvee {
            get { return base.GetValue<System.Nullable<System.Boolean>>(AutoStockVinCondiCuveeProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(AutoStockVinCondiCuveeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> UtilArtGererStockTirBou {
            get { return base.GetValue<System.Nullable<System.Boolean>>(UtilArtGererStockTirBouProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(UtilArtGererStockTirBouProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> StockPhyBtParFisca {
            get { return base.GetValue<System.Nullable<System.Boolean>>(StockPhyBtParFiscaProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(StockPhyBtParFiscaProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> CapsStockPhyAppo {
            get { return base.GetValue<System.Nullable<System.Boolean>>(CapsStockPhyAppoProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(CapsStockPhyAppoProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> CapsStockPhyLivVte {
            get { return base.GetValue<System.Nullable<System.Boolean>>(CapsStockPhyLivVteProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(CapsStockPhyLivVteProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> EmbalStockSaisieDoc {
            get { return base.GetValue<System.Nullable<System.Boolean>>(EmbalStockSaisieDocProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(EmbalStockSaisieDocProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> CondiStockSaisieDoc {
            get { return base.GetValue<System.Nullable<System.Boolean>>(CondiStockSaisieDocProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(CondiStockSaisieDocProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> PalStockSaisieDoc {
            get { return base.GetValue<System.Nullable<System.Boolean>>(PalStockSaisieDocProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(PalStockSaisieDocProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string FormImpressionId {
            get { return base.GetValue<string>(FormImpressionIdProperty); }
            set { base.SetValue<string>(FormImpressionIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Int32> NbExemplaire {
            get { return base.GetValue<System.Nullable<System.Int32>>(NbExemplaireProperty); }
            set { base.SetValue<System.Nullable<System.Int32>>(NbExemplaireProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Boolean> ValorisationStock {
            get { return base.GetValue<System.Nullable<System.Boolean>>(ValorisationStockProperty); }
            set { base.SetValue<System.Nullable<System.Boolean>>(ValorisationStockProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.TypeCalcPmpaEnum TypeCalcPmpa {
            get { return base.GetValue<StockCst.TypeCalcPmpaEnum>(TypeCalcPmpaProperty); }
            set { base.SetValue<StockCst.TypeCalcPmpaEnum>(TypeCalcPmpaProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public StockCst.TypeValFabricationEnum TypeValFabrication {
            get { return base.GetValue<StockCst.TypeValFabricationEnum>(TypeValFabricationProperty); }
            set { base.SetValue<StockCst.TypeValFabricationEnum>(TypeValFabricationProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> ParamEditionSimplId {
            get { return base.GetValue<System.Nullable<System.Guid>>(ParamEditionSimplIdProperty); }
            set { base.SetValue<System.Nullable<System.Guid>>(ParamEditionSimplIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ParamEditionSimplView ParamEditionSimpl {
            get { return base.GetValue<ParamEditionSimplView>(ParamEditionSimplProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityInstanceProperty<ParamStock, ParamStockView> ParamStockViewInstance = new IWD.PropertyDescription.EntityInstanceProperty<ParamStock, ParamStockView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Guid> IdProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> GestStockVracProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("GestStockVrac");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> GestStockBtComProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("GestStockBtCom");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> GestStockTirBouProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("GestStockTirBou");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> AutoStockVinCondiCuveeProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("AutoStockVinCondiCuvee");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> UtilArtGererStockTirBouProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("UtilArtGererStockTirBou");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> StockPhyBtParFiscaProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("StockPhyBtParFisca");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> CapsStockPhyAppoProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("CapsStockPhyAppo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> CapsStockPhyLivVteProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("CapsStockPhyLivVte");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> EmbalStockSaisieDocProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("EmbalStockSaisieDoc");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> CondiStockSaisieDocProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("CondiStockSaisieDoc");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> PalStockSaisieDocProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("PalStockSaisieDoc");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, string> FormImpressionIdProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, string>("FormImpressionId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Int32>> NbExemplaireProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Int32>>("NbExemplaire");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>> ValorisationStockProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Boolean>>("ValorisationStock");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeCalcPmpaEnum> TypeCalcPmpaProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeCalcPmpaEnum>("TypeCalcPmpa");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeValFabricationEnum> TypeValFabricationProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, StockCst.TypeValFabricationEnum>("TypeValFabrication");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Guid>> ParamEditionSimplIdProperty = 
            new IWD.PropertyDescription.EntityValueProperty<ParamStock, ParamStockView, System.Nullable<System.Guid>>("ParamEditionSimplId");
        [ GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly IWD.PropertyDescription.EntityReferenceProperty<ParamStock, ParamStockView, ParamEditionSimpl, ParamEditionSimplView> ParamEditionSimplProperty = 
            new IWD.PropertyDescription.EntityReferenceProperty<ParamStock, ParamStockView, ParamEditionSimpl, ParamEditionSimplView>("ParamEditionSimpl");
    }
}
