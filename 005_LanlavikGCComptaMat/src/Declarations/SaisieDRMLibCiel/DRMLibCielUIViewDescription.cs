using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common.UIServices;
using Lanlavik.GC.Common.Lookup;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCiel
{
    public partial class DRMLibCielUIView : EntityViewBase<DRMLibCielUI>
    {

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DRMLibCielUI, DRMLibCielUIView> DRMLibCielUIViewInstance =
            new EntityInstanceProperty<DRMLibCielUI, DRMLibCielUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, Guid> IdFictifOutilsProperty =
            new EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, Guid>("IdFictifOutils");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, string> LibelleCielSurPortailProperty =
            new EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, string>("LibelleCielSurPortail");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, string> LibelleFiscalProperty =
            new EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, string>("LibelleFiscal");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, string> DetentionDroitIdProperty =
            new EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, string>("DetentionDroitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, decimal?> StockFinMoisPrecedentProperty =
            new EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, decimal?>("StockFinMoisPrecedent");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, double?> DegreProperty =
            new EntityValueProperty<DRMLibCielUI, DRMLibCielUIView, double?>("Degre");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid IdFictifOutils
        {
            get { return GetValue(IdFictifOutilsProperty); }
            set { SetValue(IdFictifOutilsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleCielSurPortail
        {
            get { return GetValue(LibelleCielSurPortailProperty); }
            set { SetValue(LibelleCielSurPortailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleFiscal
        {
            get { return GetValue(LibelleFiscalProperty); }
            set { SetValue(LibelleFiscalProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string DetentionDroitId
        {
            get { return GetValue(DetentionDroitIdProperty); }
            set { SetValue(DetentionDroitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? StockFinMoisPrecedent
        {
            get { return GetValue(StockFinMoisPrecedentProperty); }
            set { SetValue(StockFinMoisPrecedentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Degre
        {
            get { return GetValue(DegreProperty); }
            set { SetValue(DegreProperty, value); }
        }
    }
}
