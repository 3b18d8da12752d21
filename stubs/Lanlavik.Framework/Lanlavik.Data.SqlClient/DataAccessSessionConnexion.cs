// Stand-in for the maker's framework (Lanlavik.Data.SqlClient.DataAccessSession on a given connection): a session whose
// commands run on a connection its caller holds open (a database analyser's); it leaves that connection open when it ends,
// and the sessions around it get theirs back.
using System.Transactions;

namespace Lanlavik.Data.SqlClient
{
    public partial class DataAccessSessionBase
    {
        private readonly bool surConnexionDonnee;

        public DataAccessSessionBase(ConnectBase connexion, BusinessResult br)
        {
            BusinessResult = br;
            transaction = new TransactionScope(TransactionScopeOption.Required);
            connexionExterieure = connexionCourante;
            connexionCourante = connexion.CurrentConnection;
            surConnexionDonnee = true;
        }
    }

    public partial class DataAccessSession
    {
        public DataAccessSession(ConnectBase connexion, BusinessResult br) : base(connexion, br)
        {
        }
    }
}
