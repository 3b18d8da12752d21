using System;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Session d'accès aux données du GC : celle du cadre (DataAccessSession), qui ouvre la connexion configurée
    /// (Connect.ConnectionString) dans une transaction, y exécute les commandes et ne valide que sur Complete. Une
    /// session ouverte dans une autre partage sa connexion et sa transaction : si l'une n'est pas complétée, rien
    /// n'est validé.
    /// </summary>
    public partial class GCDataAccessSession : DataAccessSession
    {
        public GCDataAccessSession(BusinessResult br, Type appelant) : base(br)
        {
        }
    }
}
