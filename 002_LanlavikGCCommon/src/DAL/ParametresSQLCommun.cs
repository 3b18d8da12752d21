using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    /// <summary>
    /// Paramètres SQL communs aux requêtes GC (un nouveau paramètre à chaque lecture, une commande
    /// ne partageant pas ses paramètres)
    /// </summary>
    public static partial class ParametresSQLCommun
    {
        /// <summary>
        /// Pays du client (@PAYSID de Commun.RenvoyerLibelle)
        /// </summary>
        public static SqlParameter Commun_ObtientParam_PaysId
        {
            get { return new SqlParameter("@PAYSID", SqlDbType.NVarChar); }
        }

        /// <summary>
        /// Langue du client (@LANGUEID de Commun.RenvoyerLibelle)
        /// </summary>
        public static SqlParameter Commun_ObtientParam_LangueId
        {
            get { return new SqlParameter("@LANGUEID", SqlDbType.NVarChar); }
        }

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
        public static partial class Societe
        {
            /// <summary>
            /// Identifiant de la société
            /// </summary>
            public static SqlParameter SocieteId
            {
                get { return new SqlParameter("@SOCIETEID", SqlDbType.UniqueIdentifier); }
            }
        }

        /// <summary>
        /// Paramètres SQL communs à plusieurs tables
        /// </summary>
        public static partial class Commun
        {
            public static SqlParameter Date
            {
                get { return new SqlParameter("@DATE", SqlDbType.DateTime); }
            }
        }

        /// <summary>
        /// Paramètres SQL de l'état de synchronisation (CommonCst.EtatSynchro)
        /// </summary>
        public static class EtatSynchro
        {
            public static SqlParameter EtatSynchroId
            {
                get { return new SqlParameter("@ETATSYNCHROID", SqlDbType.Char); }
            }
        }
    }
}
