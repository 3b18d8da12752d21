using System;

namespace Lanlavik.GC.GestionCom.Concerto
{
	/// <summary>
	/// Liste des codes des Type de produits renvoyés par Autorité Compétente (certificats).
	/// </summary>
	public static class TypeProduitConcertoCode
	{
		/// <summary>
		/// Produit Cognac.
		/// </summary>
		public static readonly string Cognac = "COG";
		/// <summary>
		/// Produit Pineau.
		/// </summary>
		public static readonly string Pineau = "PIN";
		/// <summary>
		/// Produit Divers.
		/// </summary>
		public static readonly string Divers = "DIV";
		/// <summary>
		/// Produit Armagnac.
		/// </summary>
		public static readonly string Armagnac = "ARM";
		/// <summary>
		/// Produit Floc.
		/// </summary>
		public static readonly string FlocGasgogne = "FLO";
	}
}
