// Missing from the first commit: the company-code SQL parameter (@SOCIETECODE) that the document DAL of part 014 names.
// No file shows its SQL type: chosen NVarChar, like the other code parameters of ParametresSQLCommun.
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        public static partial class Societe
        {
            /// <summary>Code de la société</summary>
            public static SqlParameter Code
            {
                get { return new SqlParameter("@SOCIETECODE", SqlDbType.NVarChar); }
            }
        }
    }
}
