using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Informations sur les contacts des fiches info client fournisseur
	/// </summary>
	[DataContract]
	public class FicheInfoClientFournisseurContact
	{
		/// <summary>
		/// Correspond à l'email
		/// </summary>
		[DataMember]
		public string Email { get; set; }

		/// <summary>
		/// Correspond à l'identifiant du contact
		/// </summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Correspond au nom du contact
		/// </summary>
		[DataMember]
		public string Nom { get; set; }

		/// <summary>
		/// Correspond au prénom du contact
		/// </summary>
		[DataMember]
		public string Prenom { get; set; }

		/// <summary>
		/// Correspond au responsabilite du contact
		/// </summary>
		[DataMember]
		public ResponsabiliteContactEnum Responsabilite { get; set; }

		/// <summary>
		/// Correspond au Téléphone du contact
		/// </summary>
		[DataMember]
		public string Telephone { get; set; }
	}
}
