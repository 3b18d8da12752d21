using System;
using System.Data.SqlClient;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Session d'accès aux données du GC : ouvre la connexion configurée (Connect.ConnectionString) dans une
    /// transaction, y exécute les commandes et ne valide que sur Complete. Une session ouverte dans une autre
    /// partage sa connexion et sa transaction : si l'une n'est pas complétée, rien n'est validé.
    /// </summary>
    public partial class GCDataAccessSession : IDisposable
    {
        [ThreadStatic]
        private static SqlConnection connexionCourante;

        private readonly TransactionScope transaction;
        private readonly bool proprietaireConnexion;

        public GCDataAccessSession(BusinessResult br, Type appelant)
        {
            BusinessResult = br;
            transaction = new TransactionScope(TransactionScopeOption.Required);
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

        /// <summary>Le résultat de l'appelant, où la session note les erreurs de ses commandes.</summary>
        public BusinessResult BusinessResult { get; private set; }

        /// <summary>Une commande SQL sur la connexion et la transaction de la session.</summary>
        public DataAccessCommand CreateSqlCommand(string commandText)
        {
            return new DataAccessCommand(new SqlCommand(commandText, connexionCourante));
        }

        /// <summary>Une commande SQL sur la connexion et la transaction de la session, son texte donné ensuite.</summary>
        public DataAccessCommand CreateSqlCommand()
        {
            return CreateSqlCommand(null);
        }

        /// <summary>Valide le travail de la session (à la sortie de la session la plus externe).</summary>
        public void Complete()
        {
            transaction.Complete();
        }

        public void Dispose()
        {
            if (proprietaireConnexion)
            {
                connexionCourante.Dispose();
                connexionCourante = null;
            }
            transaction.Dispose();
        }
    }
}
