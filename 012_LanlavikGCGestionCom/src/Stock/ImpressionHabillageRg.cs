/*
 * Holds the names a Habillage printout fills in: four sheet-wide values, per-row names for the
 * HABILLAGE and MATIERESECHE sections, and those section names in TypeIteration. Section values
 * are upper case, while the row prefixes Habillage_ and MatiereSeche_ are mixed case. An ordinal
 * comparison between a section value and a prefix therefore does not match.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionHabillageRg
    {
		/// <summary>
		/// Sheet-wide names, identical in member and value to ChampsUniqueColonneRG in
		/// ImpressionMisesBtRG.
		/// </summary>
		public static class ChampsUniqueColonneRG//commune à toute la feuille
		{
			public static readonly string CodeSociete = "ZZCodeSociete";
			public static readonly string NomSociete = "ZZNomSociete";
			public static readonly string GestionStockTiresBouches = "ZZGestionTB";
			public static readonly string ValorisationStock = "ZZValorisationStock";

		}
		/// <summary>
		/// Row names for the main section. Member names follow the column names, while values
		/// reword them, e.g. DtHabillage gives Habillage_Dt.
		/// </summary>
		public static class HabillageRG
		{
			public static readonly string DtHabillage = "Habillage_Dt";
			public static readonly string NrHabillage = "Habillage_Nr";
			public static readonly string NrOrdre = "Habillage_OrdreNr";
			public static readonly string Commentaire = "Habillage_Commentaire";
			public static readonly string TbCode = "Habillage_TireBoucheCode";
			public static readonly string TbLib = "Habillage_TireBoucheLib";
			public static readonly string TbQt = "Habillage_TireBoucheQt";
			public static readonly string TbLot = "Habillage_TireBoucheLot";
			public static readonly string TbPu = "Habillage_TireBouchePu";
			public static readonly string ArticleCode = "Habillage_ArticleCode";
			public static readonly string ArticleLib = "Habillage_ArticleLib";
			public static readonly string ArticleQt = "Habillage_ArticleQt";
			public static readonly string ArticleLot = "Habillage_ArticleLot";
			public static readonly string ArticlePu = "Habillage_ArticlePu";
			public static readonly string DepotCode = "Habillage_DepotCode";
			public static readonly string DepotLib = "Habillage_DepotLib";
			public static readonly string PresenceMatiereSeche = "Habillage_PresenceMatiereSeche";
			public static readonly string TbCondiLib = "Habillage_TireBoucheCondiLib";
			public static readonly string TbCondiCode = "Habillage_TireBoucheCondiCode";
			public static readonly string TbChateau = "Habillage_TireBoucheChateau";
			public static readonly string TbMillesime = "Habillage_TireBoucheMillesime";
		}

		/// <summary>
		/// Row names for the MatiereSeche section. These ten values are identical to MatiereSecheRG
		/// in ImpressionMisesBtRG, so the two printouts share row names for this section.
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
		/// Section names in upper case, each naming one of the two row classes above.
		/// </summary>
		public static class TypeIteration
		{
			public static readonly string Habillage = "HABILLAGE";
			public static readonly string MatiereSeche = "MATIERESECHE";
		}
	}
}
