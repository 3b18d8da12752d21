/*
 * Lists plain column names for the three tables behind a MisesBt printout: the main MisesBt table,
 * a LotBouteille table and a MatiereSeche table. Every value equals its member name. Apart from
 * identifier columns, each has a counterpart in ImpressionMisesBtRG, mostly under a reworded
 * suffix.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionMisesBtLibelleColonne
    {
		/// <summary>
		/// Main table columns. MiseBtId and TiersId have no MisesBtRG entry, and several are
		/// reworded there, e.g. DepotBtCode becomes MiseBouteille_LotDepotCode.
		/// </summary>
		public static class MisesBtColonne
		{
			public static readonly string MiseBtId = "MiseBtId";
			public static readonly string Dt = "Dt";
			public static readonly string Nr = "Nr";
			public static readonly string NrOrdre = "NrOrdre";
			public static readonly string DepotCode = "DepotCode";
			public static readonly string DepotLib = "DepotLib";
			public static readonly string DepotBtCode = "DepotBtCode";
			public static readonly string DepotBtLib = "DepotBtLib";
			public static readonly string FournisseurCode = "FournisseurCode";
			public static readonly string FournisseurNom = "FournisseurNom";
			public static readonly string FournisseurTitre = "FournisseurTitre";
			public static readonly string FournisseurPrenom = "FournisseurPrenom";
			public static readonly string FamilleCode = "FamilleCode";
			public static readonly string FamilleLib = "FamilleLib";
			/// <summary>
			/// ArticleVracCode and ArticleVracLib map to MiseBouteille_ArticleCode and
			/// MiseBouteille_ArticleLibelle, dropping Vrac from the row name.
			/// </summary>
			public static readonly string ArticleVracCode = "ArticleVracCode";
			public static readonly string ArticleVracLib = "ArticleVracLib";
			public static readonly string Millesime = "Millesime";
			public static readonly string Chateau = "Chateau";
			public static readonly string Cuve = "Cuve";
			public static readonly string Volume = "Volume";
			public static readonly string Lot = "Lot";
			public static readonly string Prix = "Prix";
			public static readonly string Degre = "Degre";
			public static readonly string Observations = "Observations";
			public static readonly string TiersId = "TiersId";
		}

		/// <summary>
		/// LotBouteille columns. MiseBtDetailId is the only one with no LotBtRG entry.
		/// </summary>
		public static class LotBouteilleColonne
		{
			public static readonly string MiseBtDetailId = "MiseBtDetailId";
			public static readonly string ArticleCode = "ArticleCode";
			public static readonly string ArticleLib = "ArticleLib";
			public static readonly string Quantite = "Quantite";
			public static readonly string Volume = "Volume";
			public static readonly string LotMise = "LotMise";
			public static readonly string Pu = "Pu";
			public static readonly string ConditionnementCode = "ConditionnementCode";
			public static readonly string ConditionnementLib = "ConditionnementLib";
			public static readonly string LotBt = "LotBt";
			public static readonly string PresenceMatiereSeche = "PresenceMatiereSeche";
			public static readonly string DernierLot = "DernierLot";
			public static readonly string ContreEtiquette = "ContreEtiquette";
		}

		/// <summary>
		/// MatiereSeche columns, the same twelve values as MatiereSecheColonne in
		/// ImpressionHabillageLibelleColonne. ProduitId and TiersId have no row name.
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
