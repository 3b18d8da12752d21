/*
 * Holds the names a MisesBt printout fills in: four sheet-wide values, per-row names for the main,
 * LotBouteille and MatiereSeche sections, and the section names in TypeIteration. Row prefixes are
 * MiseBouteille_, LotBouteille_ and MatiereSeche_, while the section values are the same words in
 * upper case, so an ordinal comparison between them does not match. Member names mostly follow
 * ImpressionMisesBtLibelleColonne, so a column and its row name share a member name even where the
 * value's suffix is reworded.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionMisesBtRG
    {
		/// <summary>
		/// Same four names and values as ChampsUniqueColonneRG in ImpressionHabillageRg.
		/// </summary>
		public static class ChampsUniqueColonneRG//commune à toute la feuille
		{
			public static readonly string CodeSociete = "ZZCodeSociete";
			public static readonly string NomSociete = "ZZNomSociete";
			public static readonly string GestionStockTiresBouches = "ZZGestionTB";
			public static readonly string ValorisationStock = "ZZValorisationStock";

		}
		/// <summary>
		/// Main section row names. Suffixes often differ from the member, e.g. DepotLib gives
		/// MiseBouteille_DepotLibelle and DepotBtCode gives MiseBouteille_LotDepotCode.
		/// </summary>
		public static class MisesBtRG
		{
			public static readonly string Dt = "MiseBouteille_Date";
			public static readonly string Nr = "MiseBouteille_Numero";
			public static readonly string NrOrdre = "MiseBouteille_NumOrdre";
			public static readonly string DepotCode = "MiseBouteille_DepotCode";
			public static readonly string DepotLib = "MiseBouteille_DepotLibelle";
			public static readonly string DepotBtCode = "MiseBouteille_LotDepotCode";
			public static readonly string DepotBtLib = "MiseBouteille_LotDepotLibelle";
			public static readonly string FournisseurCode = "MiseBouteille_FournisseurCode";
			public static readonly string FournisseurNom = "MiseBouteille_FournisseurNom";
			public static readonly string FournisseurTitre = "MiseBouteille_FournisseurTitre";
			public static readonly string FournisseurPrenom = "MiseBouteille_FournisseurPrenom";
			public static readonly string FamilleCode = "MiseBouteille_FamilleCode";
			public static readonly string FamilleLib = "MiseBouteille_FamilleLibelle";
			public static readonly string ArticleVracCode = "MiseBouteille_ArticleCode";
			public static readonly string ArticleVracLib = "MiseBouteille_ArticleLibelle";
			public static readonly string Millesime = "MiseBouteille_Millesime";
			public static readonly string Chateau = "MiseBouteille_Chateau";
			public static readonly string Cuve = "MiseBouteille_Cuve";
			public static readonly string Volume = "MiseBouteille_Volume";
			public static readonly string Lot = "MiseBouteille_Lot";
			public static readonly string Prix = "MiseBouteille_Prix";
			public static readonly string Degre = "MiseBouteille_Degre";
			public static readonly string Observations = "MiseBouteille_Observations";
		}

		/// <summary>
		/// LotBouteille row names, one for each LotBouteilleColonne entry except MiseBtDetailId.
		/// The prefix is LotBouteille_, while the class and section members use LotBt.
		/// </summary>
		public static class LotBtRG
		{
			public static readonly string ArticleCode = "LotBouteille_ArticleCode";
			public static readonly string ArticleLib = "LotBouteille_ArticleLib";
			public static readonly string Quantite = "LotBouteille_Quantite";
			public static readonly string Volume = "LotBouteille_Volume";
			public static readonly string LotMise = "LotBouteille_LotMise";
			public static readonly string Pu = "LotBouteille_Pu";
			public static readonly string ConditionnementCode = "LotBouteille_CondionnementCode";
			public static readonly string ConditionnementLib = "LotBouteille_CondionnementLib";
			public static readonly string LotBt = "LotBouteille_LotBt";
			public static readonly string PresenceMatiereSeche = "LotBouteille_PresenceMatiereSeche";
			public static readonly string DernierLot = "LotBouteille_DernierLot";
			public static readonly string ContreEtiquette = "LotBouteille_ContreEtiquette";
		}

		/// <summary>
		/// MatiereSeche row names, identical in member and value to MatiereSecheRG in
		/// ImpressionHabillageRg.
		/// </summary>
		public static class MatiereSecheRG
		{
			public static readonly string ArticleCode = "MatiereSeche_ArticleCode";
			public static readonly string ArticleLib = "MatiereSeche_ArticleLib";
			public static readonly string Quantite = "MatiereSeche_Quantite";
			public static readonly string Pu = "MatiereSeche_Pu";
			public static readonly string LotMise = "MatiereSeche_LotMise";
			public static readonly string DepotCode = "MatiereSeche_DepotCode";
			public static readonly string DepotLib = "MatiereSeche_DepotLib";
			public static readonly string FournisseursCode = "MatiereSeche_FournisseurCode";
			public static readonly string FournisseursNom = "MatiereSeche_FournisseurNom";
			public static readonly string UniteStock = "MatiereSeche_UniteStock";
		}

		/// <summary>
		/// Upper-case section names. MISEBOUTEILLE pairs by name with the MisesBtRG rows,
		/// LOTBOUTEILLE with the LotBtRG rows and MATIERESECHE with the MatiereSecheRG rows; the
		/// last equals the Habillage printout's section value.
		/// </summary>
		public static class TypeIteration
		{
			
			public static readonly string MisesBt = "MISEBOUTEILLE";
			public static readonly string LotBt = "LOTBOUTEILLE";
			public static readonly string MatiereSeche = "MATIERESECHE";
		}
	}
}
