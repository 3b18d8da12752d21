// Stand-in for the maker's framework (Lanlavik.Progiciel.Data.Connect.CreateSqlCommand): a SQL command on the connection of the
// data access, made before or after its Open (the 1270 DALs make the command, then open the connection).
using System.Data.SqlClient;

namespace Lanlavik.Progiciel.Data
{
    public partial class Connect
    {
        public SqlCommand CreateSqlCommand(string commandText)
        {
            CurrentConnection = CurrentConnection ?? new SqlConnection(ConnectionString);
            return new SqlCommand(commandText, CurrentConnection);
        }
    }
}
