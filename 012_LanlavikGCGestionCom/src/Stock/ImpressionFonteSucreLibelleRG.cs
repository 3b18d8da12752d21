/*
 * Holds the names a FonteSucre printout fills in: per-row names for the FonteSucre and
 * FonteSucreDetail sections listed in TypeIteration, plus two sheet-wide values in ChampsUniques.
 * Row names are the section name, an underscore and a field suffix. For the detail section the
 * suffix always equals the column text in ImpressionFonteSucreLibelleColonne, while the header
 * section renames three of them.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionFonteSucreLibelleRG
    {
        public static class TypeIteration
        {
            public static readonly string FonteSucre = "FonteSucre";
            public static readonly string FonteSucreDetail = "FonteSucreDetail";
        }

        /// <summary>
        /// Header row names. Dt, Nr and DepotLib are stored as FonteSucre_Date, FonteSucre_Numero
        /// and FonteSucre_DepotLibelle, so their suffix is not the column text.
        /// </summary>
        public static class FonteSucreRG
        {
            public static readonly string Nom = "FonteSucre_Nom";
            public static readonly string Dt = "FonteSucre_Date";
            public static readonly string Observations = "FonteSucre_Observations";
            public static readonly string Nr = "FonteSucre_Numero";
            public static readonly string VolumeVinUtilise = "FonteSucre_VolumeVinUtilise";
            public static readonly string DepotCode = "FonteSucre_DepotCode";
            public static readonly string DepotLib = "FonteSucre_DepotLibelle";
            public static readonly string VolumeFonteKgSucre = "FonteSucre_VolumeFonteKgSucre";
            public static readonly string DetentionDroit = "FonteSucre_DetentionDroit";
            public static readonly string NrLot = "FonteSucre_NrLot";
            public static readonly string Millesime = "FonteSucre_Millesime";
            public static readonly string EtatFiscalLoge = "FonteSucre_EtatFiscalLoge";
            public static readonly string CuveeCode = "FonteSucre_CuveeCode";
            public static readonly string CuveeLibelle = "FonteSucre_CuveeLibelle";
            public static readonly string ContenantOrigine = "FonteSucre_ContenantOrigine";
            public static readonly string ContenantDestination = "FonteSucre_ContenantDestination";
            public static readonly string ProduitLiqueurCode = "FonteSucre_ProduitLiqueurCode";
            public static readonly string ProduitLiqueurLibelle = "FonteSucre_ProduitLiqueurLibelle";
            public static readonly string ProduitCode = "FonteSucre_ProduitCode";
            public static readonly string ProduitLibelle = "FonteSucre_ProduitLibelle";
            public static readonly string QuantiteTotalSucre = "FonteSucre_QuantiteTotalSucre";
        }

        /// <summary>
        /// Detail row names. The prefix FonteSucreDetail_ starts with FonteSucre but not with
        /// FonteSucre_, so only a prefix test that includes the underscore separates the two
        /// sections.
        /// </summary>
        public static class FonteSucreDetailRG
        {
            public static readonly string ProduitCode = "FonteSucreDetail_ProduitCode";
            public static readonly string ProduitLibelle = "FonteSucreDetail_ProduitLibelle";
            public static readonly string Quantite = "FonteSucreDetail_Quantite";
            public static readonly string DepotCode = "FonteSucreDetail_DepotCode";
            public static readonly string DepotLib = "FonteSucreDetail_DepotLibelle";
            public static readonly string NrLot = "FonteSucreDetail_NrLot";
        }

        /// <summary>
        /// Sheet-wide names. ZZSOCIETE is also the value of
        /// ImpressionDeclarationStockLibelleRG.ChampsUniquesRG.LibelleSociete.
        /// </summary>
        public static class ChampsUniques
        {
            public static readonly string ZZSOCIETE = "ZZSOCIETE";
            public static readonly string ZZSocieteLibelle = "ZZSocieteLibelle";
        }
    }
}
