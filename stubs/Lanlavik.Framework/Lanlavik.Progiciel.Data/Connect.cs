// Stand-in for the maker's framework (Lanlavik.Progiciel.Data.Connect on a named database): the connection to that database
// on the server that the data access's connection string names; it opens on Open.
using System.Data.SqlClient;

namespace Lanlavik.Progiciel.Data
{
    public partial class Connect
    {
        public Connect()
        {
        }

        public Connect(string nomBase)
        {
            CurrentConnection = new SqlConnection(new SqlConnectionStringBuilder(ConnectionString) { InitialCatalog = nomBase }.ConnectionString);
        }
    }
}
