using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Fiche d'information des clients
	/// </summary>
	[DataContract]
	public class FicheInfoClientFournisseur
	{
		/// <summary>
		/// Code
		/// </summary>
		[DataMember]
		public string Code { get; set; }

		/// <summary>
		/// Email
		/// </summary>
		[DataMember]
		public string Email { get; set; }

		/// <summary>
		/// Identifiant de la fiche interaction informations client
		/// </summary>
		[DataMember, Key]
		public Guid Id { get; set; }

		/// <summary>
		/// Nom
		/// </summary>
		[DataMember]
		public string Nom { get; set; }

		/// <summary>
		/// Prénom
		/// </summary>
		[DataMember]
		public string Prenom { get; set; }

		/// <summary>
		/// Téléphone
		/// </summary>
		[DataMember]
		public string Telephone { get; set; }

		/// <summary>
		/// Titre
		/// </summary>
		[DataMember]
		public Guid? Titre { get; set; }

		/// <summary>
		/// Type Denomination
		/// </summary>
		[DataMember]
		public TypeDenomination TypeDenomination { get; set; }

		/// <summary>
		/// Dernier document
		/// </summary>
		[DataMember]
		public FicheInfoClientFournisseurDernierDocument DernierDocument { get; set; }

		/// <summary>
		/// Collection d'informations sur les contacts des fiches info clients
		/// </summary>
		[DataMember]
		public List<FicheInfoClientFournisseurContact> FicheInformationContact
		{
			// The serializer writes through the private setter. Callers should add contacts to the
			// existing list rather than replace it.
			get { return _ficheInformationContact; }
			private set { _ficheInformationContact = value; }
		}
		/// <summary>
		/// Starts empty, so a sheet with no contacts sends an empty list. Objects read back from a
		/// payload missing this member may hold null.
		/// </summary>
		private List<FicheInfoClientFournisseurContact> _ficheInformationContact = new List<FicheInfoClientFournisseurContact>();
	}
}
