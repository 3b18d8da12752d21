namespace Lanlavik.GC.GestionCom.Compta.Lookup.TVA
{
    using System.CodeDom.Compiler;
    using System.Windows.Media;
    using Lanlavik.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class TaxeValeurAjouteeView : Lanlavik.Windows.Data.EntityViewBase<TaxeValeurAjoutee>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView>
            TaxeValeurAjouteeViewInstance =
                new EntityInstanceProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, string>
            CodeProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, System.DateTime?>
            DateDebutProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, System.DateTime?>("DateDebut");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, System.DateTime?>
            DateFinProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, System.DateTime?>("DateFin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, bool?>
            EstTVAAutoliquidationProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, bool?>(
                    "EstTVAAutoliquidation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, bool?>
            EstTVAEtalonProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, bool?>("EstTVAEtalon");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, int?> ExerciceProperty
            =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, int?>("Exercice");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<
            TaxeValeurAjoutee,
            TaxeValeurAjouteeView,
            IdentificationTaxeValeurAjoutee,
            IdentificationTaxeValeurAjouteeView> IdentificationProperty =
                new EntityReferenceProperty<
                    TaxeValeurAjoutee,
                    TaxeValeurAjouteeView,
                    IdentificationTaxeValeurAjoutee,
                    IdentificationTaxeValeurAjouteeView>("Identification");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, bool?>
            NecessiteAutoLiquidationProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, bool?>(
                    "NecessiteAutoLiquidation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, System.Guid>
            SocieteProperty =
                new EntityValueProperty<TaxeValeurAjoutee, TaxeValeurAjouteeView, System.Guid>("Societe");

        [DependOn("EstTVAEtalon")]
        public Brush CouleurTVA => EstTVAEtalon.GetValueOrDefault() ? Brushes.Blue : Brushes.Black;

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get => GetValue(CodeProperty);
            set => SetValue(CodeProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut
        {
            get => this.GetValue(DateDebutProperty);
            set => this.SetValue(DateDebutProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin
        {
            get => this.GetValue(DateFinProperty);
            set => this.SetValue(DateFinProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstTVAAutoliquidation
        {
            get => this.GetValue(EstTVAAutoliquidationProperty);
            set => this.SetValue(EstTVAAutoliquidationProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstTVAEtalon
        {
            get => this.GetValue(EstTVAEtalonProperty);
            set => this.SetValue(EstTVAEtalonProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Exercice
        {
            get => this.GetValue(ExerciceProperty);
            set => this.SetValue(ExerciceProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public IdentificationTaxeValeurAjouteeView Identification
        {
            get => this.GetValue(IdentificationProperty);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? NecessiteAutoLiquidation
        {
            get => this.GetValue(NecessiteAutoLiquidationProperty);
            set => this.SetValue(NecessiteAutoLiquidationProperty, value);
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Societe
        {
            get => this.GetValue(SocieteProperty);
            set => this.SetValue(SocieteProperty, value);
        }
    }
}
