// Missing from the first commit, written from its caller (part 015's history purge, through IGestionBaseService): the
// shrink of the dossier's database (DBCC SHRINKDATABASE of the database of the connection), run outside any
// transaction, as SQL Server requires.
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Utilitaires
{
    public class GestionBaseService : ServiceBase, IGestionBaseService
    {
        public BusinessResult LancerShrinkBase()
        {
            var br = new BusinessResult();
            using (var session = new GCDataAccessSession(TransactionScopeOption.Suppress, br, typeof(GestionBaseService)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand("DBCC SHRINKDATABASE (0)"))
                {
                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }
    }
}
