namespace Lanlavik.GC.ComptaMat.Declarations
{
    using Lanlavik.Common;
    using Lanlavik.Data;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Classe de persistance d'InventaireFinCpgDetail
    /// </summary>
	[DataContract]
	public class InventaireFinCpgDetail
	{
		#region Public
		/// <summary>
		/// Identifiant
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Clef étrangère d'InventaireFinCpg
		/// </summary>
		[DataMember]
		public Guid InventaireFinCpgId { get; set; }

		/// <summary>
		/// Clef étrangère de Produit
		/// </summary>
		[DataMember]
		public Guid ProduitId { get; set; }

		/// <summary>
		/// Clef étrangère de VinAlc
		/// </summary>
		[DataMember]
		public Guid VinAlcId { get; set; }

		/// <summary>
		/// Clef étrangère de Millesime
		/// </summary>
		[DataMember]
		public Nullable<Guid> MillesimeId { get; set; }

		/// <summary>
		/// Clef étrangère de Campagne
		/// </summary>
		[DataMember]
		public Guid CampagneId { get; set; }

		/// <summary>
		/// Clef étrangère de DRM
		/// </summary>
		[DataMember]
		public Nullable<Guid> DRMId { get; set; }

		/// <summary>
		/// Clef étrangère de TypeContenant
		/// </summary>
		[DataMember]
		public string TypeContenantId { get; set; }

		/// <summary>
		/// Clef étrangère de DetentionDroit
		/// </summary>
		[DataMember]
		public string DetentionDroitId { get; set; }

		/// <summary>
		/// Clef étrangère de EtatFiscalLoge
		/// </summary>
		[DataMember]
		public string EtatFiscalLogeId { get; set; }

		/// <summary>
		/// Clef étrangère de EntrFisc
		/// </summary>
		[DataMember]
		public Guid EntrFiscId { get; set; }

		/// <summary>
		/// Date
		/// </summary>
		[DataMember]
		public DateTime Dt { get; set; }

		/// <summary>
		/// Centilisation
		/// </summary>
		[DataMember]
		public decimal Centilisation { get; set; }

		/// <summary>
		/// Volume
		/// </summary>
		[DataMember]
		public decimal Volume { get; set; }

		/// <summary>
		/// Quantité
		/// </summary>
		[DataMember]
		public double Quantite { get; set; }

		/// <summary>
		/// Degré
		/// </summary>
		[DataMember]
		public double Degre { get; set; }

		/// <summary>
		/// Compteur douane
		/// </summary>
		[DataMember]
		public Nullable<int> CompteurDouane { get; set; }

		/// <summary>
		/// Type commercialisation
		/// </summary>
		[DataMember]
		public TypeCommercialisationEnum TypeCommercialisationId { get; set; }
		#endregion
	}
}
