namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    public class HabillageFournitureView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.HabillageFourniture>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView> HabillageFournitureViewInstance
            = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView>();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Guid> IdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Guid>("Id");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Guid> ProduitIdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Guid>("ProduitId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Guid> DepotIdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Guid>("DepotId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<System.Guid>> EmplacementIdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<System.Guid>>("EmplacementId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<System.Guid>> LotIdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<System.Guid>>("LotId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, string> UniteStockIdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, string>("UniteStockId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<System.Guid>> FournisseurIdProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<System.Guid>>("FournisseurId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<double>> QtProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<double>>("Qt");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<double>> PmpaProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<double>>("Pmpa");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<double>> QtDispoProperty
            = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Stock.HabillageFourniture, HabillageFournitureView, System.Nullable<double>>("QtDispo");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get
            {
                return base.GetValue<System.Guid>(ProduitIdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(ProduitIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId
        {
            get
            {
                return base.GetValue<System.Guid>(DepotIdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(DepotIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmplacementId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(EmplacementIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(EmplacementIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(LotIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(LotIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get
            {
                return base.GetValue<string>(UniteStockIdProperty);
            }
            set
            {
                base.SetValue<string>(UniteStockIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FournisseurId
        {
            get
            {
                return base.GetValue<System.Nullable<System.Guid>>(FournisseurIdProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.Guid> >(FournisseurIdProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Qt
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(QtProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(QtProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Pmpa
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(PmpaProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(PmpaProperty, value);
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QtDispo
        {
            get
            {
                return base.GetValue<System.Nullable<double>>(QtDispoProperty);
            }
            set
            {
                base.SetValue<System.Nullable<double> >(QtDispoProperty, value);
            }
        }
    }
}
