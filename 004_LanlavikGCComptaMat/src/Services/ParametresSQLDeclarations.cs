// GC's SQL parameters of the excise-accounting declaration tables (GCComptaMat.MvtComptaMat, MvtComptaMatDetail, TitreMvt,
// Campagne) that the Documents and Stock DALs of part 014 name (ParametresSQLDeclarations.Table.Column.ParameterName,
// SetParam, Parameters.Add). Built like ParametresSQLStock: one new "@Column" parameter each. No file shows the SQL types:
// chosen UniqueIdentifier for the Guid ids, DateTime for the dates, Int for the counters, Decimal for Centilisation.
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public static partial class ParametresSQLDeclarations
    {
        public static partial class MvtComptaMat
        {
            public static SqlParameter MvtComptaMatId { get { return new SqlParameter("@MvtComptaMatId", SqlDbType.UniqueIdentifier); } }
            public static SqlParameter MarquageEditionId { get { return new SqlParameter("@MarquageEditionId", SqlDbType.UniqueIdentifier); } }
            public static SqlParameter DtSysteme { get { return new SqlParameter("@DtSysteme", SqlDbType.DateTime); } }
        }

        public static partial class MvtComptaMatDetail
        {
            public static SqlParameter MvtComptaMatDetailId { get { return new SqlParameter("@MvtComptaMatDetailId", SqlDbType.UniqueIdentifier); } }
            public static SqlParameter RegCaveNrLiaison { get { return new SqlParameter("@RegCaveNrLiaison", SqlDbType.Int); } }
            public static SqlParameter Dt { get { return new SqlParameter("@Dt", SqlDbType.DateTime); } }
            public static SqlParameter CompteurDouane { get { return new SqlParameter("@CompteurDouane", SqlDbType.Int); } }
            public static SqlParameter Centilisation { get { return new SqlParameter("@Centilisation", SqlDbType.Decimal); } }
        }

        public static partial class TitreMvt
        {
            public static SqlParameter TitreMvtId { get { return new SqlParameter("@TitreMvtId", SqlDbType.UniqueIdentifier); } }
        }

        public static partial class Campagne
        {
            public static SqlParameter CampagneId { get { return new SqlParameter("@CampagneId", SqlDbType.UniqueIdentifier); } }
        }
    }
}
