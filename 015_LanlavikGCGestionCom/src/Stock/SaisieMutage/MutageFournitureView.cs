using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.UIContracts;
using Lanlavik.GC.Stock.SaisieMutage;
using Lanlavik.GC.GestionCom.UIEntities;


namespace Lanlavik.GC.GestionCom.Stock.SaisieMutage
{
    public class MutageFournitureView : EntityViewBase<MutageFourniture>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid DepotId
        {
            get { return base.GetValue<Guid>(DepotIdProperty); }
            set { base.SetValue<Guid>(DepotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? EmplacementId
        {
            get { return base.GetValue<Guid?>(EmplacementIdProperty); }
            set { base.SetValue<Guid?>(EmplacementIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? FournisseurId
        {
            get { return base.GetValue<Guid?>(FournisseurIdProperty); }
            set { base.SetValue<Guid?>(FournisseurIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return base.GetValue<Guid?>(LotIdProperty); }
            set { base.SetValue<Guid?>(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid ProduitId
        {
            get { return base.GetValue<Guid>(ProduitIdProperty); }
            set { base.SetValue<Guid>(ProduitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Qt
        {
            get { return base.GetValue<double?>(QtProperty); }
            set { base.SetValue<double?>(QtProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get { return base.GetValue<string>(UniteStockIdProperty); }
            set { base.SetValue<string>(UniteStockIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Pmpa
        {
            get { return base.GetValue<double?>(PmpaProperty); }
            set { base.SetValue<double?>(PmpaProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QtDispo
        {
            get { return base.GetValue<double?>(QtDispoProperty); }
            set { base.SetValue<double?>(QtDispoProperty, value); }
        }

        public MutageFournitureView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<MutageFourniture, MutageFournitureView> MutageFournitureViewInstance = new EntityInstanceProperty<MutageFourniture, MutageFournitureView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, Guid> DepotIdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, Guid?> EmplacementIdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, Guid?>("EmplacementId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, Guid?> FournisseurIdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, Guid?>("FournisseurId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, Guid> IdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, Guid?> LotIdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, Guid?>("LotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, Guid> ProduitIdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, Guid>("ProduitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, double?> QtProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, double?>("Qt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, string> UniteStockIdProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, string>("UniteStockId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, double?> PmpaProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, double?>("Pmpa");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<MutageFourniture, MutageFournitureView, double?> QtDispoProperty = new EntityValueProperty<MutageFourniture, MutageFournitureView, double?>("QtDispo");
    }
}
