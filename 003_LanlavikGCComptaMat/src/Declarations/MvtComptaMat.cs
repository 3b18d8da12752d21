namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.Common;
    using Lanlavik.Data;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

	using IpParametreCst = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.StatutMvtAcciseClient;

	/// <summary>
	/// Classe de persistance d'MvtComptaMat
	/// </summary>
	[DataContract]
	public class MvtComptaMat
	{
		#region Public
		/// <summary>
		/// Mouvement annulé
		/// </summary>
		[DataMember]
		public bool Annule { get; set; }

		/// <summary>
		/// Avec compensation
		/// </summary>
		[DataMember]
		public bool AvecCompensation { get; set; }

		/// <summary>
		/// CP de la vente
		/// </summary>
		[DataMember]
		public string CPVente { get; set; }

		/// <summary>
		/// Date de référence
		/// </summary>
		[DataMember]
		public DateTime DtReference { get; set; }

		/// <summary>
		/// Date système
		/// </summary>
		[DataMember]
		public DateTime DtSysteme { get; set; }

		/// <summary>
		/// Embouteilleur
		/// </summary>
		[DataMember]
		public string Embouteilleur { get; set; }

		/// <summary>
		/// Est une modification de mouvement antérieur
		/// </summary>
		[DataMember]
		public bool? EstModifMvtAnterieur { get; set; }

		/// <summary>
		/// Est ce que le mouvement correspond à un trf depot à depot EF ?
		/// </summary>
		[DataMember]
		public bool EstTrfDepotEntreEF { get; set; }

		/// <summary>
		/// Vente directe
		/// </summary>
		[DataMember]
		public bool EstVenteDirecte { get; set; }

		/// <summary>
		/// Identifiant
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Marquage édition
		/// </summary>
		[DataMember]
		public Guid? MarquageEditionId { get; set; }

		/// <summary>
		/// Mois du paiement de la taxe
		/// </summary>
		[DataMember]
		public DateTime? MoisPaiementTaxe { get; set; }

		/// <summary>
		/// Montant du document
		/// </summary>
		[DataMember]
		public decimal? MontantDocument { get; set; }

		/// <summary>
		/// Reference liaison CSV
		/// </summary>
		[DataMember]
		public string NrReference { get; set; }

		/// <summary>
		/// Observations
		/// </summary>
		[DataMember]
		public string Observations { get; set; }

		/// <summary>
		/// Observations des DRM dématérialisé
		/// </summary>
		[DataMember]
		public string ObservationsDRMDemat { get; set; }

		/// <summary>
		/// Référence pièce
		/// </summary>
		[DataMember]
		public string PieceReference { get; set; }

		/// <summary>
		/// Raison sociale du tiers associé à l'édition du document 
		/// </summary>
		[DataMember]
		public string RaisonSocialeTiersDoc { get; set; }

		/// <summary>
		/// Situation TVA
		/// </summary>
		[DataMember]
		public string SituationTVA { get; set; }

		/// <summary>
		/// Statut des mvts accise client
		/// </summary>
		[DataMember]
		public IpParametreCst? StatutMvtAcciseClient { get; set; }

		/// <summary>
		/// Clef etrangère de Tiers
		/// </summary>
		[DataMember]
		public Guid? TiersId { get; set; }

		/// <summary>
		/// Liste des détails du document
		/// </summary>
		[DataMember]
		public List<MvtComptaMatDetail> Details
		{
			get { return this._details; }
			// Private, so details are added to this list rather than by replacing it. Each detail
			// also carries MvtComptaMatId and a MvtComptaMat back-reference. Neither class sets
			// IsReference, so with default DataContractSerializer settings a detail whose
			// back-reference points to this same movement forms a cycle, and serialisation throws.
			// Keep that back-reference unset when sending the movement.
			private set { this._details = value; }
		}
		/// <summary>
		/// Non-null and empty on a movement built in code. After deserialisation it is null if the
		/// message has no details, because initialisers are skipped.
		/// </summary>
		private List<MvtComptaMatDetail> _details = new List<MvtComptaMatDetail>();

		/// <summary>
		/// Mouvement de cuverie associé à ce mouvement
		/// </summary>
		[DataMember]
		public MvtComptaMatCuverie MvtComptaMatCuverie { get; set; }
		#endregion
	}
}
