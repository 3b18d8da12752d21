using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC.Odyssey
{
	#region MotDePasse
	/// <summary>
	/// Classe métier permettant de stocker les informations relatives au mot de passe d'un compte Odyssey.
	/// </summary>
	[DataContract]
	public class MotDePasse
	{
		#region Propriétés

		/// <summary>
		/// Type de mot de passe.
		/// </summary>
		[DataMember(Name = "Type")]
		public int Type { get; set; }

		/// <summary>
		/// Mot de passe saisi.
		/// </summary>
		[DataMember(Name = "Password")]
		public string Password { get; set; }

		#endregion Propriétés
	}
	#endregion MotDePasse

	#region CaracteristiquesCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les caractéristiques d'un compte Odyssey.
	/// </summary>
	[DataContract]
	public class CaracteristiquesCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Identifiant du service à activer.
		/// </summary>
		[DataMember(Name = "FeatureId")]
		public int OptionId { get; set; }

		/// <summary>
		/// Le type de travail.
		/// </summary>
		[DataMember(Name = "JobType")]
		public string JobType { get; set; }

		/// <summary>
		/// Paramètres du compte.
		/// </summary>
		[DataMember(Name = "Parameter")]
		public ParametresCompteOdyssey Parametres { get; set; }

		#endregion Propriétés
	}
	#endregion CaracteristiquesCompteOdyssey

	#region CreationCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations pour la création d'un compte Odyssey.
	/// </summary>
	[DataContract]
	public class CreationCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Informations relatives à l'utilisateur admin Odyssey.
		/// </summary>
		[DataMember(Name = "Users")]
		public List<InfosUtilisateurCompteOdyssey> InformationsUtilisateurs { get { return _informationsUtilisateurs; } private set { _informationsUtilisateurs = value; } }
		/// <summary>
		/// The DataMember name "Users" is the wire name expected by the external service, so
		/// renaming the property is harmless but changing Name breaks the exchange. The list is
		/// null after deserialization if "Users" is absent.
		/// </summary>
		private List<InfosUtilisateurCompteOdyssey> _informationsUtilisateurs = new List<InfosUtilisateurCompteOdyssey>();

		/// <summary>
		/// Informations sur le compte Odyssey.
		/// </summary>
		[DataMember(Name = "Account")]
		public InfosCompteOdyssey Informations { get; set; }

		/// <summary>
		/// Informations sur les caractéristiques du compte Odyssey.
		/// </summary>
		[DataMember(Name = "Features")]
		public List<CaracteristiquesCompteOdyssey> Caracteristiques { get { return _caracteristiques; } private set { _caracteristiques = value; } }
		/// <summary>
		/// The wire name is "Features", and each entry maps OptionId to "FeatureId".
		/// Deserialization skips the initializer, so a reply without "Features" leaves this null.
		/// </summary>
		private List<CaracteristiquesCompteOdyssey> _caracteristiques = new List<CaracteristiquesCompteOdyssey>();

		#endregion Propriétés
	}
	#endregion CreationCompteOdyssey

	#region InfosCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations pour la création d'un compte Odyssey.
	/// </summary>
	[DataContract]
	public class InfosCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Le groupe de facturation.
		/// </summary>
		[DataMember(Name = "BillingGroup")]
		public int GroupeFacturation { get; set; }

		/// <summary>
		/// La ville.
		/// </summary>
		[DataMember(Name = "City")]
		public string Ville { get; set; }

		/// <summary>
		/// Le nom d'entreprise.
		/// </summary>
		[DataMember(Name = "CompanyName")]
		public string NomEntreprise { get; set; }

		/// <summary>
		/// Le numéro de fax.
		/// </summary>
		[DataMember(Name = "Fax")]
		public string Fax { get; set; }

		/// <summary>
		/// Le numéro de téléphone fixe.
		/// </summary>
		[DataMember(Name = "Phone")]
		public string TelFixe { get; set; }

		/// <summary>
		/// Le pays.
		/// </summary>
		[DataMember(Name = "State")]
		public string Pays { get; set; }

		/// <summary>
		/// L'adresse 1.
		/// </summary>
		[DataMember(Name = "Street1")]
		public string Adresse1 { get; set; }

		/// <summary>
		/// L'adresse 2.
		/// </summary>
		[DataMember(Name = "Street2")]
		public string Adresse2 { get; set; }

		/// <summary>
		/// Le code postal.
		/// </summary>
		[DataMember(Name = "Zip")]
		public string CodePostal { get; set; }

		#endregion Propriétés
	}
	#endregion InfosCompteOdyssey

	#region InfosSousCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations d'un sous compte.
	/// </summary>
	[DataContract]
	public class InfosSousCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Groupe de facturation.
		/// </summary>
		[DataMember(Name = "BillingGroup")]
		public int GroupeFacturation { get; set; }

		/// <summary>
		/// Ville.
		/// </summary>
		[DataMember(Name = "City")]
		public string Ville { get; set; }

		/// <summary>
		/// Nom de l'entreprise.
		/// </summary>
		[DataMember(Name = "CompanyName")]
		public string NomEntreprise { get; set; }

		/// <summary>
		/// Numéro client.
		/// </summary>
		[DataMember(Name = "CustomerNumber")]
		public int CustomerNumber { get; set; }

		/// <summary>
		/// Numéro de fax.
		/// </summary>
		[DataMember(Name = "Fax")]
		public string Fax { get; set; }

		/// <summary>
		/// Numéro de téléphone fixe.
		/// </summary>
		[DataMember(Name = "Phone")]
		public string TelFixe { get; set; }

		/// <summary>
		/// Pays.
		/// </summary>
		[DataMember(Name = "State")]
		public string Pays { get; set; }

		/// <summary>
		/// Adresse 1.
		/// </summary>
		[DataMember(Name = "Street1")]
		public string Adresse1 { get; set; }

		/// <summary>
		/// Adresse 2.
		/// </summary>
		[DataMember(Name = "Street2")]
		public string Adresse2 { get; set; }

		/// <summary>
		/// Code postal.
		/// </summary>
		[DataMember(Name = "Zip")]
		public string CodePostal { get; set; }

		#endregion Propriétés
	}
	#endregion InfosSousCompteOdyssey

	#region InfosUtilisateurCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations relatives à un compte d'utilisateur Odyssey.
	/// </summary>
	[DataContract]
	public class InfosUtilisateurCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Le mot de passe de l'utilisateur.
		/// </summary>
		[DataMember(Name = "Password")]
		public MotDePasse MotDePasse { get; set; }

		/// <summary>
		/// Numéro client.
		/// </summary>
		[DataMember(Name = "CustomerNumber")]
		public int CustomerNumber { get; set; }

		/// <summary>
		/// Email.
		/// </summary>
		[DataMember(Name = "Email")]
		public string Email { get; set; }

		/// <summary>
		/// Indique l'accès au site web.
		/// </summary>
		[DataMember(Name = "Enabled")]
		public bool AccesSiteWeb { get; set; }

		/// <summary>
		/// Numéro de fax.
		/// </summary>
		[DataMember(Name = "Fax")]
		public string Fax { get; set; }

		/// <summary>
		/// Prénom.
		/// </summary>
		[DataMember(Name = "First")]
		public string Prenom { get; set; }

		/// <summary>
		/// L'utilisateur est administrtateur ?
		/// </summary>
		[DataMember(Name = "IsAdmin")]
		public bool EstAdmin { get; set; }

		/// <summary>
		/// Nom.
		/// </summary>
		[DataMember(Name = "Last")]
		public string Nom { get; set; }

		/// <summary>
		/// Login.
		/// </summary>
		[DataMember(Name = "Login")]
		public string LogOn { get; set; }

		/// <summary>
		/// Middle.
		/// </summary>
		[DataMember(Name = "Middle")]
		public string Middle { get; set; }

		/// <summary>
		/// Numéro de téléphone mobile.
		/// </summary>
		[DataMember(Name = "Mobile")]
		public string TelMobile { get; set; }

		/// <summary>
		/// Numéro de téléphone fixe.
		/// </summary>
		[DataMember(Name = "Phone")]
		public string TelFixe { get; set; }

		/// <summary>
		/// Salutation.
		/// </summary>
		[DataMember(Name = "Salutation")]
		public string Salutation { get; set; }

		/// <summary>
		/// Titulte.
		/// </summary>
		[DataMember(Name = "Title")]
		public string Titre { get; set; }

		#endregion Propriétés
	}
	#endregion InfosUtilisateurCompteOdyssey

	#region ListeEmailsDesabonnesOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les emails désabonnés d'une liste Odyssey.
	/// </summary>
	[DataContract]
	public class ListeEmailsDesabonnesOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Informations sur les emails désabonnés.
		/// </summary>
		[DataMember(Name = "Resources")]
		public List<EmailDesabonneOdyssey> EmailsDesabonnes { get { return _emailsDesabonnes; } private set { _emailsDesabonnes = value; } }
		/// <summary>
		/// The unsubscribed addresses arrive under "Resources". Code reading a reply should expect
		/// null here when the service sends no such member, because the initializer does not run on
		/// deserialization.
		/// </summary>
		private List<EmailDesabonneOdyssey> _emailsDesabonnes = new List<EmailDesabonneOdyssey>();

		#endregion Propriétés
	}
	#endregion ListeEmailsDesabonnesOdyssey

	#region ListeTiersOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les types de liste pour le tiers Odyssey.
	/// </summary>
	[DataContract]
	public class ListeTiersOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Contenu dans la liste Odyssey.
		/// </summary>
		[DataMember(Name = "Content")]
		public string Contenu { get; set; }

		/// <summary>
		/// Nom de la liste Odyssey.
		/// </summary>
		[DataMember(Name = "Name")]
		public string Nom { get; set; }

		#endregion Propriétés
	}
	#endregion ListeTiersOdyssey

	#region EmailDesabonneOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les information sur l'email désabonné.
	/// </summary>
	[DataContract]
	public class EmailDesabonneOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Email désabonné.
		/// </summary>
		[DataMember(Name = "Address")]
		public string Email { get; set; }
		#endregion Propriétés
	}
	#endregion EmailDesabonneOdyssey

	#region InfosListeDesabonnementOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations d'une liste de désabonnement.
	/// </summary>
	[DataContract]
	public class InfosListeDesabonnementOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Identifiant de la liste Odyssey.
		/// </summary>
		[DataMember(Name = "Id")]
		public string IdListeOdyssey { get; set; }

		/// <summary>
		/// Média Odyssey.
		/// </summary>
		[DataMember(Name = "Media")]
		public string Media { get; set; }

		/// <summary>
		/// Nombre d'adresse dans la liste Odyssey.
		/// </summary>
		[DataMember(Name = "NbAddresses")]
		public int NbAdresses { get; set; }
		#endregion Propriétés
	}
	#endregion InfosListeDesabonnementOdyssey

	#region ErreurOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations relatives aux erreurs remontées par Odyssey.
	/// </summary>
	[DataContract]
	public class ErreurOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Message remonté par Odyssey.
		/// </summary>
		[DataMember(Name = "Message")]
		public string Message { get; set; }

		#endregion Propriétés
	}
	#endregion ErreurOdyssey
	
	#region ParametresCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les paramètres d'un compte Odyssey.
	/// </summary>
	[DataContract]
	public class ParametresCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Adresse Fax ou Email.
		/// </summary>
		[DataMember(Name = "From")]
		public string Adresse { get; set; }

		/// <summary>
		/// Identifiant du média d'envoi.
		/// </summary>
		[DataMember(Name = "Media")]
		public int Media { get; set; }

		#endregion Propriétés
	}
	#endregion ParametresCompteOdyssey

	#region ReponseCreationCompteOdyssey
	/// <summary>
	/// Classe métier permettant de stocker les informations relatives à la création d'un compte Odyssey.
	/// </summary>
	[DataContract]
	public class ReponseCreationCompteOdyssey
	{
		#region Propriétés

		/// <summary>
		/// Le type du compte.
		/// </summary>
		[DataMember(Name = "AccountType")]
		public int TypeCompte { get; set; }

		/// <summary>
		/// Le groupe de facturation.
		/// </summary>
		[DataMember(Name = "BillingGroup")]
		public int GroupeFacturation { get; set; }

		/// <summary>
		/// La ville.
		/// </summary>
		[DataMember(Name = "City")]
		public string Ville { get; set; }

		/// <summary>
		/// Le nom d'entreprise.
		/// </summary>
		[DataMember(Name = "CompanyName")]
		public string NomEntreprise { get; set; }

		/// <summary>
		/// Numéro client.
		/// </summary>
		[DataMember(Name = "CustomerNumber")]
		public int CustomerNumber { get; set; }

		/// <summary>
		/// Le numéro de fax.
		/// </summary>
		[DataMember(Name = "Fax")]
		public string Fax { get; set; }

		/// <summary>
		/// Indique que le compte est un groupe de facturation.
		/// </summary>
		[DataMember(Name = "IsBillingGroup")]
		public bool EstGroupeFacturation { get; set; }

		/// <summary>
		/// Le numéro de téléphone fixe.
		/// </summary>
		[DataMember(Name = "Phone")]
		public string TelFixe { get; set; }

		/// <summary>
		/// Numéro de vendeur.
		/// </summary>
		[DataMember(Name = "SalesPersonNumber")]
		public int SalesPersonNumber { get; set; }

		/// <summary>
		/// Numéro de SLA.
		/// </summary>
		[DataMember(Name = "Sla")]
		public int Sla { get; set; }

		/// <summary>
		/// Le pays.
		/// </summary>
		[DataMember(Name = "State")]
		public string Pays { get; set; }

		/// <summary>
		/// L'adresse 1.
		/// </summary>
		[DataMember(Name = "Street1")]
		public string Adresse1 { get; set; }

		/// <summary>
		/// L'adresse 2.
		/// </summary>
		[DataMember(Name = "Street2")]
		public string Adresse2 { get; set; }

		/// <summary>
		/// Le code postal.
		/// </summary>
		[DataMember(Name = "Zip")]
		public string CodePostal { get; set; }

		#endregion Propriétés
	}
	#endregion ReponseCreationCompteOdyssey
}
