using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact
{
	public partial class MoyenContactView
	{
		/// <summary>
		/// Instance propriété concernant les EntitiesView de MoyenContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<MoyenContact, MoyenContactView> MoyenContactViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<MoyenContact, MoyenContactView>();
		/// <summary>
		/// Propriété Code de MoyenContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MoyenContact, MoyenContactView, string> CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MoyenContact, MoyenContactView, string>("Code");
		/// <summary>
		/// Propriété Libelle de MoyenContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MoyenContact, MoyenContactView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<MoyenContact, MoyenContactView, string>("Libelle");
	}
	/// <summary>
	/// Vue de MoyenContact.
	/// </summary>
	public partial class MoyenContactView : Lanlavik.Windows.Data.EntityViewBase<MoyenContact>
	{
		/// <summary>
		/// Initialise une nouvelle instance de MoyenContactView.
		/// </summary>
		public MoyenContactView()
		{
		}
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Code.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code { get { return this.GetValue<string>(CodeProperty); } set { this.SetValue<string>(CodeProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures Libelle.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle { get { return this.GetValue<string>(LibelleProperty); } set { this.SetValue<string>(LibelleProperty, value); } }
	}
}
