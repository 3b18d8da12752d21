// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.SqlHelper): the rename of a whole database of the server that
// the data access's connection string names (part 002's SauvegardeService, after a new dossier's database is created).
using System.Data.SqlClient;

namespace Lanlavik.Data.SqlClient
{
    public partial class SqlHelper
    {
        /// <summary>Renames the database, its users sent away first (their open work rolled back).</summary>
        public void RenameBase(string nomBase, string nouveauNom)
        {
            Executer("master", "DECLARE @q nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@nom) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE; ALTER DATABASE '"
                + " + QUOTENAME(@nom) + N' MODIFY NAME = ' + QUOTENAME(@nouveau) + N'; ALTER DATABASE ' + QUOTENAME(@nouveau) + N' SET MULTI_USER'; EXEC (@q)",
                false, new SqlParameter("@nom", nomBase), new SqlParameter("@nouveau", nouveauNom));
        }
    }
}
