/*
 * Lists plain column names for the two tables behind a FonteSucre printout: a header table and a
 * FonteSucreDetail table whose rows carry product, quantity, depot and lot. Member names and
 * values agree except DepotLib in FonteSucreDetailColonne, whose value is DepotLibelle. The header
 * table's DepotLib stays DepotLib, so the same member name maps to different column text in the
 * two classes.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionFonteSucreLibelleColonne
    {
        /// <summary>
        /// Header-table columns. Each has a FonteSucreRG counterpart, though some are renamed
        /// there, e.g. Dt becomes FonteSucre_Date.
        /// </summary>
        public static class FonteSucreColonne
        {
            public static readonly string Nom = "Nom";
            public static readonly string Dt = "Dt";
            public static readonly string Observations = "Observations";
            public static readonly string Nr = "Nr";
            public static readonly string VolumeVinUtilise = "VolumeVinUtilise";
            public static readonly string DepotCode = "DepotCode";
            public static readonly string DepotLib = "DepotLib";
            public static readonly string VolumeFonteKgSucre = "VolumeFonteKgSucre";
            public static readonly string DetentionDroit = "DetentionDroit";
            public static readonly string NrLot = "NrLot";
            public static readonly string Millesime = "Millesime";
            public static readonly string EtatFiscalLoge = "EtatFiscalLoge";
            public static readonly string CuveeCode = "CuveeCode";
            public static readonly string CuveeLibelle = "CuveeLibelle";
            public static readonly string ContenantOrigine = "ContenantOrigine";
            public static readonly string ContenantDestination = "ContenantDestination";
            public static readonly string ProduitLiqueurCode = "ProduitLiqueurCode";
            public static readonly string ProduitLiqueurLibelle = "ProduitLiqueurLibelle";
            public static readonly string ProduitCode = "ProduitCode";
            public static readonly string ProduitLibelle = "ProduitLibelle";
            public static readonly string QuantiteTotalSucre = "QuantiteTotalSucre";
        }

        public static class FonteSucreDetailColonne
        {
            public static readonly string ProduitCode = "ProduitCode";
            public static readonly string ProduitLibelle = "ProduitLibelle";
            public static readonly string Quantite = "Quantite";
            public static readonly string DepotCode = "DepotCode";
            /// <summary>
            /// Mapped to DepotLibelle, matching the FonteSucreDetail_DepotLibelle row name.
            /// </summary>
            public static readonly string DepotLib = "DepotLibelle";
            public static readonly string NrLot = "NrLot";
        }
    }
}
