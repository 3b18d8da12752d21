using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Alsace
{
    /// <summary>
    /// Constants for the Alsace declaration, sent to the CIVA service.
    /// </summary>
    public static class DRMDematAlsaceCst
    {

        public static class WebService
        {
            public static readonly String LibelleWebService = "CIVA";
        }
        public static class Certification
        {
            public static readonly String VDT = "Vins sans IG";
            public static readonly String Autre = "Autre";
        }
        public static class Genre
        {
            public static readonly String Tranquille = "Tranquille";
        }

        /// <summary>
        /// Movement codes. They are lower case with no separators, and some differ from the
        /// constant names. For example, VenteExo sends "exoversutilisateurauto".
        /// </summary>
        public static class TypeMouvement
        {
            public static readonly String ExportTaxe = "exporttaxe";
            public static readonly String VenteExo = "exoversutilisateurauto";
            public static readonly String SortieTemporaire = "temporaire";
            public static readonly String Reintegration = "reintegration";
            public static readonly String VenteFranceDSA = "ventefrancedsa";
            public static readonly String Manipulations = "manipulations";
            public static readonly String Relogement = "relogement";
            public static readonly String RetourRelogement = "retourrelogement";
            public static readonly String RetourTravAFacon = "retourtravailafacon";
            public static readonly String Rebeches = "rebeches";
            public static readonly String BouteilleNue = "bouteillenue";
            public static readonly String ExcedentInventaire = "excedent";
        }

        /// <summary>
        /// Derived-product appellations. DPLC is sent as "DRA/DPLC" here, and Rebeches carries an
        /// accented ê.
        /// </summary>
        public static class AppellationPD
        {
            public static readonly String LiesBourbes = "Lies et Bourbes";
            public static readonly String DPLC = "DRA/DPLC";
            public static readonly String Rebeches = "Rebêches";
        }

        /// <summary>
        /// Full labels for derived products. The colour is separated by a space, unlike the
        /// Sud-Ouest DPLC labels.
        /// </summary>
        public static class LibelleCompletPD
        {
            public static readonly String Lies = "Lies et Bourbes";
            public static readonly String DRAR = "DRA/DPLC Rouge";
            public static readonly String DRAB = "DRA/DPLC Blanc";
            public static readonly String Rebeches = "Rebêches";
        }

        /// <summary>
        /// Labels for products outside the reference list, grouped by origin and certification.
        /// </summary>
        public static class LibelleHorsRef
        {
            public static readonly String VinMousseuxEtrangers = "Vins mousseux étrangers";
            /// <summary>
            /// The word "Tranquille" appears twice in this value. The whole string is compared as
            /// written.
            /// </summary>
            public static readonly String VinTranquilleEtrangers = "Vins tranquilles étrangers Tranquille";
            public static readonly String LibAOP = "Vins AOP";
            public static readonly String LibIGP = "Vins à IGP";
            public static readonly String LibUE = "CEE";
            public static readonly String LibHorsUE = "Hors UE";
        }

        public static class TypeConditionnement
        {
            public static readonly String BIB = "BIB";
            public static readonly String BT = "Bouteille";
        }

        public static class TypeDRM
        {
            public static readonly String Acquitte = "acquitte";
        }

        /// <summary>
        /// Volume unit symbols, in lower case.
        /// </summary>
        public static class UniteVolume
        {
            public static readonly String Litre = "l";
            public static readonly String Centilitre = "cl";
        }
    }
}
