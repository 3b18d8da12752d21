namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region Représentant
        /// <summary>
        /// Representative records, commissions and statistics.
        /// </summary>
        public static class Representant
        {
            /// <summary>
            /// "REPRE" is the entry code used by this class. General.Representants uses "REPRESET",
            /// a separate right.
            /// </summary>
            public static readonly string Representants = "REPRE";
            public static readonly string RepresentantCreation = "REPRECRE";
            public static readonly string RepresentantModification = "REPREMOD";
            public static readonly string RepresentantSuppression = "REPRESUPP";

            public static readonly string RepresentantCommissions = "COMMI";
            public static readonly string RepresentantCommissionsConsultation = "COMMIACC";
            public static readonly string RepresentantCommissionsModification = "COMMIMOD";
            public static readonly string RepresentantCommissionsVersement = "COMMIVER";

            public static readonly string RepresentantStatistiques = "REPRESTAT";
        }
        #endregion
    }
}
