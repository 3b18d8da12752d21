using System.CodeDom.Compiler;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class ProduitPublicationView : Lanlavik.Windows.Data.EntityViewBase<ProduitPublication>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPrixForceTPV
        {
            get { return base.GetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPrixForceTPVProperty); }
            set { base.SetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPrixForceTPVProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPublieBalance
        {
            get { return base.GetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPublieBalanceProperty); }
            set { base.SetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPublieBalanceProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPublieExportConnecteur
        {
            get { return base.GetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPublieExportConnecteurProperty); }
            set { base.SetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPublieExportConnecteurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstPublieTPV
        {
            get { return base.GetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPublieTPVProperty); }
            set { base.SetValue<bool?>((IInputPropertyDescriptor<bool?>)EstPublieTPVProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixExportConnecteur
        {
            get { return base.GetValue<double?>((IInputPropertyDescriptor<double?>)PrixExportConnecteurProperty); }
            set { base.SetValue<double?>((IInputPropertyDescriptor<double?>)PrixExportConnecteurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixForceTPV
        {
            get { return base.GetValue<double?>((IInputPropertyDescriptor<double?>)PrixForceTPVProperty); }
            set { base.SetValue<double?>((IInputPropertyDescriptor<double?>)PrixForceTPVProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypePrixExportConnecteurEnum? TypePrixExportConnecteurId
        {
            get { return base.GetValue<TypePrixExportConnecteurEnum?>((IInputPropertyDescriptor<TypePrixExportConnecteurEnum?>)TypePrixExportConnecteurIdProperty); }
            set { base.SetValue<TypePrixExportConnecteurEnum?>((IInputPropertyDescriptor<TypePrixExportConnecteurEnum?>)TypePrixExportConnecteurIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UniteExportConnecteur
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)UniteExportConnecteurProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)UniteExportConnecteurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string UnitePrixForceTPV
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)UnitePrixForceTPVProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)UnitePrixForceTPVProperty, value); }
        }

        public ProduitPublicationView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ProduitPublication, ProduitPublicationView> ProduitPublicationViewInstance = new EntityInstanceProperty<ProduitPublication, ProduitPublicationView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?> EstPrixForceTPVProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?>("EstPrixForceTPV");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?> EstPublieBalanceProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?>("EstPublieBalance");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?> EstPublieExportConnecteurProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?>("EstPublieExportConnecteur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?> EstPublieTPVProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, bool?>("EstPublieTPV");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, double?> PrixExportConnecteurProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, double?>("PrixExportConnecteur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, double?> PrixForceTPVProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, double?>("PrixForceTPV");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, TypePrixExportConnecteurEnum?> TypePrixExportConnecteurIdProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, TypePrixExportConnecteurEnum?>("TypePrixExportConnecteurId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, string> UniteExportConnecteurProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, string>("UniteExportConnecteur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ProduitPublication, ProduitPublicationView, string> UnitePrixForceTPVProperty = new EntityValueProperty<ProduitPublication, ProduitPublicationView, string>("UnitePrixForceTPV");
    }
}
