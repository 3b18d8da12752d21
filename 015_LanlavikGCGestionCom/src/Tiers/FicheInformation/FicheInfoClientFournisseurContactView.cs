using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	public class FicheInfoClientFournisseurContactView : EntityViewBase<FicheInfoClientFournisseurContact>
	{
		public string NomPrenomContact
		{
			get {
				return Nom + " " + Prenom;
			}
		}	
	
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView> FicheInfoClientFournisseurContactViewInstance = new EntityInstanceProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView>();

		#region Email
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string> EmailProperty = new EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string>("Email");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Email
		{
			get
			{
				return GetValue(EmailProperty);
			}
			set
			{
				SetValue(EmailProperty, value);
			}
		}
		#endregion // Email
		#region Id
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, System.Guid> IdProperty = new EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, System.Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}
		#endregion // Id
		#region Nom
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string> NomProperty = new EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string>("Nom");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Nom
		{
			get
			{
				return GetValue(NomProperty);
			}
			set
			{
				SetValue(NomProperty, value);
			}
		}
		#endregion // Nom
		#region Prenom
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string> PrenomProperty = new EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string>("Prenom");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Prenom
		{
			get
			{
				return GetValue(PrenomProperty);
			}
			set
			{
				SetValue(PrenomProperty, value);
			}
		}
		#endregion // Prenom
		#region Responsabilite
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, ResponsabiliteContactEnum> ResponsabiliteProperty = new EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, ResponsabiliteContactEnum>("Responsabilite");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ResponsabiliteContactEnum Responsabilite
		{
			get
			{
				return GetValue(ResponsabiliteProperty);
			}
			set
			{
				SetValue(ResponsabiliteProperty, value);
			}
		}
		#endregion // Responsabilite
		#region Telephone
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string> TelephoneProperty = new EntityValueProperty<FicheInfoClientFournisseurContact, FicheInfoClientFournisseurContactView, string>("Telephone");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Telephone
		{
			get
			{
				return GetValue(TelephoneProperty);
			}
			set
			{
				SetValue(TelephoneProperty, value);
			}
		}
		#endregion // Telephone
	}
}
