/*
 * Holds the Centre-Loire declaration's fixed strings. It has the same classes as the Bergerac
 * constants except the INAO codes, with identical values apart from the web service label and the
 * movement types.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Centre
{
    public static class DRMDematCentreCst
    {
        public static class WebService
        {
            public static readonly string LibelleWebService = "Vins-Centre-Loire";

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
            /// Both negoce movement codes start with "creationvrac", so a prefix test for the bulk
            /// code also matches the bottled one; only a full-string comparison tells them apart.
            /// </summary>
            public static readonly string VracNegoce = "creationvrac";
            public static readonly string BouteillesNegoce = "creationvractirebouche";
            public static readonly string Relogement = "relogement";
        }
    }
}
