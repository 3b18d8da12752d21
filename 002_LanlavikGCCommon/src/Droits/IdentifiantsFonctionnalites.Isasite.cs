namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region "Isasite"
        /// <summary>
        /// Site design, galleries and statistics codes. "ISASITE" here differs from General.Isasite
        /// ("ISASITEB").
        /// </summary>
        public static class Isasite
        {
            public static readonly string GroupeConceptionIsasite = "GROUPCON";
            public static readonly string IsasiteRubrique = "ISASIRUB";
            public static readonly string IsasiteRubriqueCreation = "ISASIRUBCR";
            public static readonly string IsasiteCatalogue = "ISASICAT";
            public static readonly string IsasitePublication = "ISASIPUBL";

            public static readonly string GroupeGaleries = "ISASIGAL";
            public static readonly string IsasiteGalerieImages = "ISASIGALI";
            public static readonly string IsasiteGalerieFichier = "ISASIGALF";

            public static readonly string GroupeStatistiquesIsasite = "GROUPISAST";
            public static readonly string IsasiteStatisitques = "ISASISTAT";

            public static readonly string ParametresIsasite = "ISASITE";

        }
        #endregion
    }
}
