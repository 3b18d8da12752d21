using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact
{
	public partial class TypeDeContactView
	{
		/// <summary>
		/// Instance propriété concernant les EntitiesView de TypeDeContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TypeDeContact, TypeDeContactView> TypeDeContactViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TypeDeContact, TypeDeContactView>();
		/// <summary>
		/// Propriété MoyenContact de TypeDeContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<TypeDeContact, TypeDeContactView, MoyenContact, MoyenContactView> MoyenContactProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<TypeDeContact, TypeDeContactView, MoyenContact, MoyenContactView>("MoyenContact");
		/// <summary>
		/// Propriété UtilisationMoyenContact de TypeDeContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TypeDeContact, TypeDeContactView, TypeContactEnum> UtilisationMoyenContactProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TypeDeContact, TypeDeContactView, TypeContactEnum>("UtilisationMoyenContact");
		/// <summary>
		/// Propriété IdFictifOutils de TypeDeContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TypeDeContact, TypeDeContactView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TypeDeContact, TypeDeContactView, System.Guid>("IdFictifOutils");
	}
	/// <summary>
	/// Vue de TypeDeContact.
	/// </summary>
	public partial class TypeDeContactView : Lanlavik.Windows.Data.EntityViewBase<TypeDeContact>
	{
		/// <summary>
		/// Initialise une nouvelle instance de TypeDeContactView.
		/// </summary>
		public TypeDeContactView()
		{
		}
		/// <summary>
		/// Obtient l'instance de propriété pointeur vers les EntitiesView de MoyenContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public MoyenContactView MoyenContact { get { return this.GetValue<MoyenContactView>(MoyenContactProperty); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures UtilisationMoyenContact.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeContactEnum UtilisationMoyenContact { get { return this.GetValue<TypeContactEnum>(UtilisationMoyenContactProperty); } set { this.SetValue<TypeContactEnum>(UtilisationMoyenContactProperty, value); } }
		/// <summary>
		/// Obtient ou définit l'instance de propriété listes déroulantes en valeurs pures IdFictifOutils.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid IdFictifOutils { get { return this.GetValue<System.Guid>(IdFictifOutilsProperty); } set { this.SetValue<System.Guid>(IdFictifOutilsProperty, value); } }
	}
}
