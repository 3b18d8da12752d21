/*
 * Reads, saves and deletes Gratuite rows in GCGestCom.Gratuite, always limited to the domain
 * returned by GCService.RenvoyerDomaine. Each entry method opens a GCDataAccessSession tied to its
 * result object and calls Complete only if that result still reports success. Saving goes through
 * a temporary table, #tGratuite: the code creates it empty, inserts each item, merges it into the
 * real table, then drops it. The private save helpers share one command and each overwrites
 * CommandText, so they must run in that order on the same session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Documents.DAL
{
    /// <summary>
    /// DAL de gestion des gratuités
    /// </summary>
    public static class GratuiteDAL
    {
        #region Méthodes publiques

        /// <summary>
        /// Chargement de la liste des Gratuités
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<IEnumerable<Gratuite>> ChargerListe()
        {
            // The list is assigned to result.Value after the session closes, even when an error
            // was recorded, so callers should check IsSuccess. A domain with no rows gives an
            // empty list, never null.
            BusinessResult<IEnumerable<Gratuite>> result = new BusinessResult<IEnumerable<Gratuite>>();
            List<Gratuite> listeGratuite = new List<Gratuite>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(GratuiteDAL)))
            {
                string req = "SELECT Id, Code, Libelle " +
                             "FROM GCGestCom.Gratuite " +
                             "WHERE DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(req))
                {
                    // Only rows of the current domain are read; the parameter name comes from the
                    // shared domain parameter definition.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row is mapped by RenvoyerGratuiteAPartirDataReader, so the
                            // column names used there must match the SELECT list above.
                            listeGratuite.Add(RenvoyerGratuiteAPartirDataReader(dataReader));
                        }
                    }
                }

                // When an error was recorded in result, Complete is skipped and the session is
                // disposed without being completed.
                if (result.IsSuccess)
                    session.Complete();
            }

            result.Value = listeGratuite;

            return result;
        }

        /// <summary>
        /// Supprimer le libellé de gratuité
        /// </summary>
        /// <param name="idGratuite">Id de la gratuite</param>
        /// <returns>BusinessResult</returns>
        internal static BusinessResult SupprimerGratuiteParId(Guid idGratuite)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(GratuiteDAL)))
            {
                // The DELETE filters on both domain and id, so an id that belongs to another
                // domain deletes nothing and raises no error here.
                using (DataAccessCommand command = session.CreateSqlCommand(ConstruireRequeteSuppression()))
                {
                    // The delete session is created around the command with schema, table and id
                    // before the parameters are set and the query runs, and it is disposed right
                    // after execution.
                    using (var deletedLogSession = new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.Gratuite, idGratuite))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("GRATUITEID", idGratuite);

                        // Exécution de la requête
                        command.ExecuteNonQuery();
                    }
                }
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region méthodes internes

        /// <summary>
        /// Sauvegarder la liste des gratuites
        /// </summary>
        /// <param name="listeGratuite">Liste des gratuites</param>
        /// <returns>BusinessResult</returns>
        internal static BusinessResult SauverListe(List<Gratuite> listeGratuite)
        {
            // An empty list still runs every step: the code creates the temp table, the merge
            // touches no rows, and the table is dropped.
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(GratuiteDAL)))
            {
                // The command starts with empty text; each helper below sets its own CommandText
                // before executing.
                using (DataAccessCommand command = session.CreateSqlCommand(""))
                {
                    // créer une table temporaire
                    ConstruireCommandCreerTempTableGratuite(command);
                    // Returning inside the using blocks disposes the command and session without
                    // calling Complete, and the temp table is not dropped explicitly.
                    if (!result.IsSuccess)
                        return result;

                    // Remplir cette table temporaire avec la liste de Gratuite
                    foreach (Gratuite gratuite in listeGratuite)
                    {
                        // One INSERT runs per item, so a list of 50 items makes 50 separate
                        // executions before the merge.
                        ConstruireCommandRemplirTempTableGratuite(command, gratuite);
                        if (!result.IsSuccess)
                            return result;
                    }

                    // Merge des nouveaux enregistrements sur TB final : Ajout ou Modif des existants
                    ConstruireCommandMergeGratuite(command);
                    // The merge only runs if every insert succeeded; a failure stops before any
                    // change reaches the real table through this path.
                    if (!result.IsSuccess)
                        return result;

                    // On détruit la table temporaire
                    ConstruireCommandDetruireTempTableGratuite(command);
                }

                // Complete is reached only after the drop, so a failure in the drop also leaves
                // the session uncompleted.
                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        #endregion

        #region méthodes privées

        #region lecture depuis datareader

        /// <summary>
        /// Remplir un objet Gratuite a partir d'un dataReader
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>Gratuite</returns>
        private static Gratuite RenvoyerGratuiteAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // The third argument is passed as a fallback value: Guid.Empty for Id and null for
            // Code and Libelle.
            Gratuite gratuite = new Gratuite
            {
                Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty),
                Code = LectureEtConversionDonnees.LitDataReaderString(dataReader, "Code", null),
                Libelle = LectureEtConversionDonnees.LitDataReaderString(dataReader, "Libelle", null)
            };

            return gratuite;
        }

        #endregion

        #region méthodes privées de sauvegarde

        /// <summary>
        /// Construire : Detruire tempTableGratuite
        /// </summary>
        /// <param name="command">command</param>
        private static void ConstruireCommandDetruireTempTableGratuite(DataAccessCommand command)
        {
            // A table whose name starts with # is local to the SQL Server connection, so the drop
            // must run on the same session that created and filled it.
            command.CommandText = "DROP TABLE #tGratuite;";

            // Execution de la requête
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Contruire : Merge Gratuite
        /// </summary>
        /// <param name="command">command</param>
        private static void ConstruireCommandMergeGratuite(DataAccessCommand command)
        {
            // Rows match on DomaineId and Id. A matched row only gets a new Libelle and keeps its
            // Code: if the target has Code C1 and Libelle x and the source has C2 and y for the
            // same Id, the result is C1 and y. Unmatched source rows are inserted with all four
            // columns, and target rows absent from the list are left untouched.
            command.CommandText = "MERGE INTO GCGestCom.Gratuite" +
                                  " AS Target " +
                                  "USING #tGratuite AS SOURCE " +
                                  "ON " +
                                  "Source.DomaineId = Target.DomaineId" +
                                  " AND " +
                                  "Source.Id = Target.Id" +
                                  " " +
                                  "WHEN MATCHED THEN " +
                                  "UPDATE SET " +
                                      "Target.Libelle = Source.Libelle" +
                                  " " +
                                  "WHEN NOT MATCHED BY Target THEN " +
                                      "INSERT (DomaineId, " +
                                                  "Id, " +
                                                  "Code, " +
                                                  "Libelle) " +
                                  "VALUES (Source.DomaineId, " +
                                          "Source.Id, " +
                                          "Source.Code, " +
                                          "Source.Libelle)" +
                                  " ;";

            // Execution de la requête
            command.ExecuteNonQuery();

        }

        /// <summary>
        /// Construire : Remplir tempTableGratuite
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="gratuite">Gratuite</param>
        private static void ConstruireCommandRemplirTempTableGratuite(DataAccessCommand command, Gratuite gratuite)
        {
            // DomaineId comes from the service, not from the Gratuite object, so every saved row
            // belongs to the current domain.
            command.CommandText = "INSERT INTO #tGratuite " +
                                  "(DomaineId, " +
                                  "Id, " +
                                  "Code, " +
                                  "Libelle) " +
                                  "VALUES (@DOMAINEID, @ID, @CODE, @LIBELLE)";
            // Remplir les valeurs
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            // Parameters are cleared after each execution so the next item binds fresh values on
            // the shared command.
            command.SetParam("ID", gratuite.Id);
            command.SetParam("CODE", gratuite.Code);
            command.SetParam("LIBELLE", gratuite.Libelle);

            // Execution de la requête
            command.ExecuteNonQuery();

            // liberer les parametres associes a la requete                        
            command.ClearParams();
        }

        /// <summary>
        /// Construire : Creer tempTableGratuite
        /// </summary>
        /// <param name="command">command</param>
        private static void ConstruireCommandCreerTempTableGratuite(DataAccessCommand command)
        {
            // WHERE 1=0 copies the column layout of GCGestCom.Gratuite into #tGratuite without
            // copying any rows.
            command.CommandText = "SELECT * INTO #tGratuite FROM GCGestCom.Gratuite WHERE 1=0";

            // Execution de la requête
            command.ExecuteNonQuery();

            // liberer les parametres associes a la requete                        
            command.ClearParams();
        }

        #endregion

        #region Requêtes

        /// <summary>
        /// Construire la requête de suppression d'une Gratuite
        /// </summary>
        /// <returns>Requête de suppression d'une Gratuite</returns>
        private static string ConstruireRequeteSuppression()
        {
            StringBuilder query = new StringBuilder("DELETE FROM GCGestCom.Gratuite ");

            // Both @DOMAINEID and @GRATUITEID must be bound before execution, as
            // SupprimerGratuiteParId does.
            query.Append("WHERE DomaineId = @DOMAINEID AND Id = @GRATUITEID ");
            return query.ToString();

        }

        #endregion

        #endregion
    }
}
