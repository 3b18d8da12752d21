using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieEntrepriseFacturante
{
	public partial class ParamNouvelleEntrepriseFacturanteUIView
	{
		/// <summary>
		/// Instance propriété concernant les EntitiesView de ParamNouvelleEntrepriseFacturanteUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView> ParamNouvelleEntrepriseFacturanteUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView>();
		/// <summary>
		/// Propriété CodeNouvelleEntreprise de ParamNouvelleEntrepriseFacturanteUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView, string> CodeNouvelleEntrepriseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView, string>("CodeNouvelleEntreprise");
		/// <summary>
		/// Propriété Id de ParamNouvelleEntrepriseFacturanteUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView, System.Guid>("Id");
		/// <summary>
		/// Propriété ParametresEntreprise de ParamNouvelleEntrepriseFacturanteUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView, ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView> ParametresEntrepriseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ParamNouvelleEntrepriseFacturanteUI, ParamNouvelleEntrepriseFacturanteUIView, ParamNouvelleEntrepriseFacturante, ParamNouvelleEntrepriseFacturanteView>("ParametresEntreprise");
	}
	/// <summary>
	/// Vue de ParamNouvelleEntrepriseFacturanteUI.
	/// </summary>
	public partial class ParamNouvelleEntrepriseFacturanteUIView : Lanlavik.Windows.Data.EntityViewBase<ParamNouvelleEntrepriseFacturanteUI>
	{
		/// <summary>
		/// Initialise une nouvelle instance de ParamNouvelleEntrepriseFacturanteUIView.
		/// </summary>
		public ParamNouvelleEntrepriseFacturanteUIView()
		{
		}
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures CodeNouvelleEntreprise.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeNouvelleEntreprise { get { return this.GetValue<string>(CodeNouvelleEntrepriseProperty); } set { this.SetValue<string>(CodeNouvelleEntrepriseProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id { get { return this.GetValue<System.Guid>(IdProperty); } set { this.SetValue<System.Guid>(IdProperty, value); } }
		/// <summary>
		/// Obtient l'instance de propriété pointeur vers les EntitiesView de ParametresEntreprise.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamNouvelleEntrepriseFacturanteView ParametresEntreprise { get { return this.GetValue<ParamNouvelleEntrepriseFacturanteView>(ParametresEntrepriseProperty); } }
	}
}
