/*
 * Holds the names a tirage declaration printout looks up: single fields in ChampsUniquesRG and
 * per-row fields for the TirageDetails and TirageSynthese sections. Each row name is its
 * TypeIteration value, an underscore, and the matching column name from
 * ImpressionDeclarationTirageLibelleColonne. A column and its field can therefore be paired by
 * adding or removing that prefix.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionDeclarationTirageLibelleRG
    {
        /// <summary>
        /// Single fields. Values follow the ZZENTRFISC_ pattern except RaisonSociale and
        /// DateDuJour, and several member names differ from their values, such as NumeroEVV giving
        /// ZZENTRFISC_NRCVI.
        /// </summary>
        public static class ChampsUniquesRG
        {
            
            public static readonly string RaisonSociale = "ZZRAISON_SOC";
            public static readonly string AdresseEntrFisc = "ZZENTRFISC_ADRESSE";
            public static readonly string Telephone = "ZZENTRFISC_TELFIXE";
            public static readonly string NumeroEVV = "ZZENTRFISC_NRCVI";
            public static readonly string NumeroAccise = "ZZENTRFISC_NRACCISE";
            public static readonly string NumeroCIVC = "ZZENTRFISC_NRINTERPRO";
            public static readonly string StatutDeclarant = "ZZENTRFISC_STATUTDECL";
            public static readonly string VilleEntrFisc = "ZZENTRFISC_COMMUNE";
            public static readonly string DateDuJour = "ZZDTEDITION";
        }

        public static class TirageDetailsRG
        {
            public static readonly string Centilisation = "TirageDetails_Centilisation";
            public static readonly string NbFlacons = "TirageDetails_NbFlacons";
            public static readonly string Qualite = "TirageDetails_Qualite";
            public static readonly string Revendication = "TirageDetails_Revendication";
        }

        public static class TirageSyntheseRG
        {
            public static readonly string DateTirage = "TirageSynthese_DateTirage";
            public static readonly string Degre = "TirageSynthese_Degre";
            public static readonly string NrPiece = "TirageSynthese_NrPiece";
            public static readonly string TotalFlacons = "TirageSynthese_TotalFlacons";
            public static readonly string VolCercles = "TirageSynthese_VolCercles";
            public static readonly string VolSucres = "TirageSynthese_VolSucres";
        }

        /// <summary>
        /// These values are the exact prefixes of the two row classes above, e.g. TirageSynthese
        /// plus _DateTirage.
        /// </summary>
        public static class TypeIteration
        {
            public static readonly string TirageDetails = "TirageDetails";
            public static readonly string TirageSynthese = "TirageSynthese";
        }
    }
}
