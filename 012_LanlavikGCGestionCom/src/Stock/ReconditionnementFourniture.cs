using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Entité représentant la fourniture d'un reconditionnement
	/// </summary>
	[DataContract]
	public class ReconditionnementFourniture
	{
		#region Attributs

		[DataMember]
		public Guid DepotId { get; set; }

		[DataMember]
		public Nullable<Guid> EmplacementId { get; set; }

		[DataMember]
		public Nullable<Guid> FournisseurId { get; set; }

		/// <summary>
		/// Key of the supply line within its repackaging.
		/// </summary>
		[Key]
		[DataMember]
		public Guid Id { get; set; }

		/// <summary>
		/// Id du lot. (Obligatoire)
		/// </summary>
		[DataMember]
		public Nullable<Guid> LotId { get; set; }
		
		/// <summary>
		/// PMPA du produit.
		/// </summary>
		[DataMember]
		public double Pmpa { get; set; }

		/// <summary>
		/// Id du produit.
		/// </summary>
		[DataMember]
		public Guid ProduitId { get; set; }

		/// <summary>
		/// Quantité.
		/// </summary>
		[DataMember]
		public double Quantite { get; set; }

		/// <summary>
		/// Quantité disponible en stock
		/// </summary>
		[DataMember]
		public double QuantiteDispo { get; set; }

		/// <summary>
		/// Unité de stock
		/// </summary>
		[DataMember]
		public string UniteStockId { get; set; }

		#endregion Attributs
	}
}
