using System;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Portée d'une suppression dans une session : tant qu'elle est ouverte, une suppression de la commande
    /// refusée parce que la ligne (schéma.table, id) est encore référencée (violation de clé étrangère,
    /// erreur SQL 547) ne lève pas d'exception mais devient une erreur du BusinessResult de la session ;
    /// l'appelant ne complète alors pas la session et rien n'est validé.
    /// </summary>
    public class GCDataAccessSessionDelete : IDisposable
    {
        /// <summary>Numéro d'erreur de SQL Server pour une contrainte (clé étrangère) violée.</summary>
        public const int ErreurSqlContrainte = 547;

        private readonly DataAccessCommand commande;

        /// <summary>Une suppression dont l'erreur ne nomme pas la ligne.</summary>
        public GCDataAccessSessionDelete(GCDataAccessSession session, DataAccessCommand commande)
            : this(session, commande, null, null, Guid.Empty)
        {
        }

        public GCDataAccessSessionDelete(GCDataAccessSession session, DataAccessCommand commande, string schema, string table, Guid id)
        {
            this.commande = commande;
            commande.SqlErrorHandler = ex =>
            {
                if (ex.Number != ErreurSqlContrainte)
                {
                    return false;
                }
                session.BusinessResult.AddError(BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey, BusinessErrorResCommon.SqlBusinessErreur.ForeignKey, schema + "." + table, id);
                return true;
            };
        }

        public void Dispose()
        {
            commande.SqlErrorHandler = null;
        }
    }
}
