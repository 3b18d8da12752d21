// Missing from the first commit, written from its callers (part 006 ProduitOenologiqueDAL, part 014 DALs): the
// visibility parameter (@VISIBILITE) and the client's country and language (@PAYSID, @LANGUEID of
// Commun.RenvoyerLibelle), each read giving a new parameter.
using System.Data;
using System.Data.SqlClient;

namespace Lanlavik.GC.Common.DAL
{
    public static partial class ParametresSQLCommun
    {
        public static SqlParameter Visibilite
        {
            get { return new SqlParameter("@VISIBILITE", SqlDbType.Int); }
        }

        public static class Pays
        {
            public static SqlParameter PaysId
            {
                get { return new SqlParameter("@PAYSID", SqlDbType.NVarChar); }
            }
        }

        public static class Langue
        {
            public static SqlParameter LangueId
            {
                get { return new SqlParameter("@LANGUEID", SqlDbType.NVarChar); }
            }
        }
    }
}
