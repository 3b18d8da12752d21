using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        /// <summary>
        /// Paramètres SQL du domaine (dossier)
        /// </summary>
        public static class Domaine
        {
            /// <summary>
            /// Identifiant du domaine (GCService.RenvoyerDomaine)
            /// </summary>
            public static SqlParameter DomaineId
            {
                get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); }
            }
        }

        /// <summary>
        /// Paramètres SQL de la société
        /// </summary>
        public static class Societe
        {
            /// <summary>
            /// Identifiant de la société
            /// </summary>
            public static SqlParameter SocieteId
            {
                get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); }
            }
        }
    }
}
