/*
 * Lists the plain column names for the two tables of a tirage declaration printout, one set for
 * detail rows and one for summary rows. Each value equals its member name, and
 * ImpressionDeclarationTirageLibelleRG prefixes these same names with TirageDetails_ or
 * TirageSynthese_.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionDeclarationTirageLibelleColonne
    {
        public static class TirageDetailsColonne
        {
            public static readonly string Centilisation = "Centilisation";
            public static readonly string NbFlacons = "NbFlacons";
            public static readonly string Qualite = "Qualite";
            public static readonly string Revendication = "Revendication";
        }

        public static class TirageSyntheseColonne
        {
            public static readonly string DateTirage = "DateTirage";
            public static readonly string Degre = "Degre";
            public static readonly string NrPiece = "NrPiece";
            public static readonly string TotalFlacons = "TotalFlacons";
            public static readonly string VolCercles = "VolCercles";
            public static readonly string VolSucres = "VolSucres";
        }
    }
}
