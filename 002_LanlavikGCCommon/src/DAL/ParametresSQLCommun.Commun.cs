// Missing from the first commit: the SQL parameters shared by several tables that the Stock and
// Documents DALs name (ParametresSQLCommun.Commun.X.ParameterName); their names are the placeholders of
// those DALs' SQL. No file shows the SQL types: chosen UniqueIdentifier for Id, Decimal for the amounts.
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        public static partial class Commun
        {
            public static SqlParameter Id { get { return new SqlParameter("@ID", SqlDbType.UniqueIdentifier); } }
            public static SqlParameter Libelle { get { return new SqlParameter("@LIBELLE", SqlDbType.NVarChar); } }
            public static SqlParameter Commentaire { get { return new SqlParameter("@COMMENTAIRE", SqlDbType.NVarChar); } }
            public static SqlParameter Quantite { get { return new SqlParameter("@QUANTITE", SqlDbType.Decimal); } }
            public static SqlParameter PrixUnitaire { get { return new SqlParameter("@PRIXUNITAIRE", SqlDbType.Decimal); } }
            public static SqlParameter Volume { get { return new SqlParameter("@VOLUME", SqlDbType.Decimal); } }
            public static SqlParameter VolumeAlcPur { get { return new SqlParameter("@VOLALCPUR", SqlDbType.Decimal); } }
            public static SqlParameter Degre { get { return new SqlParameter("@DEGRE", SqlDbType.Decimal); } }
            public static SqlParameter Centilisation { get { return new SqlParameter("@CENTILISATION", SqlDbType.Decimal); } }
        }
    }
}
