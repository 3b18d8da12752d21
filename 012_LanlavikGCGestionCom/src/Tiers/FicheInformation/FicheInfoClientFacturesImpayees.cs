using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
	/// <summary>
	/// Informations sur les factures impayées des fiches info client
	/// </summary>
	[DataContract]
	public class FicheInfoClientFacturesImpayees
	{
		/// <summary>
		/// Code de la devise
		/// </summary>
		[DataMember]
		public string CodeDeviseFacture { get; set; }

		/// <summary>
		/// Date de la plus ancienne facture
		/// </summary>
		[DataMember]
		public DateTime DatePlusAncienneFacture { get; set; }

		/// <summary>
		/// Montant Toutes taxes comprises de la plus ancienne facture. Mapping XML : "xxx.xx"
		/// </summary>
		[DataMember]
		public float MontantTTCPlusAncienneFacture { get; set; }

		/// <summary>
		/// Nombre de facture impayées et échues
		/// </summary>
		[DataMember]
		public int NombreDeFactureImpayees { get; set; }

		/// <summary>
		/// Id Fictif permettant d'identifier rapidement l'objet dans les collections d'outils
		/// </summary>
		[DataMember, Key]
		public Guid IdFictifOutils { get { return _idFictifOutils; } private set { _idFictifOutils = value; } }
		/// <summary>
		/// This id is a DataMember, so it travels with the object. A deserialized copy keeps the
		/// sender's id instead of getting a new one.
		/// </summary>
		private Guid _idFictifOutils = Guid.NewGuid();

		/// <summary>
		/// Numéro du document de la plus ancienne facture, Mapping XML : "NumDocFac"
		/// </summary>
		[DataMember]
		public string NumeroPlusAncienneFacture { get; set; }

		/// <summary>
		/// Type de facturation de la plus ancienne facture
		/// </summary>
		[DataMember]
		public string TypeFacturationPlusAncienneFacture { get; set; }

		/// <summary>
		/// Montant total dû des factures en Euros
		/// </summary>
		[DataMember]
		public float MontantTotalDesFactures { get; set; }
	}
}
