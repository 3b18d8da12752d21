using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.GRC.Views // Generation Namespace = 'Views'
{
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class CourrierMailingView : EntityViewBase<CourrierMailing>
    {
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<CourrierMailing, CourrierMailingView> CourrierMailingViewInstance = new EntityInstanceProperty<CourrierMailing, CourrierMailingView>();
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CourrierMailing, CourrierMailingView, string> CheminTraitementTexteProperty = new EntityValueProperty<CourrierMailing, CourrierMailingView, string>("CheminTraitementTexte");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CheminTraitementTexte  {
			get { return GetValue<string>(CheminTraitementTexteProperty); }
			set { SetValue(CheminTraitementTexteProperty, value); }
		}
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CourrierMailing, CourrierMailingView, DateTime?> DateDerniereUtilisationProperty = new EntityValueProperty<CourrierMailing, CourrierMailingView, DateTime?>("DateDerniereUtilisation");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DateTime? DateDerniereUtilisation  {
			get { return GetValue<DateTime?>(DateDerniereUtilisationProperty); }
			set { SetValue(DateDerniereUtilisationProperty, value); }
		}
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<CourrierMailing, CourrierMailingView, TiersCourrierMailing, TiersCourrierMailingView> ListeTiersCourrierMailingProperty = new EntityListProperty<CourrierMailing, CourrierMailingView, TiersCourrierMailing, TiersCourrierMailingView>("ListeTiersCourrierMailing");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TiersCourrierMailingView> ListeTiersCourrierMailing  {
			get { return GetValue<ListView<TiersCourrierMailingView>>(ListeTiersCourrierMailingProperty); }
		}
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CourrierMailing, CourrierMailingView, string> NomDocumentProperty = new EntityValueProperty<CourrierMailing, CourrierMailingView, string>("NomDocument");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NomDocument  {
			get { return GetValue<string>(NomDocumentProperty); }
			set { SetValue(NomDocumentProperty, value); }
		}
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<CourrierMailing, CourrierMailingView, TypeDocumentCourrierEnum> TypeDocumentProperty = new EntityValueProperty<CourrierMailing, CourrierMailingView, TypeDocumentCourrierEnum>("TypeDocument");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeDocumentCourrierEnum TypeDocument  {
			get { return GetValue<TypeDocumentCourrierEnum>(TypeDocumentProperty); }
			set { SetValue(TypeDocumentProperty, value); }
		}
	}
}
