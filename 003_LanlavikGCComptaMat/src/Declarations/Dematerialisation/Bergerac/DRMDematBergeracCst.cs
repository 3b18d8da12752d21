/*
 * Holds the Bergerac dematerialised declaration's fixed strings. These are INAO codes for three
 * products in rosé, white and red, and the web service label with its success and error line
 * markers. There are also short labels for certification, derived products, capsule tax categories
 * and one movement type.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bergerac
{
    public static class DRMDematBergeracCst
    {
        public static class CodeINAO
        {
            /// <summary>
            /// The nine codes form three colour groups that share the suffixes 241, 242 and 243 and
            /// differ only in their second character, S, B or R.
            /// </summary>
            public static readonly string PerigordDordogneRose = "3S241";
            public static readonly string PerigordRose = "3S242";
            public static readonly string PerigordVinDommeRose = "3S243";

            public static readonly string PerigordDordogneBlanc = "3B241";
            public static readonly string PerigordBlanc = "3B242";
            public static readonly string PerigordVinDommeBlanc = "3B243";

            public static readonly string PerigordDordogneRouge = "3R241";
            public static readonly string PerigordRouge = "3R242";
            public static readonly string PerigordVinDommeRouge = "3R243";
        }
        public static class WebService
        {
            public static readonly string LibelleWebService = "ivpdpro";

            /// <summary>
            /// "SUCCES" and "ERREUR" are also the values of the Centre constants' markers of the
            /// same names.
            /// </summary>
            public static readonly string LigneSucces = "SUCCES";
            public static readonly string LigneErreur = "ERREUR";
        }
        public static class Certification
        {
            public static readonly string Autres = "Autres";
        }

        public static class AppellationPD
        {
            public static readonly string LiesBourbes = "Lies et Bourbes";
            public static readonly string DPLC = "DPLC";
        }

        public static class CategorieFiscaleCapsule
        {
            public static readonly string Mousseux = "Mousseux";
            public static readonly string Tranquille = "Tranquille";

        }
        public static class TypeMouvement
        {
            /// <summary>
            /// The field is named Contrat but holds "vrac".
            /// </summary>
            public static readonly string Contrat = "vrac";
        }
    }
}
