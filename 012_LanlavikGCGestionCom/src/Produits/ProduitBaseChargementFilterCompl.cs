#pragma warning disable 1591

using System;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Filter complémentaire pour les produits.
	/// </summary>
	[System.Runtime.Serialization.DataContract()]
	public class ProduitBaseChargementFilterCompl
	{
		/// <summary>
		/// Identifiant du stock société
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> StockSocieteId { get; set; }

		/// <summary>
		/// Identifiant du stock dépôt
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public Nullable<Guid> StockDepotId { get; set; }

		/// <summary>
		/// Identifiant de la catégorie tarifaire
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public string CategTarifaire { get; set; }

		/// <summary>
		/// Type du produit
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public TypeProduitEnum TypeProduit { get; set; }

		/// <summary>
		/// This value is carried with the other complementary filters. Being a bool, it defaults to
		/// false when the member is absent.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public bool ReprendreDepotArticle { get; set; }
	}
}

#pragma warning restore 1591
