using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Query;
using Lanlavik.Extensions;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Mapping;
using Lanlavik.GC.Common.Extensions;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Tiers.DAL
{
    /// <summary>
    /// Classe d'accès aux données des paramètres Chorus pro d'un client
    /// </summary>
    public static class ClientChorusProDAL
    {
        /// <summary>
        /// Méthode de sauvegarde des paramètres chorus pro d'un client
        /// </summary>
        /// <param name="clientChorusProASauver">ClientChorusPro à sauver</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SauverClientChorusPro(ClientChorusPro clientChorusProASauver)
        {
            // A null argument is rejected before any session is opened, so no transaction is
            // started for it.
            Requires.NotNull(clientChorusProASauver, "clientChorusProASauver");
            
            BusinessResult resultat = new BusinessResult();
            // The session records failures in the result passed to it; the transaction is kept
            // only when Complete is called below, otherwise disposal leaves nothing persisted.
            using (var session = new GCDataAccessSession(resultat, typeof(ClientChorusProDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(ConstruireRequeteSauvegarde()))
                {
                    //Définition des paramètres de la requête de sauvegarde
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // The domain and the client id together identify the row; the same pair is
                    // used by the load and delete queries, so a saved row is always found again by
                    // them.
                    command.SetParam("CLIENTID", clientChorusProASauver.ClientId);
                    command.SetParam("ENVOIACTIF", clientChorusProASauver.EstEnvoiChorusPro);
                    command.SetParam("REFERENCEACHETEUR", clientChorusProASauver.ReferenceAcheteur);

                    //Sauvegarde à proprement parlé
                    command.ExecuteNonQuery();
                }
               
                // Only a successful result commits; an error recorded by the session during
                // execution leaves the transaction uncompleted.
                if(resultat.IsSuccess)
                {
                    //Défini que la transaction doit être persisté en base de données
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Méthode de suppression des paramètres chorus pro d'un client
        /// </summary>
        /// <param name="clientId">Identifiant du client à supprimer</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult SupprimerClientChorusProParId(Guid clientId)
        {
            BusinessResult resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(ClientChorusProDAL)))
            {
                // Deleting a client with no settings row affects zero rows and is still reported
                // as a success.
                using (DataAccessCommand command = session.CreateSqlCommand(ConstruireRequeteSuppression()))
                {
                    //Définition des paramètres de la requête de suppression
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CLIENTID", clientId);

                    //Suppression à proprement parlé
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    //Défini que la transaction doit être persisté en base de données
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Méthode de chargement d'un objet clientChorusPro à partir de son identifiant
        /// </summary>
        /// <param name="clientId">Identifiant du clientChorusPro que l'on souhaite charger</param>
        /// <returns>BusinessResult</returns>
        public static BusinessResult<ClientChorusPro> ChargerClientChorusProParId(Guid clientId)
        {
            var result = new BusinessResult<ClientChorusPro>();

            // Reading also goes through a completed session, so the load follows the same
            // commit-on-success rule as the writes.
            using (var session = new GCDataAccessSession(result, typeof(ClientChorusProDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(ConstruireRequeteChargement()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CLIENTID", clientId);

                    using (var reader = command.ExecuteReader())
                    {
                        // At most one row is expected per domain and client; when none exists the
                        // result succeeds with a null Value, and callers must treat null as "no
                        // settings" rather than as an error.
                        if (reader.Read())
                        {
                            result.Value = ValoriserClientChorusPro(reader);
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #region Méthodes privées
        /// <summary>
        /// Méthode privée de construction de la requête SQL de sauvegarde d'un clientChorusPro
        /// </summary>
        /// <returns>string</returns>
        private static string ConstruireRequeteSauvegarde()
        {
            // A single MERGE acts as an upsert: an existing row for the domain and client is
            // updated, otherwise one is inserted, so the caller does not need to know whether the
            // settings already exist.
            var requeteSauvegardeClientChorusPro = new StringBuilder("MERGE GCGestCom.ClientChorusPro AS Target ");
            
            requeteSauvegardeClientChorusPro.Append("USING(VALUES(@DOMAINEID, @CLIENTID, @ENVOIACTIF, @REFERENCEACHETEUR)) ");
            requeteSauvegardeClientChorusPro.Append("AS Source(DomaineId, ClientId, EnvoiActif, ReferenceAcheteur) ");

            // The match is on the domain and the client together, so the same client id in another
            // domain gets its own row and is never overwritten.
            requeteSauvegardeClientChorusPro.Append("ON Target.DomaineId = Source.DomaineId AND Target.ClientId = Source.ClientId ");

            requeteSauvegardeClientChorusPro.Append("WHEN MATCHED ");
            requeteSauvegardeClientChorusPro.Append("THEN UPDATE SET ");
            // ClientId is part of the match condition, so setting it again leaves its value
            // unchanged; only EnvoiActif and ReferenceAcheteur actually change.
            requeteSauvegardeClientChorusPro.Append("Target.ClientId = Source.ClientId, ");
            requeteSauvegardeClientChorusPro.Append("Target.EnvoiActif = Source.EnvoiActif, ");
            requeteSauvegardeClientChorusPro.Append("Target.ReferenceAcheteur = Source.ReferenceAcheteur ");
            
            requeteSauvegardeClientChorusPro.Append("WHEN NOT MATCHED BY Target ");
            requeteSauvegardeClientChorusPro.Append("THEN INSERT(DomaineId, ClientId, EnvoiActif, ReferenceAcheteur) ");
            // The terminating semicolon is required by SQL Server for a MERGE statement.
            requeteSauvegardeClientChorusPro.Append("VALUES(Source.DomaineId, Source.ClientId, Source.EnvoiActif, Source.ReferenceAcheteur);");
            
            return requeteSauvegardeClientChorusPro.ToString();
        }

        /// <summary>
        /// Méthode privée de construction de la requête SQL de chargement d'un clientChorusPro
        /// </summary>
        /// <returns>string</returns>
        private static string ConstruireRequeteChargement()
        {
            var requeteChargementClientChorusPro = new StringBuilder("SELECT ");
            requeteChargementClientChorusPro.Append("ClientId, ");
            requeteChargementClientChorusPro.Append("EnvoiActif, ");
            requeteChargementClientChorusPro.Append("ReferenceAcheteur ");
            requeteChargementClientChorusPro.Append("FROM GCGestCom.ClientChorusPro ");
            // The filter on the current domain keeps one domain from reading another domain's
            // settings.
            requeteChargementClientChorusPro.Append("WHERE DomaineId = @DOMAINEID ");
            requeteChargementClientChorusPro.Append("AND ClientId = @CLIENTID");
            
            return requeteChargementClientChorusPro.ToString();
        }

        /// <summary>
        /// Méthode privée de construction de la requête SQL de suppression d'un clientChorusPro
        /// </summary>
        /// <returns>string</returns>
        private static string ConstruireRequeteSuppression()
        {
            var requeteSuppressionClientChorusPro = new StringBuilder("DELETE FROM GCGestCom.ClientChorusPro ");
            requeteSuppressionClientChorusPro.Append("WHERE DomaineId = @DOMAINEID ");
            requeteSuppressionClientChorusPro.Append("AND ClientId = @CLIENTID");

            return requeteSuppressionClientChorusPro.ToString();
        }

        /// <summary>
        /// Méthode privée de valorisation d'un client chorus pro 
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>clientChorusPro valorisé</returns>
        private static ClientChorusPro ValoriserClientChorusPro(DataAccessReaderResult reader)
        {
            // The reader must be positioned on a row, as done by the caller after a successful
            // Read.
            Requires.NotNull(reader, "reader");
            
            return new ClientChorusPro()
            {
                ClientId = reader.GetGuidValue("ClientId"),
                EstEnvoiChorusPro = reader.GetValue<bool>("EnvoiActif"),
                ReferenceAcheteur = reader.GetStringValue("ReferenceAcheteur")
            };
        }
        #endregion
    }
}
