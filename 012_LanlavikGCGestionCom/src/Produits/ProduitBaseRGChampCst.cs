using System;

#pragma warning disable 1591



namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Filtres valorisés sur les données des fiches produits
	/// Classe de tris pour ProduitBaseListGet()
	/// </summary>
	public static class ProduitBaseRGChampCst
	{
		/// <summary>
		/// Id
		/// </summary>
		public static readonly string ProduitId = "Id";
		/// <summary>
		/// Code article
		/// </summary>
		public static readonly string Code = "Code";
		/// <summary>
		/// Abrege
		/// </summary>
		public static readonly string CodeAbrege = "CodeCourt";
		/// <summary>
		/// LibelleCourt
		/// </summary>
		public static readonly string LibelleCourt = "LibelleCourt";
		/// <summary>
		/// TypeProduitParadox
		/// </summary>
		public static readonly string TypeProduitParadox = "TypeProduitParadox";
		/// <summary>
		/// ArticleCompose
		/// </summary>
		public static readonly string ArticleCompose = "ArticleCompose";
		/// <summary>
		/// Quantité colis
		/// </summary>
		public static readonly string QuantiteColis = "QuantiteColis";
		/// <summary>
		/// Cubage
		/// </summary>
		public static readonly string Cubage = "Cubage";
		/// <summary>
		/// Car1
		/// </summary>
		public static readonly string Car1 = "Car1";
		/// <summary>
		/// Car2
		/// </summary>
		public static readonly string Car2 = "Car2";
		/// <summary>
		/// Car3
		/// </summary>
		public static readonly string Car3 = "Car3";
		/// <summary>
		/// Car4
		/// </summary>
		public static readonly string Car4 = "Car4";
		/// <summary>
		/// Car5
		/// </summary>
		public static readonly string Car5 = "Car5";
		/// <summary>
		/// Car6
		/// </summary>
		public static readonly string Car6 = "Car6";
		/// <summary>
		/// Car7
		/// </summary>
		public static readonly string Car7 = "Car7";
		/// <summary>
		/// Car8
		/// </summary>
		public static readonly string Car8 = "Car8";
		/// <summary>
		/// Car9
		/// </summary>
		public static readonly string Car9 = "Car9";
		/// <summary>
		/// StructureON
		/// </summary>
		public static readonly string StructureON = "StructureON";
		/// <summary>
		/// DegréArticleAlcool
		/// </summary>
		public static readonly string Degre = "Degre";
		/// <summary>
		/// Tare
		/// </summary>
		public static readonly string Tare = "Tare";
		/// <summary>
		/// Volume
		/// </summary>
		public static readonly string Volume = "Volume";
		/// <summary>
		/// CondiProduitId
		/// </summary>
		public static readonly string CondiProduitId = "CondiProduitId";
		/// <summary>
		/// EmbalProduitId
		/// </summary>
		public static readonly string EmbalProduitId = "EmbalProduitId";
		/// <summary>
		/// AConsigner
		/// </summary>
		public static readonly string AConsigner = "AConsigner";
		/// <summary>
		/// AConsignerON
		/// </summary>
		public static readonly string AConsignerON = "AConsignerON";
		/// <summary>
		/// CodeBarre
		/// </summary>
		public static readonly string CodeBarre = "CodeBarre";
		/// <summary>
		/// Millesime
		/// </summary>
		public static readonly string Millesime = "Millesime";
	}
}

#pragma warning restore 1591
