namespace Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement
{
    using System;
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

/// <summary>
/// Vue sur l'entité ReconditionnementFourniture
/// </summary>
    public class ReconditionnementFournitureView : EntityViewBase<ReconditionnementFourniture>
    {
        #region Properties visibles dans les vues
        /// <summary>
        /// Instance de l'entité en cours d'édition
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ReconditionnementFourniture, ReconditionnementFournitureView> ReconditionnementFournitureViewInstance =
             new EntityInstanceProperty<ReconditionnementFourniture, ReconditionnementFournitureView>();

        /// <summary>
        /// Description de la propriété DepotId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid> DepotIdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid>("DepotId");

        /// <summary>
        /// Description de la propriété EmplacementId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid?> EmplacementIdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid?>("EmplacementId");

        /// <summary>
        /// Description de la propriété FournisseurId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid?> FournisseurIdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid?>("FournisseurId");

        /// <summary>
        /// Description de la propriété Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid> IdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid>("Id");

        /// <summary>
        /// Description de la propriété LotId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid?> LotIdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid?>("LotId");

        /// <summary>
        /// Description de la propriété Pmpa
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Double?> PmpaProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Double?>("Pmpa");

        /// <summary>
        /// Description de la propriété ProduitId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid> ProduitIdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Guid>("ProduitId");

        /// <summary>
        /// Description de la propriété Quantite
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Double?> QuantiteProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Double?>("Quantite");

        /// <summary>
        /// Description de la propriété QuantiteDispo
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Double?> QuantiteDispoProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, Double?>("QuantiteDispo");

        /// <summary>
        /// Description de la propriété UniteStockId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, String> UniteStockIdProperty =
                new EntityValueProperty<ReconditionnementFourniture, ReconditionnementFournitureView, String>("UniteStockId");
        #endregion

        #region Properties visibles dans les ressources
        /// <summary>
        /// Accesseur à la valeur de la propriété DepotId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return GetValue<Guid>(DepotIdProperty); }
            set { SetValue<Guid>(DepotIdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété EmplacementId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return GetValue<Guid?>(EmplacementIdProperty); }
            set { SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété FournisseurId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? FournisseurId
        {
            get { return GetValue<Guid?>(FournisseurIdProperty); }
            set { SetValue<Guid?>(FournisseurIdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété LotId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return GetValue<Guid?>(LotIdProperty); }
            set { SetValue<Guid?>(LotIdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété Pmpa
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Double? Pmpa
        {
            get { return GetValue<Double?>(PmpaProperty); }
            set { SetValue<Double?>(PmpaProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété ProduitId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return GetValue<Guid>(ProduitIdProperty); }
            set { SetValue<Guid>(ProduitIdProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété Quantite
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Double? Quantite
        {
            get { return GetValue<Double?>(QuantiteProperty); }
            set { SetValue<Double?>(QuantiteProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété QuantiteDispo
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Double? QuantiteDispo
        {
            get { return GetValue<Double?>(QuantiteDispoProperty); }
            set { SetValue<Double?>(QuantiteDispoProperty, value); }
        }

        /// <summary>
        /// Accesseur à la valeur de la propriété UniteStockId
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String UniteStockId
        {
            get { return GetValue<String>(UniteStockIdProperty); }
            set { SetValue<String>(UniteStockIdProperty, value); }
        }
        #endregion
    }
}
