/*
 * Lists plain column names for the two tables behind a Habillage printout: the main Habillage
 * table and a MatiereSeche table. Every value equals its member name. MatiereSecheColonne holds
 * exactly the same twelve names, in the same order, as the class of that name in
 * ImpressionMisesBtLibelleColonne.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionHabillageLibelleColonne
    {
		/// <summary>
		/// Main table columns. All but HabillageDetailId have a HabillageRG counterpart, where the
		/// suffix is often reworded, e.g. NrOrdre becomes Habillage_OrdreNr.
		/// </summary>
		public static class HabillageColonne
		{
			public static readonly string HabillageDetailId = "HabillageDetailId";
			public static readonly string DtHabillage = "DtHabillage";
			public static readonly string NrHabillage = "NrHabillage";
			public static readonly string NrOrdre = "NrOrdre";
			public static readonly string Commentaire = "Commentaire";
			public static readonly string TbCode = "TbCode";
			public static readonly string TbLib = "TbLib";
			public static readonly string TbQt = "TbQt";
			public static readonly string TbLot = "TbLot";
			public static readonly string TbPu = "TbPu";
			public static readonly string ArticleCode = "ArticleCode";
			public static readonly string ArticleLib = "ArticleLib";
			public static readonly string ArticleQt = "ArticleQt";
			public static readonly string ArticleLot = "ArticleLot";
			public static readonly string ArticlePu = "ArticlePu";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotLib = "DepotLib";
			public static readonly string PresenceMatiereSeche = "PresenceMatiereSeche";
			public static readonly string TbCondiLib = "TbCondiLib";
			public static readonly string TbCondiCode = "TbCondiCode";
			public static readonly string TbChateau = "TbChateau";
			public static readonly string TbMillesime = "TbMillesime";
		}

		/// <summary>
		/// MatiereSeche columns. ProduitId and TiersId have no MatiereSecheRG counterpart, and
		/// FournisseurCode and FournisseurNom appear there under members spelled FournisseursCode
		/// and FournisseursNom.
		/// </summary>
		public static class MatiereSecheColonne
		{
			public static readonly string ProduitId = "ProduitId";
			public static readonly string TiersId = "TiersId";
			public static readonly string ArticleCode = "ArticleCode";
			public static readonly string ArticleLib = "ArticleLib";
			public static readonly string Quantite = "Quantite";
			public static readonly string Pu = "Pu";
			public static readonly string LotMise = "LotMise";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotLib = "DepotLib";
			public static readonly string FournisseurCode = "FournisseurCode";
			public static readonly string FournisseurNom = "FournisseurNom";
			public static readonly string UniteStock = "UniteStock";
		}
	}
}
