using System;
using IpTools.EFSerializer.Attributes;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Entité ColisageDetail
	/// </summary>
	[DataContract()]
	public class ColisageDetail : IColisageDetail
	{
		#region Membres de IColisageDetail

		/// <summary>
		/// Id
		/// </summary>
		[Key()]
		[DataMember()]
		public Guid Id { get; set; }

		/// <summary>
		/// Colisage
		/// </summary>
		[DataMember()]
		public Guid ColisageId { get; set; }

		/// <summary>
		/// Détail document
		/// </summary>
		[DataMember()]
		public Guid? DocDetailId { get; set; }

		/// <summary>
		/// Produit
		/// </summary>
		[DataMember()]
		public Guid? ProduitId { get; set; }

		/// <summary>
		/// Lot
		/// </summary>
		[DataMember()]
		public Guid? LotId { get; set; }

		/// <summary>
		/// Quantité par colis
		/// </summary>
		[DataMember()]
		public double QtParColis { get; set; }

		/// <summary>
		/// Libellé substitué
		/// </summary>
		[DataMember()]
		public string LibSubst { get; set; }

		/// <summary>
		/// Poids brut du colis
		/// </summary>
		[DataMember()]
		public double PoidsBrut { get; set; }

		/// <summary>
		/// Poids net du colis
		/// </summary>
		[DataMember()]
		public double PoidsNet { get; set; }

		/// <summary>
		/// Conditionnement
		/// </summary>
		[DataMember()]
		public Guid ConditionnementId { get; set; }

		/// <summary>
		/// Code GTIN
		/// </summary>
		[DataMember()]
		public String GTIN { get; set; }

		/// <summary>
		/// Volume
		/// </summary>
		[DataMember()]
		public decimal? Volume { get; set; }

		/// <summary>
		/// Quantité équivalente 75cl, utilisée pour le calcul des taxes alcools 
		/// </summary>
		[DataMember()]
		public decimal? QuantiteEq75 { get; set; }

		/// <summary>
		/// Date Limite d'utilisation optimale
		/// </summary>
		[DataMember()]
		public DateTime? DLUO { get; set; }

		/// <summary>
		/// Date Limite de consommation
		/// </summary>
		[DataMember()]
		public DateTime? DLC { get; set; }

		/// <summary>
		/// Identifiant unique du donneur d’ordre
		/// </summary>
		[DataMember()]
		public int LibarId { get; set; }

		/// <summary>
		/// Article associé
		/// </summary>
		[DataMember()]
		public int? ArtAssEnId { get; set; }

		/// <summary>
		/// Numéro d'ordre du composant dans l'ensemble
		/// </summary>
		[DataMember()]
		public int NrOrdre { get; set; }

		#endregion

	}
}
