// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessSession): a session opened with a transaction option.
// Required joins the current transaction as the one-argument form does; RequiresNew (or Suppress) runs on a connection of its own,
// and the connection of the sessions around it is back in use once it ends.
using System.Data.SqlClient;
using System.Transactions;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessSessionBase
    {
        private readonly SqlConnection connexionExterieure;

        public DataAccessSessionBase(TransactionScopeOption option, BusinessResult br)
        {
            BusinessResult = br;
            transaction = new TransactionScope(option);
            if (option != TransactionScopeOption.Required)
            {
                connexionExterieure = connexionCourante;
                connexionCourante = null;
            }
            if (connexionCourante == null)
            {
                connexionCourante = new SqlConnection(Connect.ConnectionString);
                proprietaireConnexion = true;
                try
                {
                    connexionCourante.Open();
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }
        }
    }

    public partial class DataAccessSession
    {
        public DataAccessSession(TransactionScopeOption option, BusinessResult br) : base(option, br)
        {
        }
    }
}

namespace Lanlavik.Data.SqlClient
{
    // Lanlavik.Data.SqlClient.DataAccessCommand.Connection: the session's connection the command runs on (the technical-route print
    // bulk-copies into a temporary table of that connection).
    public partial class DataAccessCommand
    {
        public ConnectBase Connection
        {
            get { return new ConnectBase(command.Connection); }
        }
    }
}
