// Missing from the first commit, written from its callers (part 015's consumption views NomencConsoView and
// NomencConsoLigneView, and the bottling, disgorging, manufacturing, dressing, reconditioning and fortification screens
// that read the supplies of a consumption line): the view of one supply (NomencConsoFourniture) of a consumption line,
// in the form of the generated views beside it.
using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class NomencConsoFournitureView : EntityViewBase<NomencConsoFourniture>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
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
        public double? Pmpa
        {
            get { return base.GetValue<double?>(PmpaProperty); }
            set { base.SetValue<double?>(PmpaProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteStockId
        {
            get { return base.GetValue<string>(UniteStockIdProperty); }
            set { base.SetValue<string>(UniteStockIdProperty, value); }
        }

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
        public Guid? LotId
        {
            get { return base.GetValue<Guid?>(LotIdProperty); }
            set { base.SetValue<Guid?>(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? FournisseurId
        {
            get { return base.GetValue<Guid?>(FournisseurIdProperty); }
            set { base.SetValue<Guid?>(FournisseurIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QtDispo
        {
            get { return base.GetValue<double?>(QtDispoProperty); }
            set { base.SetValue<double?>(QtDispoProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? MillesimeId
        {
            get { return base.GetValue<Guid?>(MillesimeIdProperty); }
            set { base.SetValue<Guid?>(MillesimeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? CuveeId
        {
            get { return base.GetValue<Guid?>(CuveeIdProperty); }
            set { base.SetValue<Guid?>(CuveeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? CondiId
        {
            get { return base.GetValue<Guid?>(CondiIdProperty); }
            set { base.SetValue<Guid?>(CondiIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string EtatFiscalLogeId
        {
            get { return base.GetValue<string>(EtatFiscalLogeIdProperty); }
            set { base.SetValue<string>(EtatFiscalLogeIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DetentionDroitId
        {
            get { return base.GetValue<string>(DetentionDroitIdProperty); }
            set { base.SetValue<string>(DetentionDroitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Degre
        {
            get { return base.GetValue<double?>(DegreProperty); }
            set { base.SetValue<double?>(DegreProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolAlcPur
        {
            get { return base.GetValue<decimal?>(VolAlcPurProperty); }
            set { base.SetValue<decimal?>(VolAlcPurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? VolUtilise
        {
            get { return base.GetValue<decimal?>(VolUtiliseProperty); }
            set { base.SetValue<decimal?>(VolUtiliseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<NomencConsoFourniture, NomencConsoFournitureView> NomencConsoFournitureViewInstance = new EntityInstanceProperty<NomencConsoFourniture, NomencConsoFournitureView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid> IdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid> ProduitIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid>("ProduitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?> QtProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?>("Qt");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?> PmpaProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?>("Pmpa");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, string> UniteStockIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, string>("UniteStockId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid> DepotIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid>("DepotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?> EmplacementIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?>("EmplacementId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?> LotIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?>("LotId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?> FournisseurIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?>("FournisseurId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?> QtDispoProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?>("QtDispo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?> MillesimeIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?>("MillesimeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?> CuveeIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?>("CuveeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?> CondiIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, Guid?>("CondiId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, string> EtatFiscalLogeIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, string>("EtatFiscalLogeId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, string> DetentionDroitIdProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, string>("DetentionDroitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?> DegreProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, double?>("Degre");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, decimal?> VolAlcPurProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, decimal?>("VolAlcPur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, decimal?> VolUtiliseProperty = new EntityValueProperty<NomencConsoFourniture, NomencConsoFournitureView, decimal?>("VolUtilise");
    }
}
