/*
 * Reads and writes the three per-domain import status flags kept in Cuverie.ParamImportDonnees.
 * Each method builds a GCDataAccessSession around its own result object, runs one SQL command
 * filtered on the domain id from CVInfos.RenvoyerDomaineId(), and calls Complete on the session
 * only when the result reports success. The read returns all three flags, with false for each when
 * the domain has no row. Each write sets one flag with an update-or-insert batch, so the first
 * write for a domain also creates its row.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Entities.Common;

namespace Lanlavik.GC.Cuverie.Import
{
    /// <summary>
    /// La gestion des donneés de la table Cuverie.ParamImportDonnees
    /// </summary>
    public static class ImportDonneesDAL
    {
        /// <summary>
        /// Obtenir le statut d'import de données
        /// </summary>
        /// <returns>le résultat de l'opération</returns>
        public static BusinessResult<ParamImportDonnees> ObtenirStatutImportDonnees()
        {
            BusinessResult<ParamImportDonnees> result = new BusinessResult<ParamImportDonnees>();
            ParamImportDonnees paramImportDonnees = new ParamImportDonnees();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImportDonneesDAL)))
            {
                // Récupération des données sauvegardées dans la table Cuverie.ParamImportDonnees
                using (DataAccessCommand command = session.CreateSqlCommand(
                    @"SELECT 
                    ImportParamRealise, 
                    ImportVinAlcOuHistoRealise, 
                    ImportIntrantsRealise 
                    FROM Cuverie.ParamImportDonnees
                    WHERE (DomaineId = @DOMAINEID)"))
                {
                    // Every query in this class is scoped to the current domain, so each domain
                    // has its own independent set of flags.
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    // Si les données relatives au domaine existe
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first matching row is read, and any further rows for the same
                        // domain are ignored.
                        if (reader.Read())
                        {
                            // The column and property names differ: ImportVinAlcOuHistoRealise
                            // maps to ImportVinAlcOuHistoriqueRealise, and ImportIntrantsRealise
                            // maps to ImportInventaireIntrants. Keep these pairs aligned when
                            // renaming either side.
                            paramImportDonnees.ImportParamRealise = DataReaderHelper.GetValue<bool>(reader, "ImportParamRealise");
                            paramImportDonnees.ImportVinAlcOuHistoriqueRealise = DataReaderHelper.GetValue<bool>(reader, "ImportVinAlcOuHistoRealise");
                            paramImportDonnees.ImportInventaireIntrants = DataReaderHelper.GetValue<bool>(reader, "ImportIntrantsRealise");
                        }
                        else
                        {
                            // When the domain has no row yet, every flag is reported as false,
                            // meaning no import has been done. Callers therefore get a populated
                            // object instead of a null Value.
                            paramImportDonnees.ImportParamRealise = false;
                            paramImportDonnees.ImportVinAlcOuHistoriqueRealise = false;
                            paramImportDonnees.ImportInventaireIntrants = false;
                        }
                    }
                    // Value is assigned after both branches have run, so a successful read always
                    // returns an object, even for a domain with no row.
                    result.Value = paramImportDonnees;
                }

                // Complete is reached only when the result is successful, so a failure recorded on
                // the result leaves the session uncompleted.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Enregistrer ou mettre à jour le statut d'import par défaut des parcelles et les TNE associés
        /// </summary>
        /// <param name="estRealise">Indique si l'import par défaut a déjà été appliqué dans l'application</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult EnregistrerStatutImportParam(bool estRealise)
        {
            BusinessResult result = new BusinessResult();
            
            // The session receives the same result instance that is checked before Complete and
            // then returned to the caller.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImportDonneesDAL)))
            {
                StringBuilder query = new StringBuilder();

                query.Append("UPDATE Cuverie.ParamImportDonnees ");
                query.Append("SET ImportParamRealise = @IMPORTPARAMREALISE ");
                query.Append("WHERE DomaineId = @DOMAINEID ");
                // @@ROWCOUNT holds the row count of the UPDATE just before it. Any statement
                // inserted between the two would change that count and break the choice between
                // updating and inserting.
                query.Append("IF @@ROWCOUNT = 0 ");
                query.Append("BEGIN ");
                query.Append("INSERT INTO Cuverie.ParamImportDonnees ");
                query.Append("(DomaineId, ImportParamRealise, ImportVinAlcOuHistoRealise, ImportIntrantsRealise) ");
                // The INSERT supplies all three flags, so it needs every parameter set below, even
                // though the UPDATE uses only one of them.
                query.Append("VALUES(@DOMAINEID, @IMPORTPARAMREALISE, @IMPORTVINALCOUHISTOREALISE, @IMPORTINTRANTSREALISE)");
                query.Append("END ");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(query.ToString()))
                {
                    command.SetParam("IMPORTPARAMREALISE", estRealise);
                    // The two false values are used only when the INSERT branch runs. Example: a
                    // domain with no row that calls this method with true gets the row (domain,
                    // true, false, false). If a row such as (true, true, false) already exists,
                    // only ImportParamRealise is overwritten and the other two flags keep their
                    // stored values.
                    command.SetParam("IMPORTVINALCOUHISTOREALISE", false);
                    command.SetParam("IMPORTINTRANTSREALISE", false);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    // The affected-row count is not checked, because the batch itself decides
                    // between updating an existing row and inserting a new one.
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Enregistrer ou mettre à jour le statut d'import des contrats vin et les alcools purs et/ou des historiques
        /// </summary>
        /// <param name="estRealise">Indique si l'import a déjà été appliqué dans l'application</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult EnregistrerStatutImportVinAlcOuHisto(bool estRealise)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImportDonneesDAL)))
            {
                StringBuilder query = new StringBuilder();

                query.Append("UPDATE Cuverie.ParamImportDonnees ");
                // The pattern is the same as above, but only ImportVinAlcOuHistoRealise is
                // updated.
                query.Append("SET ImportVinAlcOuHistoRealise = @IMPORTVINALCOUHISTOREALISE ");
                query.Append("WHERE DomaineId = @DOMAINEID ");
                query.Append("IF @@ROWCOUNT = 0 ");
                query.Append("BEGIN ");
                query.Append("INSERT INTO Cuverie.ParamImportDonnees ");
                query.Append("(DomaineId, ImportParamRealise, ImportVinAlcOuHistoRealise, ImportIntrantsRealise) ");
                query.Append("VALUES(@DOMAINEID, @IMPORTPARAMREALISE, @IMPORTVINALCOUHISTOREALISE, @IMPORTINTRANTSREALISE)");
                query.Append("END ");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(query.ToString()))
                {
                    // The two false values are used only when this call creates the domain's row.
                    // Example: calling this method with true on an empty domain stores (domain,
                    // false, true, false).
                    command.SetParam("IMPORTPARAMREALISE", false);
                    command.SetParam("IMPORTVINALCOUHISTOREALISE", estRealise);
                    command.SetParam("IMPORTINTRANTSREALISE", false);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Enregistrer ou mettre à jour le statut d'import de la table Intrants pour un domaine donné
        /// </summary>
        /// <param name="estRealise">Indique si l'import a déjà été appliqué dans l'application</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult EnregistrerStatutImportIntrants(bool estRealise)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(result, typeof(ImportDonneesDAL)))
            {
                StringBuilder query = new StringBuilder();

                query.Append("UPDATE Cuverie.ParamImportDonnees ");
                // Only ImportIntrantsRealise changes for an existing row. The other two columns
                // are left as they are.
                query.Append("SET ImportIntrantsRealise = @IMPORTINTRANTSREALISE ");
                query.Append("WHERE DomaineId = @DOMAINEID ");
                query.Append("IF @@ROWCOUNT = 0 ");
                query.Append("BEGIN ");
                query.Append("INSERT INTO Cuverie.ParamImportDonnees ");
                query.Append("(DomaineId, ImportParamRealise, ImportVinAlcOuHistoRealise, ImportIntrantsRealise) ");
                query.Append("VALUES(@DOMAINEID, @IMPORTPARAMREALISE, @IMPORTVINALCOUHISTOREALISE, @IMPORTINTRANTSREALISE)");
                query.Append("END ");


                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(query.ToString()))
                {
                    // On first insertion the other two flags start at false. Example: calling this
                    // method with true stores (domain, false, false, true).
                    command.SetParam("IMPORTPARAMREALISE", false);
                    command.SetParam("IMPORTVINALCOUHISTOREALISE", false);
                    command.SetParam("IMPORTINTRANTSREALISE", estRealise);
                    command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

                    command.ExecuteNonQuery();
                }

                // Complete is skipped on failure, as in the other methods, and the unchanged
                // result still carries the outcome back to the caller.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }
    }
}
