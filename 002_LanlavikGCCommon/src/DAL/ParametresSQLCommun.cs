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
    }
}
