/*
 * Holds constants shared across the regional declarations. They are bounds on INAO code length,
 * the form code naming each regional DRM format, and fixed degrees for VDN below and above 18.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    public static class DematerialisationCst
    {
        public static class TailleDonnees
        {
            /// <summary>
            /// The field names give 6 as the minimum and 10 as the maximum: a 7-character code lies
            /// within them, a 5-character one below.
            /// </summary>
            public static readonly int TAILLE_MINIMALE_INAO = 6;
            public static readonly int TAILLE_MAX_INAO = 10;
        }

        /// <summary>
        /// DEMxxx correspond à la specification de la DRM au format xml du CIVP
        /// </summary>
        public static class FormDRMDemat
        {
            //Les cons correspondent à la valeur Contenu du champs Formulaire : Champs utilisé par le WS InterloireWS
            public static readonly String Bordeaux = "DEMBD";
            /// <summary>
            /// Every form code is "DEM" followed by two uppercase letters, so all thirteen are five
            /// characters long and differ only in their last two.
            /// </summary>
            public static readonly String Bourgogne = "DEMBO";
            public static readonly String ValDeLoire = "DEMLO";
            public static readonly String Douane = "DEMDO";
            public static readonly String RhoneProvence = "DEMRP";
            public static readonly String Alsace = "DEMAL";
            public static readonly String Intersud = "DEMIS";
            public static readonly String SudOuestArmagnac = "DEMSO";
            public static readonly String Centre = "DEMCE";
            public static readonly String Bergerac = "DEMBE";
            public static readonly String CielViti = "DEMDV";
            public static readonly String Beaujolais = "DEMBJ";
            public static readonly String Champagne = "DEMCH";

        }
        public static class DegreFixe
        {
            /// <summary>
            /// The two ranges meet at 18, 0.5 to 18 and 18 to 100, so exactly 18 sits on a bound of
            /// both. Each range has a fixed degree inside it: 17 for the lower and 18.5 for the
            /// upper.
            /// </summary>
            public static readonly double DegreMinVDNInf18 = 0.5;
            public static readonly double DegreMaxVDNInf18 = 18;
            public static readonly double DegreMinVDNSup18 = 18;
            public static readonly double DegreMaxVDNSup18 = 100;
            public static readonly double DegreVDNInf18 = 17;
            public static readonly double DegreVDNSup18 = 18.5;
        }
    }
}
