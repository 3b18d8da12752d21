/*
 * Reads and updates the single RegCaveParamDomaine row of the current domain: its export path, its
 * link number counter and its V11 conversion flag. Every method opens its own GCDataAccessSession
 * bound to the caller's BusinessResult and runs one SQL statement filtered on the domain id
 * returned by GCService.RenvoyerDomaine(). Each method calls session.Complete() only when the
 * BusinessResult still reports success. Callers never pass a domain, so all reads and writes
 * follow whatever domain GCService currently returns.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using System;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe contenant les méthodes d'accès aux données de la table RegCaveParamDomaine
    /// </summary>
    public static class RegCaveParamDomaineDAL
    {
        /// <summary>
        /// Charger un objet depuis la base de données.
        /// </summary>
        /// <param name="businessResult">Résultat de la transaction.</param>
        public static RegCaveParamDomaine ChargerRegCaveParamDomaine(BusinessResult businessResult)
        {
            // Stays null when no row exists for the current domain, so callers of this method must
            // handle a null result.
            RegCaveParamDomaine regCaveParamDomaine = null;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegCaveParamDomaineDAL)))
            {
                // Only the first row returned is read, because Read is called once, so the table
                // is expected to hold one row per domain.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand("SELECT Id, CheminExport, NrLiaison, ConversionV11Incomplete FROM GCGestCom.RegCaveParamDomaine WHERE DomaineId = @DOMAINEID"))
                {
                    // The domain id comes from the service rather than from an argument, which
                    // ties this read to the active domain.
                    dataAccessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        if (dataAccessReaderResult.Read())
                        {
                            regCaveParamDomaine = new RegCaveParamDomaine();

                            // Each read passes a typed value of the column's kind (Guid.Empty,
                            // empty string, 0, false) as its third argument.
                            regCaveParamDomaine.Id = LectureEtConversionDonnees.LitDataReader(dataAccessReaderResult, "Id", Guid.Empty);
                            // Trim removes surrounding spaces, so a path stored with trailing
                            // blanks is returned without them.
                            regCaveParamDomaine.CheminExport = LectureEtConversionDonnees.LitDataReader(dataAccessReaderResult, "CheminExport", "").Trim();
                            regCaveParamDomaine.NrLiaison = LectureEtConversionDonnees.LitDataReader(dataAccessReaderResult, "NrLiaison", 0);
                            regCaveParamDomaine.ConvV11Incomplete = LectureEtConversionDonnees.LitDataReader(dataAccessReaderResult, "ConversionV11Incomplete", false);
                        }
                    }
                }

                // Complete is skipped when the BusinessResult holds a failure, so a failed read
                // does not complete the session.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return regCaveParamDomaine;
        }

        /// <summary>
        /// Sauver un regCaveParamDomaine en base de données.
        /// </summary>
        /// <param name="regCaveParamDomaine">Objet à sauvegarder.</param>
        /// <param name="businessResult">Résultat de la transaction.</param>
        public static void SauverRegCaveParamDomaine(RegCaveParamDomaine regCaveParamDomaine, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegCaveParamDomaineDAL)))
            {
                // Only CheminExport is written; any other value set on regCaveParamDomaine is
                // ignored, and the statement matches the one in SauverCheminExport. If the domain
                // has no row, the UPDATE matches nothing and this method raises no error.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand("UPDATE GCGestCom.RegCaveParamDomaine Set CheminExport = @CHEMINEXPORT WHERE DomaineId = @DOMAINEID"))
                {
                    dataAccessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam(ParametresSQLStock.RegCaveParamDomaine.CheminExport.ParameterName, regCaveParamDomaine.CheminExport);
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Mettre à jour le chemin export en base de données
        /// </summary>
        /// <param name="valeurParam">Valeur du paramètre à sauvegarder en base</param>
        /// <param name="businessResult">Résultat de la transaction.</param>
        public static void SauverCheminExport(string valeurParam, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegCaveParamDomaineDAL)))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand("UPDATE GCGestCom.RegCaveParamDomaine Set CheminExport = @CHEMINEXPORT WHERE DomaineId = @DOMAINEID"))
                {
                    dataAccessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // Takes the raw string from the caller, with no trimming here, unlike the
                    // value returned by ChargerRegCaveParamDomaine.
                    dataAccessCommand.SetParam(ParametresSQLStock.RegCaveParamDomaine.CheminExport.ParameterName, valeurParam);
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Mettre à jour le paramètre conversionV11Incomplete en base de données
        /// </summary>
        /// <param name="valeurParam">Valeur du paramètre à sauvegarder en base</param>
        /// <param name="businessResult">Résultat de la transaction.</param>
        public static void SauverConversionV11Incomplete(bool valeurParam, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegCaveParamDomaineDAL)))
            {
                // Changes only the conversion flag of the current domain's row; the export path
                // and link number are left as stored.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand("UPDATE GCGestCom.RegCaveParamDomaine Set ConversionV11Incomplete = @CONVERSIONV11INCOMPLETE WHERE DomaineId = @DOMAINEID"))
                {
                    dataAccessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataAccessCommand.SetParam(ParametresSQLStock.RegCaveParamDomaine.ConversionV11Incomplete.ParameterName, valeurParam);
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Renvoie le nr liaison en auto incrémentant l'existant sans passer par la procedure stockée, qui ne marche pas sur les bases installées "anciennement"
        /// </summary>
        /// <param name="businessResult">Résultat de la transaction.</param>
        /// <returns>Nr liaison</returns>
        public static int RenvoyerEtIncrementerNrLiaison(BusinessResult businessResult)
        {
            // Stays 0 when no row is updated, so a returned 0 means the domain has no row rather
            // than a real link number.
            int result = 0;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(RegCaveParamDomaineDAL)))
            {
                // The increment and the read happen in one statement, and OUTPUT INSERTED returns
                // the value after the update. For example, a stored NrLiaison of 41 becomes 42 and
                // 42 is returned, with no separate SELECT before the write.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand("UPDATE GCGestCom.RegCaveParamDomaine Set NrLiaison = (NrLiaison + 1) OUTPUT INSERTED.NrLiaison WHERE DomaineId = @DOMAINEID"))
                {
                    dataAccessCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // ExecuteReader is used instead of ExecuteNonQuery because the OUTPUT clause
                    // returns the updated column as a result set.
                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        if (dataAccessReaderResult.Read())
                        {
                            // The column name matches the OUTPUT INSERTED.NrLiaison column of the
                            // statement above.
                            result = LectureEtConversionDonnees.LitDataReader(dataAccessReaderResult, "NrLiaison", 0);
                        }
                    }
                }

                // As in the other methods, completion depends on the BusinessResult, so an
                // incremented number is only kept when the session completes.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
    }
}
