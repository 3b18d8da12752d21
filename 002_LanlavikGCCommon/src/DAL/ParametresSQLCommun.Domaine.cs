using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        /// <summary>Paramètres SQL du domaine des données</summary>
        public static class Domaine
        {
            /// <summary>Id du domaine (@DOMAINEID)</summary>
            public static SqlParameter DomaineId
            {
                get { return new SqlParameter("@DOMAINEID", SqlDbType.Int); }
            }
        }
    }
}
