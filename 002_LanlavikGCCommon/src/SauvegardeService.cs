// Missing from the first commit, written from its caller (part 001's GCDatabaseProvider, which renames the database just
// created for a new dossier after the dossier's full path, overwriting any database of that name): the rename of a database
// of the server through the data access's SqlHelper. A database of the new name is dropped first when the caller allows it;
// otherwise the server refuses the rename. A server error comes back in the BusinessResult.
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Common
{
    public class SauvegardeService : ServiceBase, ISauvegardeService
    {
        public void RenommerBase(string nomBase, string nouveauNom, bool ecraser, out BusinessResult br)
        {
            Requires.NotNull(nomBase, "nomBase");
            Requires.NotNull(nouveauNom, "nouveauNom");
            br = new BusinessResult();
            SqlHelper sqlHelper = new SqlHelper();
            try
            {
                if (ecraser && sqlHelper.ExistBase(nouveauNom))
                {
                    sqlHelper.DeleteBase(nouveauNom);
                }
                sqlHelper.RenameBase(nomBase, nouveauNom);
            }
            catch (SqlException e)
            {
                GcSqlExceptionHandler.Analyze(GetType(), e, br);
            }
        }
    }
}
