using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        /// <summary>
        /// Paramètres SQL de l'état de synchronisation (CommonCst.EtatSynchro)
        /// </summary>
        public static partial class EtatSynchro
        {
            public static SqlParameter EtatSynchroId
            {
                get { return new SqlParameter("@ETATSYNCHROID", SqlDbType.Char); }
            }
        }
    }
}
