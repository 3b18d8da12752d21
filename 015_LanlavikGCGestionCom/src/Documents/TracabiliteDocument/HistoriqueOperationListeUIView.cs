using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Documents.TracabiliteDocument
{
    public class HistoriqueOperationListeUIView : EntityViewBase<HistoriqueOperationListeUI>
    {
        /// <summary>
        /// Clé de resources pour l'opération en cours
        /// </summary>
        [DependOn("TypeOperation")]
        public string CodeOperationResource
        {
            get
            {
                return EnumHelper.GetResourceString<TypeHistoriqueOperationEnum>(TypeOperation);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DateTime? DateOperation
        {
            get { return base.GetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DateOperationProperty); }
            set { base.SetValue<DateTime?>((IInputPropertyDescriptor<DateTime?>)DateOperationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TypeHistoriqueOperationEnum TypeOperation
        {
            get { return base.GetValue<TypeHistoriqueOperationEnum>((IInputPropertyDescriptor<TypeHistoriqueOperationEnum>)TypeOperationProperty); }
            set { base.SetValue<TypeHistoriqueOperationEnum>((IInputPropertyDescriptor<TypeHistoriqueOperationEnum>)TypeOperationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeClient
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeClientProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeClientProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeVendeur
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeVendeurProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeVendeurProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string NrDocument
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)NrDocumentProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)NrDocumentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeSiteFact
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeSiteFactProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeSiteFactProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeEntrepriseFacturante
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeEntrepriseFacturanteProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeEntrepriseFacturanteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? TauxRemise
        {
            get { return base.GetValue<double?>((IInputPropertyDescriptor<double?>)TauxRemiseProperty); }
            set { base.SetValue<double?>((IInputPropertyDescriptor<double?>)TauxRemiseProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public DocumentCst.TypeDocumentEnum TypeDocument
        {
            get { return base.GetValue<DocumentCst.TypeDocumentEnum>((IInputPropertyDescriptor<DocumentCst.TypeDocumentEnum>)TypeDocumentProperty); }
            set { base.SetValue<DocumentCst.TypeDocumentEnum>((IInputPropertyDescriptor<DocumentCst.TypeDocumentEnum>)TypeDocumentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeArticle
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeArticleProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeArticleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? DocDetailId
        {
            get { return base.GetValue<Guid?>((IInputPropertyDescriptor<Guid?>)DocDetailIdProperty); }
            set { base.SetValue<Guid?>((IInputPropertyDescriptor<Guid?>)DocDetailIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty); }
            set { base.SetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string LibelleArticle
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)LibelleArticleProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)LibelleArticleProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? MontantHT
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)MontantHTProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)MontantHTProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? MontantTTC
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)MontantTTCProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)MontantTTCProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? MontantTVA
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)MontantTVAProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)MontantTVAProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public int? NrLigne
        {
            get { return base.GetValue<int?>((IInputPropertyDescriptor<int?>)NrLigneProperty); }
            set { base.SetValue<int?>((IInputPropertyDescriptor<int?>)NrLigneProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixUnitaire
        {
            get { return base.GetValue<double?>((IInputPropertyDescriptor<double?>)PrixUnitaireProperty); }
            set { base.SetValue<double?>((IInputPropertyDescriptor<double?>)PrixUnitaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? QuantiteUnitaire
        {
            get { return base.GetValue<double?>((IInputPropertyDescriptor<double?>)QuantiteUnitaireProperty); }
            set { base.SetValue<double?>((IInputPropertyDescriptor<double?>)QuantiteUnitaireProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? TauxRemiseLigne
        {
            get { return base.GetValue<decimal?>((IInputPropertyDescriptor<decimal?>)TauxRemiseLigneProperty); }
            set { base.SetValue<decimal?>((IInputPropertyDescriptor<decimal?>)TauxRemiseLigneProperty, value); }
        }

        public HistoriqueOperationListeUIView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView> HistoriqueOperationListeUIViewInstance = new EntityInstanceProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, DateTime?> DateOperationProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, DateTime?>("DateOperation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, TypeHistoriqueOperationEnum> TypeOperationProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, TypeHistoriqueOperationEnum>("TypeOperation");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> CodeClientProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("CodeClient");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> CodeVendeurProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("CodeVendeur");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> NrDocumentProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("NrDocument");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> CodeSiteFactProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("CodeSiteFact");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> CodeEntrepriseFacturanteProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("CodeEntrepriseFacturante");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, double?> TauxRemiseProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, double?>("TauxRemise");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, DocumentCst.TypeDocumentEnum> TypeDocumentProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, DocumentCst.TypeDocumentEnum>("TypeDocument");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> CodeArticleProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("CodeArticle");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, Guid?> DocDetailIdProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, Guid?>("DocDetailId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, Guid> IdProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string> LibelleArticleProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, string>("LibelleArticle");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?> MontantHTProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?>("MontantHT");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?> MontantTTCProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?>("MontantTTC");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?> MontantTVAProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?>("MontantTVA");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, int?> NrLigneProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, int?>("NrLigne");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, double?> PrixUnitaireProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, double?>("PrixUnitaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, double?> QuantiteUnitaireProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, double?>("QuantiteUnitaire");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?> TauxRemiseLigneProperty = new EntityValueProperty<HistoriqueOperationListeUI, HistoriqueOperationListeUIView, decimal?>("TauxRemiseLigne");
    }
}
