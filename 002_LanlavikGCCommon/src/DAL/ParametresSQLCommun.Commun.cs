using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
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
    }
}
