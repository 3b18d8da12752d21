// Missing from the first commit, written from its caller (part 014 InitialisationService): the database of the current call.
using System.Data.SqlClient;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GCService
    {
        /// <summary>La base de données de l'appel en cours : celle que nomme la connexion de l'accès aux données.</summary>
        public static string RenvoyerDataBase()
        {
            return new SqlConnectionStringBuilder(Connect.ConnectionString).InitialCatalog;
        }
    }
}
