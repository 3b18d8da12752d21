/*
 * Reads, inserts, updates and deletes rows of the Ecart table in the Cuverie schema, and every
 * statement either filters on or writes the current domain id returned by
 * CVInfos.RenvoyerDomaineId(). Each public method opens its own GCDataAccessSession bound to a
 * BusinessResult, builds a parameterized SQL command, runs it, and calls session.Complete() only
 * while that result still reports success. The two loaders turn rows into Ecart objects through
 * ChargerEcartDepuisDataReader, so their SELECT lists and that method must name the same columns.
 * Quantity totals are summed in SQL, optionally capped by a date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using static Lanlavik.GC.Common.CommonCst;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    /// <summary>
    /// Holds no state, so the methods can be called in any order; each one gets its own session and
    /// command.
    /// </summary>
    public static class EcartDAL
    {
        #region Charger

        /// <summary>
        /// Charge la liste des ecarts par mvt detail id
        /// </summary>
        /// <param name="mvtDetailId">Id du detail du mouvement</param>
        /// <param name="br">Contient le code d'erreur s'il y en a un </param>
        /// <returns>Liste d'ecarts</returns>
        public static List<Ecart> ChargerListeEcartsParMvtDetailId(Guid mvtDetailId, BusinessResult br)
        {
            // Starts empty so that a query matching no rows hands back an empty list rather than
            // null.
            List<Ecart> ecarts = new List<Ecart>();

            // These selected columns must stay in step with those read by
            // ChargerEcartDepuisDataReader; the InterventionId and MvtDetailId columns are not
            // selected here.
            string commandSql = 
                "SELECT e.Id, e.TypeEcartId, e.ContenuId,  e.Dt, e.Heure, e.Quantite, e.Creux " +
                "FROM " +
                    SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart + " e " +
                    "WHERE (e.DomaineId=@DOMAINEID) AND (e.MvtDetailId = @MVTDETAILID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(commandSql))
                {
                    // The domain id parameter keeps the result to rows of the current domain, even
                    // when the same detail id exists elsewhere.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.MvtDetailId.ParameterName, mvtDetailId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            Ecart ecart = ChargerEcartDepuisDataReader(dataReader);
                            ecarts.Add(ecart);
                        }
                    }
                }
                // The session is completed only when br still reports success, so an error
                // recorded in br during the command leaves it uncompleted.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return ecarts;
        }

        /// <summary>
        /// D'une liste de contenus ids, donne tous les ecarts ayant une intervention
        /// </summary>
        /// <returns>Liste des ids des interventions representant les ecarts qui ont une intervention</returns>
        public static BusinessResult<List<Guid>> DonnerEcartsQuiSontInterventionsParContenusIds(List<Guid> listeContenusIds)
        {
            // Value is preset to an empty list, so the caller gets an empty list both for an empty
            // input and for content ids with no matching rows.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>()
            {
                Value = new List<Guid>()
            };


            // An empty input list skips the database entirely; a null list throws here, because
            // Count is read on it.
            if (listeContenusIds.Count > 0)
            {
                // Joins the Ecart rows with the table parameter @CONTENUSIDS on ContenuId and
                // keeps only rows that carry an intervention. For example, if content A has one
                // ecart linked to intervention X and one with no intervention, and content B has
                // one linked to Y, the result is X and Y in database order.
                string commandSql =
                    "SELECT e.InterventionId " +
                    " FROM " +
                        SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart + " e " +
                        "INNER JOIN @CONTENUSIDS c ON (c.Id=e.ContenuId) " +
                        "WHERE (e.DomaineId=@DOMAINEID) AND e.InterventionId IS NOT NULL";

                using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(EcartDAL)))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(commandSql))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        // Fills the @CONTENUSIDS table parameter from the list; the SQL above
                        // cannot run without it, because it joins on that parameter.
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeContenusIds, command, "@CONTENUSIDS", false);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Each row adds one intervention id, so two ecarts linked to the
                                // same intervention add that id twice.
                                result.Value.Add(DataReaderHelper.GetValue<Guid>(dataReader, ParametresSQLInterventions.Ecart.InterventionId.ColumnName));
                            }
                        }
                    }
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Donne un ecart par intervention id
        /// </summary>
        /// <param name="interventionId">L'intervention de l'ecart que l'on veut charger</param>
        /// <param name="br">Contient le code d'erreur s'il y en a un </param>
        /// <returns>Ecart si trouve, null sinon</returns>
        public static Ecart ChargerEcartParInterventionId(Guid interventionId, BusinessResult br)
        {
            // Stays null when no ecart is linked to the intervention, which is the documented
            // not-found result.
            Ecart ecart = null;

            string commandSql =
                "SELECT e.Id, e.TypeEcartId, e.ContenuId,  e.Dt, e.Heure, e.Quantite, e.Creux " +
                "FROM " +
                    SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart + " e " +
                    "WHERE (e.DomaineId = @DOMAINEID) AND (e.InterventionId = @INTERVENTIONID)";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(commandSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.InterventionId.ParameterName, interventionId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Only the first row is read; with no ORDER BY, if several ecarts share
                        // the intervention id, the database decides which one comes back.
                        if (dataReader.Read())
                        {
                            ecart = ChargerEcartDepuisDataReader(dataReader);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return ecart;
        }

        #endregion Charger

        #region Ajouter

        /// <summary>
        /// Inserts one ecart in the current domain. The InterventionId and MvtDetailId columns go
        /// into the statement only when the matching argument is neither null nor an empty Guid;
        /// otherwise they are left out of the column list.
        /// </summary>
        public static void AjouterEcart(Ecart ecart, Guid? interventionId, Guid? mvtDetailId, BusinessResult br)
        {
            // Placeholders {0} and {1} receive the optional extra column names and the matching
            // extra parameter names, each part beginning with a comma.
            string insertSql =
                "INSERT INTO " +
                SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart +
                "( Id, DomaineId, TypeEcartId, ContenuId, Dt, Heure, Quantite, Creux {0}) " +
                "VALUES ( @ID, @DOMAINEID, @TYPEECARTID, @CONTENUID, @DT, @HEURE, @QUANTITE, @CREUX {1})";

            string insertSqlInsert = "";
            string insertSqlValeurs = "";
            // With an intervention id given and mvtDetailId null, the column part becomes ", "
            // plus the InterventionId column name and the value part becomes ", @" plus its
            // parameter name, while the MvtDetailId pieces stay empty.
            if (!GuidHelper.IsNullOrEmpty(interventionId))
            {
                insertSqlInsert  += ", " + ParametresSQLInterventions.Ecart.InterventionId.ColumnName;
                insertSqlValeurs += ", @" + ParametresSQLInterventions.Ecart.InterventionId.ParameterName;
            }
            if (!GuidHelper.IsNullOrEmpty(mvtDetailId))
            {
                insertSqlInsert  += ", " + ParametresSQLInterventions.Ecart.MvtDetailId.ColumnName;
                insertSqlValeurs += ", @" + ParametresSQLInterventions.Ecart.MvtDetailId.ParameterName;
            }
            // The format fills only the two placeholders. Any other brace added to the SQL text
            // would be read as a format item.
            insertSql = string.Format(CultureInfo.InvariantCulture, insertSql,
                insertSqlInsert, insertSqlValeurs);

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(insertSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Id.ParameterName, ecart.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.TypeEcartId.ParameterName, ecart.TypeEcartId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.ContenuId.ParameterName, ecart.ContenuId));
                    // These parameters are added under the same tests used to build the SQL, so
                    // each optional placeholder in the statement gets exactly one parameter.
                    if (!GuidHelper.IsNullOrEmpty(interventionId))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.InterventionId.ParameterName, interventionId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(mvtDetailId))
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.MvtDetailId.ParameterName, mvtDetailId));
                    }
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Dt.ParameterName, ecart.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Heure.ParameterName, ecart.Heure));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Quantite.ParameterName, ecart.Quantite));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Creux.ParameterName, ecart.Creux));

                    // The affected row count is not checked here; failures are left to br and the
                    // session.
                    command.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Ajouter
        #region Modifier
        /// <summary>
        /// Overwrites the type, content, date, time, quantity and hollow fields of the row with
        /// this Id in the current domain; InterventionId and MvtDetailId are not touched. Returns
        /// true only when at least one row was updated, so an Id absent from the domain gives
        /// false.
        /// </summary>
        public static bool ModifierEcart(Ecart ecart, BusinessResult br)
        {
            bool resultat = false;
            string updateSql =
                "UPDATE " +
                    SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart +
                    " SET" +
                    " " + ParametresSQLInterventions.Ecart.TypeEcartId.ColumnName + " = @" + ParametresSQLInterventions.Ecart.TypeEcartId.ParameterName + "," +
                    " " + ParametresSQLInterventions.Ecart.ContenuId.ColumnName + " = @" + ParametresSQLInterventions.Ecart.ContenuId.ParameterName + "," +
                    " " + ParametresSQLInterventions.Ecart.Dt.ColumnName + " = @" + ParametresSQLInterventions.Ecart.Dt.ParameterName + "," +
                    " " + ParametresSQLInterventions.Ecart.Heure.ColumnName + " = @" + ParametresSQLInterventions.Ecart.Heure.ParameterName + "," +
                    " " + ParametresSQLInterventions.Ecart.Quantite.ColumnName + " = @" + ParametresSQLInterventions.Ecart.Quantite.ParameterName + "," +
                    " " + ParametresSQLInterventions.Ecart.Creux.ColumnName + " = @" + ParametresSQLInterventions.Ecart.Creux.ParameterName +
                " WHERE " +
                    "(" + ParametresSQLCommun.Domaine.DomaineId.ColumnName + " = @" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ")" +
                    " AND (" + ParametresSQLInterventions.Ecart.Id.ColumnName + " = @" + ParametresSQLInterventions.Ecart.Id.ParameterName + ")";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(updateSql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Id.ParameterName, ecart.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.TypeEcartId.ParameterName, ecart.TypeEcartId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.ContenuId.ParameterName, ecart.ContenuId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Dt.ParameterName, ecart.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Heure.ParameterName, ecart.Heure));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Quantite.ParameterName, ecart.Quantite));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Creux.ParameterName, ecart.Creux));

                    // The result stays false unless the reported affected row count is above zero.
                    resultat = (command.ExecuteNonQuery().CommandResult > 0);
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }
        #endregion Modifier
        #region Supprimer

        /// <summary>
        /// Deletes every ecart of the current domain linked to the given intervention; nothing
        /// happens when none match.
        /// </summary>
        public static void SupprimerEcartParInterventionId(Guid interventionId, BusinessResult br)
        {
            string deleteSql =
                "DELETE FROM " +
                    SchemaBDDGC.Cuverie +
                    "." + TablesGC.Cuverie.Ecart +
                " WHERE " +
                    "(" + ParametresSQLInterventions.Ecart.InterventionId.ColumnName + " = @" + ParametresSQLInterventions.Ecart.InterventionId.ParameterName + ")" +
                    " AND (" + ParametresSQLCommun.Domaine.DomaineId.ColumnName + " = @" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ") "; 

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(deleteSql))
                {
                    // The delete runs inside a GCDataAccessSessionDelete built on the same session
                    // and command, with the schema, table and intervention id. The parameters and
                    // the execution both stay inside its using block.
                    using (GCDataAccessSessionDelete session2 = new GCDataAccessSessionDelete(session, command, SchemaBDDGC.Cuverie, TablesGC.Cuverie.Ecart, interventionId)) 
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.InterventionId.ParameterName, interventionId));
                        command.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprime tous les ecarts qui n'ont pas d'intervention d'un contenu lors de la suppression de l'intervention de ce contenu
        /// </summary>
        public static void SupprimerEcartsQuiNeSontPasInterventionsParContenuId(Guid contenuId, BusinessResult br)
        {
            // Only rows of this content with a NULL InterventionId are removed, so ecarts that
            // carry an intervention survive and stay readable through
            // ChargerEcartParInterventionId.
            string deleteSql =
                "DELETE FROM " +
                SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart +
                " WHERE (" + ParametresSQLCommun.Domaine.DomaineId.ColumnName + "=@" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ")" +
                " AND (" + ParametresSQLInterventions.Ecart.ContenuId.ColumnName + " = @" + ParametresSQLInterventions.Ecart.ContenuId.ParameterName + ")" +
                " AND InterventionId IS NULL";

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(deleteSql))
                {
                    using (GCDataAccessSessionDelete session2 = new GCDataAccessSessionDelete(session, command, SchemaBDDGC.Cuverie, TablesGC.Cuverie.Ecart, contenuId)) 
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.ContenuId.ParameterName, contenuId));
                        command.ExecuteNonQuery();
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion Supprimer

        #region Utilitaires

        /// <summary>
        /// Sums Quantite over the ecarts of one content in the current domain. When dt has a value,
        /// only rows whose Dt is on or before dt count. For example, with quantities 2.5 and -1 on
        /// or before dt and 4 after it, the result is 1.5.
        /// </summary>
        public static BusinessResult<decimal> DonnerQuantiteEcartTotaleParContenuIdADate(Guid contenuId, DateTime? dt)
        {
            // Value starts at 0, so a content with no ecarts yields 0 rather than an error or
            // null.
            BusinessResult<decimal> result = new BusinessResult<decimal>()
            {
                Value = 0
            };

            string sql =
                "SELECT SUM(e." + ParametresSQLInterventions.Ecart.Quantite.ColumnName + ") AS QuantiteEcartTotale" +
                " FROM " +
                    SchemaBDDGC.Cuverie + "." + TablesGC.Cuverie.Ecart + " e" +
                " WHERE" +
                    " (e." + ParametresSQLCommun.Domaine.DomaineId.ColumnName + "=@" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ")" +
                    " AND (e." + ParametresSQLInterventions.Ecart.ContenuId.ColumnName + "=@" + ParametresSQLInterventions.Ecart.ContenuId.ParameterName + ")";
            // The date filter and its parameter are added under the same HasValue test, so the SQL
            // never names @Dt without a value bound to it.
            if (dt.HasValue)
            {
                sql += " AND (e." + ParametresSQLInterventions.Ecart.Dt.ColumnName + "<=@" + ParametresSQLInterventions.Ecart.Dt.ParameterName + ")";
            }

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(EcartDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.ContenuId.ParameterName, contenuId));
                    if (dt.HasValue)
                    {
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Ecart.Dt.ParameterName, dt));
                    }
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Read as nullable because SQL SUM returns NULL when no row matches
                            // the filter.
                            decimal? quantiteEcartTotaleDeLaTable = DataReaderHelper.GetNullableValue<decimal>(dataReader, "QuantiteEcartTotale");
                            if (quantiteEcartTotaleDeLaTable.HasValue)
                            {
                                // Value is still 0 at this point, so the result equals the summed
                                // quantity.
                                result.Value = result.Value + quantiteEcartTotaleDeLaTable.Value;
                            }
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

        /// <summary>
        /// Passing null for the date drops the Dt filter, so every ecart of the content counts.
        /// </summary>
        public static BusinessResult<decimal> DonnerQuantiteEcartTotaleParContenuId(Guid contenuId)
        {
            return DonnerQuantiteEcartTotaleParContenuIdADate(contenuId, null);
        }

        /// <summary>
        /// Creer un ecart à partir d'un dataReader
        /// </summary>
        /// <returns>Un ecart inscrit dans la base de donnees</returns>
        internal static Ecart ChargerEcartDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Id, ContenuId, Dt and Quantite are read as required values, while Creux, Heure and
            // TypeEcartId may be NULL. InterventionId and MvtDetailId are not read, so an Ecart
            // loaded here does not carry them.
            Ecart ecart = new Ecart()
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, ParametresSQLInterventions.Ecart.Id.ColumnName),

                ContenuId = DataReaderHelper.GetValue<Guid>(dataReader, ParametresSQLInterventions.Ecart.ContenuId.ColumnName),
                Creux = DataReaderHelper.GetNullableValue<int>(dataReader, ParametresSQLInterventions.Ecart.Creux.ColumnName),
                Dt = DataReaderHelper.GetValue<DateTime>(dataReader, ParametresSQLInterventions.Ecart.Dt.ColumnName),
                Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, ParametresSQLInterventions.Ecart.Heure.ColumnName),
                Quantite = DataReaderHelper.GetValue<decimal>(dataReader, ParametresSQLInterventions.Ecart.Quantite.ColumnName),
                TypeEcartId = DataReaderHelper.GetNullableValue<Guid>(dataReader, ParametresSQLInterventions.Ecart.TypeEcartId.ColumnName)
            };
            return ecart;
        }
        #endregion Utilitaires
    }
}
