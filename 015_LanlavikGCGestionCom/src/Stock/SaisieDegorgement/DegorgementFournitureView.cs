using System;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    /// <summary>
    /// 'Degorgement fourniture' view on domain 'saisie-degorgement'
    /// </summary>
    public class DegorgementFournitureView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture>
    {
        /// <summary>
        /// Gets or sets the 'Id' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return this.GetValue<Guid>(IdProperty); }
            set { this.SetValue<Guid>(IdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Quantite' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Quantite
        {
            get { return this.GetValue<double?>(QuantiteProperty); }
            set { this.SetValue<double?>(QuantiteProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Quantite disponible' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QuantiteDispo
        {
            get { return this.GetValue<double?>(QuantiteDispoProperty); }
            set { this.SetValue<double?>(QuantiteDispoProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Lot' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return this.GetValue<Guid?>(LotIdProperty); }
            set { this.SetValue<Guid?>(LotIdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Produit Fourniture' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return this.GetValue<Guid>(ProduitIdProperty); }
            set { this.SetValue<Guid>(ProduitIdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Depot' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return this.GetValue<Guid>(DepotIdProperty); }
            set { this.SetValue<Guid>(DepotIdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Correspondant Fournisseur' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? FournisseurId
        {
            get { return this.GetValue<Guid?>(FournisseurIdProperty); }
            set { this.SetValue<Guid?>(FournisseurIdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Unite stock' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get { return this.GetValue<string>(UniteStockIdProperty); }
            set { this.SetValue<string>(UniteStockIdProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the 'Pmpa' field of 'DegorgementFourniture'
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Pmpa
        {
            get { return this.GetValue<double?>(PmpaProperty); }
            set { this.SetValue<double?>(PmpaProperty, value); }
        }
        
        /// <summary>
        /// 對應於View到Entity的Mapping資訊
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView> DegorgementFournitureViewInstance = new EntityInstanceProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid> IdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid>("Id");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, double?> QuantiteProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, double?>("Quantite");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, double?> QuantiteDispoProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, double?>("QuantiteDispo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid?> LotIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid?>("LotId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid> ProduitIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid>("ProduitId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid> DepotIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid>("DepotId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid?> FournisseurIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, Guid?>("FournisseurId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, string> UniteStockIdProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, string>("UniteStockId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, double?> PmpaProperty = new EntityValueProperty<Lanlavik.GC.GestionCom.Stock.DegorgementFourniture, DegorgementFournitureView, double?>("Pmpa");
    }
}
