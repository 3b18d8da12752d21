namespace Lanlavik.GC.GestionCom.Produits	
{
	/// <summary>
	/// Champs possibles pour filtrer la requête GetArticlesBaseRG
	/// </summary>
	public static class ArticleBaseRGChampCst
	{
		/// <summary>Tri sur le libellé long</summary>
		public static readonly string LibLong = "LibLong";
		/// <summary>Tri sur le libellé long pour l'API Article</summary>
		public static readonly string LibarLib = "Libar_Lib";
		/// <summary>Tri sur le nom Unite d'étiquetage </summary>
		public static readonly string NomUE = "NomUE";
		/// <summary>Tri sur le poids net</summary>
		public static readonly string PoidsNet = "PdNet";
		/// <summary>Tri sur la zone liste 1</summary>
		public static readonly string ZlList1 = "ZlList1";
		/// <summary>Tri sur la zone liste 2</summary>
		public static readonly string ZlList2 = "ZlList2";
		/// <summary>Tri sur la zone liste 3</summary>
		public static readonly string ZlList3 = "ZlList3";
		/// <summary>Tri sur la zone liste 4</summary>
		public static readonly string ZlList4 = "ZlList4";
		/// <summary>Tri sur la zone numérique 1</summary>
		public static readonly string ZlNum1 = "ZlNum1";
		/// <summary>Tri sur la zone numérique 2</summary>
		public static readonly string ZlNum2 = "ZlNum2";
		/// <summary>Tri sur la zone numérique 3</summary>		
		public static readonly string ZlNum3 = "ZlNum3";
		/// <summary>Tri sur la zone numérique 4</summary>
		public static readonly string ZlNum4 = "ZlNum4";
		/// <summary>Tri sur la zone alphanumérique 1</summary>
		public static readonly string ZlAlpha1 = "ZlAlpha1";
		/// <summary>Tri sur la zone alphanumérique 2</summary>
		public static readonly string ZlAlpha2 = "ZlAlpha2";
		/// <summary>Tri sur la zone alphanumérique 3</summary>
		public static readonly string ZlAlpha3 = "ZlAlpha3";
		/// <summary>Tri sur la zone alphanumérique 4</summary>
		public static readonly string ZlAlpha4 = "ZlAlpha4";
		/// <summary>Tri sur la zone date 1</summary>
		public static readonly string ZlDate1 = "ZlDate1";
		/// <summary>Tri sur la zone date 2</summary>
		public static readonly string ZlDate2 = "ZlDate2";
		/// <summary>Tri miniature sur l'image</summary>
		public static readonly string ImagePetite = "Image_Petite";
		/// <summary>Tri moyenne sur l'image</summary>
		public static readonly string ImageMoyenne = "Image_Moyenne";
		/// <summary>Tri sur l'image réelle</summary>
		public static readonly string ImageReelle = "Image_Reelle";
		/// <summary>Tri sur le GTIN de l'article</summary>
		public static readonly string GTIN = "GTIN";
		/// <summary>Tri sur la description de l'article</summary>
		public static readonly string Description = "Description";
		/// <summary>Tri sur la description détaillée</summary>
		public static readonly string DescriptionDetaillee = "DescriptionDetaillee";
		/// <summary>Tri sur le conseil de l'article</summary>
		public static readonly string Conseil = "Conseil";
		/// <summary>Tri sur le poids net dynamique</summary>
		public static readonly string PoidsNetDynamique = "PoidsNetDynamique";
		/// <summary>Tri sur la  tare dynamique</summary>
		public static readonly string TareDynamique = "TareDynamique";
		/// <summary>Tri sur le volume dynamique</summary>
		public static readonly string VolumeDynamique = "VolumeDynamique";
		/// <summary>Tri sur cubage emballage</summary>
		public static readonly string EmbalCubage = "EmbalCubage";
		/// <summary>Tri sur le type de circulation spécifique au vins  </summary>
		public static readonly string TypeCirculation = "TypeCirculation";
	}
}
