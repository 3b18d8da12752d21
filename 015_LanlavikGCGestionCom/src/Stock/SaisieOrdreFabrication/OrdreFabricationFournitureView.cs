using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication
{
    /// <summary>
    /// EntityView "OrdreFabricationFournitureView"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class OrdreFabricationFournitureView : EntityViewBase<OrdreFabricationFourniture>
    {
        /// <summary>
        /// Description of the 'OrdreFabricationFournitureViewInstance' EntityInstanceProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView> OrdreFabricationFournitureViewInstance = new EntityInstanceProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView>();
        
        /// <summary>
        /// Description of the 'DepotId' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Guid> DepotIdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Guid>("DepotId");
        
        /// <summary>
        /// Description of the 'EmplacementId' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<System.Guid>> EmplacementIdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<System.Guid>>("EmplacementId");
        
        /// <summary>
        /// Description of the 'FournisseurId' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<System.Guid>> FournisseurIdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<System.Guid>>("FournisseurId");
        
        /// <summary>
        /// Description of the 'Id' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Guid> IdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Guid>("Id");
        
        /// <summary>
        /// Description of the 'LotId' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<System.Guid>> LotIdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<System.Guid>>("LotId");
        
        /// <summary>
        /// Description of the 'ProduitId' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Guid> ProduitIdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Guid>("ProduitId");
        
        /// <summary>
        /// Description of the 'Qt' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<double>> QtProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<double>>("Qt");
        
        /// <summary>
        /// Description of the 'UniteStockId' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, string> UniteStockIdProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, string>("UniteStockId");
        
        /// <summary>
        /// Description of the 'QuantiteDispo' EntityValueProperty
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<double>> QuantiteDispoProperty = new EntityValueProperty<OrdreFabricationFourniture, OrdreFabricationFournitureView, System.Nullable<double>>("QuantiteDispo");

        /// <summary>
        /// Gets or sets the 'DepotId' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid DepotId
        {
            get
            {
                return this.GetValue(DepotIdProperty);
            }
            set
            {
                this.SetValue(DepotIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'EmplacementId' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> EmplacementId
        {
            get
            {
                return this.GetValue(EmplacementIdProperty);
            }
            set
            {
                this.SetValue(EmplacementIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'FournisseurId' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> FournisseurId
        {
            get
            {
                return this.GetValue(FournisseurIdProperty);
            }
            set
            {
                this.SetValue(FournisseurIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Id' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'LotId' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.Guid> LotId
        {
            get
            {
                return this.GetValue(LotIdProperty);
            }
            set
            {
                this.SetValue(LotIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ProduitId' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid ProduitId
        {
            get
            {
                return this.GetValue(ProduitIdProperty);
            }
            set
            {
                this.SetValue(ProduitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Qt' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> Qt
        {
            get
            {
                return this.GetValue(QtProperty);
            }
            set
            {
                this.SetValue(QtProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'UniteStockId' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get
            {
                return this.GetValue(UniteStockIdProperty);
            }
            set
            {
                this.SetValue(UniteStockIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the 'QuantiteDispo' value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<double> QuantiteDispo
        {
            get
            {
                return this.GetValue(QuantiteDispoProperty);
            }
            set
            {
                this.SetValue(QuantiteDispoProperty, value);
            }
        }
    }
}
