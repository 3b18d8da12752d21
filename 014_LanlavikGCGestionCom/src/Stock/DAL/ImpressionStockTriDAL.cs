/*
 * Reads and writes the up to three sort criteria for the simplified stock print, kept in the
 * ParamStock row of the current domain. ChargerCriteresTris reads the three columns in one query
 * and turns each stored text into an enum value through AnalyserValeurEtRetournerResultat.
 * SauverCriteresTris writes the criteria back by position. Both methods open a GCDataAccessSession
 * tied to their result object and complete it only when that result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.EventArgs;
using Lanlavik.Data.Interfaces;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Holds no state: each call builds its own query, session and result, so calls do not depend
    /// on one another.
    /// </summary>
    internal static class ImpressionStockTriDAL
    {
        /// <summary>
        /// Charger criteres tris
        /// </summary>
        /// <returns>L'intance BusinessResult contenant la liste des tris</returns>
        internal static BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>> ChargerCriteresTris()
        {
            BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>> trisARenvoyer;

            // Prépare le résultat 
            trisARenvoyer = new BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>>();
            // The list is created up front so callers get an empty list, not null, when no row
            // exists or no column parses.
            trisARenvoyer.Value = new List<StockCst.ImpressionStockTriNotionEnum>();

            #region Requête
            string queryParamAppliRecup = @"SELECT EditSimplStockCrit1, EditSimplStockCrit2, EditSimplStockCrit3 
                                                  FROM GCGestCom.ParamStock 
                                                 WHERE DomaineId = @DOMAINEID";
            #endregion Requête

            using (GCDataAccessSession paramSession = new GCDataAccessSession(trisARenvoyer, typeof(ImpressionStockDAL)))
            {
                using (DataAccessCommand myCommandCharge = (DataAccessCommand)paramSession.CreateSqlCommand(queryParamAppliRecup))
                {
                    // The domain returned by GCService.RenvoyerDomaine selects the single
                    // parameter row that the three columns are read from.
                    myCommandCharge.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult drResult = myCommandCharge.ExecuteReader())
                    {
                        // Only the first row is read; with no row for the domain the list stays
                        // empty. Criteria are appended in column order, but a column that does not
                        // parse is skipped and later ones move up: Crit1 unreadable and Crit2
                        // holding a valid value X gives a list of just X at index 0.
                        if (drResult.Read())
                        {
                            // Construit l'objet Critère 1
                            AnalyserValeurEtRetournerResultat(DataReaderHelper.GetStringValue(drResult, "EditSimplStockCrit1"), ref trisARenvoyer);

                            // Construit l'objet Critère 2
                            AnalyserValeurEtRetournerResultat(DataReaderHelper.GetStringValue(drResult, "EditSimplStockCrit2"), ref trisARenvoyer);

                            // Construit l'objet Critère 3
                            AnalyserValeurEtRetournerResultat(DataReaderHelper.GetStringValue(drResult, "EditSimplStockCrit3"), ref trisARenvoyer);
                        }
                    }
                }

                // The session is completed only on success, so a failure recorded in the result
                // leaves it uncompleted when it is disposed.
                if (trisARenvoyer.IsSuccess)
                {
                    paramSession.Complete();
                }
            }

            return trisARenvoyer;
        }

        /// <summary>
        /// Analyser valeur et retourner resultat
        /// </summary>
        /// <param name="valeur">Valeur du tri</param>
        /// <param name="resultat">Resultat</param>
        private static void AnalyserValeurEtRetournerResultat(string valeur, ref BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>> resultat)
        {
            // The default value is only a placeholder for the out parameter; it is added only when
            // Parse reports success, so text that does not parse adds nothing.
            StockCst.ImpressionStockTriNotionEnum critere = default(StockCst.ImpressionStockTriNotionEnum);
            if (EnumHelper.Parse<StockCst.ImpressionStockTriNotionEnum>(valeur, out critere))
            {
                resultat.Value.Add(critere);
            }
        }

        /// <summary>
        /// Sauver criteres tris
        /// </summary>
        /// <param name="criteresTris">Criteres tris</param>
        /// <returns>L'intance BusinessResult de l'opération</returns>
        internal static BusinessResult SauverCriteresTris(List<StockCst.ImpressionStockTriNotionEnum?> criteresTris)
        {
            // Maps a 1-based criterion number to the text to store. It gives null when the list is
            // shorter than that number or the entry is null. For example, a list of A and null
            // gives Crit1 as A's data value, and null for Crit2 and Crit3.
            string ObtenirCritereTri(int nrCritere)
            {
                if (criteresTris.Count >= nrCritere)
                {
                    StockCst.ImpressionStockTriNotionEnum? critere = criteresTris[(nrCritere - 1)];
                    if (!critere.HasValue)
                    {
                        return null;
                    }
                    // The stored form is whatever EnumHelper.GetDataValue yields, and
                    // ChargerCriteresTris later hands that text to EnumHelper.Parse.
                    return EnumHelper.GetDataValue<StockCst.ImpressionStockTriNotionEnum>(critere.Value);
                }
                else
                {
                    return null;
                }
            }

            BusinessResult operationResult = new BusinessResult();

            // A null list skips all database access, and the freshly created result is returned as
            // is.
            if (criteresTris != null)
            {
                #region Requête
                // All three columns are overwritten on every save, so positions missing from the
                // list receive the null returned by ObtenirCritereTri.
                string queryParamSauvegardeTris = @"UPDATE GCGestCom.ParamStock 
                                                       SET EditSimplStockCrit1 = @CRIT1,
                                                           EditSimplStockCrit2 = @CRIT2,
                                                           EditSimplStockCrit3 = @CRIT3
                                                     WHERE DomaineId = @DOMAINEID";
                #endregion Requête

                using (GCDataAccessSession paramSession = new GCDataAccessSession(operationResult, typeof(ImpressionStockDAL)))
                {
                    using (DataAccessCommand myCommandSauve = (DataAccessCommand)paramSession.CreateSqlCommand(queryParamSauvegardeTris))
                    {
                        // DomaineId
                        myCommandSauve.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        // Paramètres
                        myCommandSauve.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.EditSimplStock.Crit1.ParameterName, ObtenirCritereTri(1)));
                        myCommandSauve.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.EditSimplStock.Crit2.ParameterName, ObtenirCritereTri(2)));
                        myCommandSauve.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.EditSimplStock.Crit3.ParameterName, ObtenirCritereTri(3)));

                        // Execute
                        myCommandSauve.ExecuteNonQuery();
                    }

                    // Same commit rule as the load: the session is completed only if the update
                    // left the result successful.
                    if (operationResult.IsSuccess)
                    {
                        paramSession.Complete();
                    }
                }
            }

            return operationResult;
        }
    }
}
