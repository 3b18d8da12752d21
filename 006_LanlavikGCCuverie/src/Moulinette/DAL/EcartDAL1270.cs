/*
 * Loads rows of the Cuverie.Ecart table into Ecart1270 objects in one of two ways: every row
 * linked to a movement detail, or the first row linked to an intervention. Both public loaders
 * follow the same path. Each one opens a Connect, runs a parameterised SELECT filtered by the
 * current domain from CVInfos, and maps each row through ChargerEcartDepuisDataReader, the one
 * place where columns are matched to properties. A SqlException is not passed to the caller. It is
 * handed to GcSqlExceptionHandler1270 with the caller's BusinessResult, and the method still
 * returns its list or null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Moulinette;
using Lanlavik.GC.Cuverie.CV0199.Moulinette;
using Lanlavik.GC.Cuverie.CV0199.Objets;
using Lanlavik.GC.Cuverie.DAL;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.Progiciel.Data;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    /// <summary>
    /// DAL pour la table "ECART"
    /// </summary>
    public static class EcartDAL1270
    {
        #region Méthodes statiques

        /// <summary>
        /// Permet de charger la liste des écarts liés à un mouvement détail
        /// </summary>
        /// <param name="mvtDetailId">l'identifiant unique du mouvement détail</param>
        /// <param name="br">structure à compléter s'il y a des erreurs pour l'appelant</param>
        /// <returns>liste des écarts</returns>
        public static List<Ecart1270> ChargerListeEcartsParMvtDetailId(Guid mvtDetailId, BusinessResult br)
        {
            // The list is created before the query runs, so on a SqlException the caller gets an
            // empty or partly filled list rather than null.
            List<Ecart1270> listeEcarts = new List<Ecart1270>();

            using (Connect cnx = new Connect())
            {
                string sql = "SELECT e.Id, e.TypeEcartId, e.ContenuId, "
                               + " e.Dt, e.Heure, e.Quantite, e.Creux "
                               + "FROM Cuverie.Ecart e "
                               + "WHERE (e.DomaineId=@DOMAINEID) AND (e.MvtDetailId = @MVTDETAILID)";

                using (SqlCommand cmd = cnx.CreateSqlCommand(sql))
                {
                    try
                    {
                        // The domain id is always added next to the key filter, so a matching
                        // MvtDetailId in another domain returns no rows.
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Ecart.MvtDetailId.ParameterName, mvtDetailId));
                        
                        // The connection is opened inside the try, so a SqlException raised from
                        // here on is reported through br instead of propagating.
                        cnx.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // Rows already added stay in the list if a later row makes the
                                // reader throw a SqlException.
                                var ecart = ChargerEcartDepuisDataReader(dataReader);

                                listeEcarts.Add(ecart);
                            }
                        }
                    }
                    catch (SqlException Ex)
                    {
                        // The exception is swallowed here, so the caller must check br to tell a
                        // failed query from a movement detail with no écarts.
                        GcSqlExceptionHandler1270.Analyze(typeof(EcartDAL1270), Ex, br);
                    }
                }
            }

            return listeEcarts;
        }

        #region Private method

        /// <summary>
        /// Débarra un dataReader dans un écart.
        /// </summary>
        /// <param name="dataReader">Le dataReader à préparer</param>
        /// <returns>Les écarts</returns>
        internal static Ecart1270 ChargerEcartDepuisDataReader(SqlDataReader dataReader)
        {
            // Creux, Heure and TypeEcartId are read as nullable values, while Id, ContenuId, Dt
            // and Quantite are read as plain values; the column names must match the aliases in
            // both SELECT statements.
            return new Ecart1270
            {
                Id = DataReaderHelper.GetValue<Guid>(dataReader, "Id"),
                ContenuId = DataReaderHelper.GetValue<Guid>(dataReader, "ContenuId"),
                Creux = DataReaderHelper.GetNullableValue<int>(dataReader, "Creux"),
                Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt"),
                Heure = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "Heure"),
                Quantite = DataReaderHelper.GetValue<decimal>(dataReader, "Quantite"),
                TypeEcartId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "TypeEcartId")
            };
        } 

        #endregion
        
        /// <summary>
        /// Permet de charger les écarts lié à une intervention
        /// </summary>
        /// <param name="interventionId">l'identifiant unique d'une intervention</param>
        /// <param name="br">structure à compléter s'il y a des erreurs pour l'appelant</param>
        /// <returns>ecart</returns>
        public static Ecart1270 ChargerEcartParInterventionId(Guid interventionId, BusinessResult br)
        {
            // Stays null when no row matches the intervention in the current domain or when the
            // query fails.
            Ecart1270 ecart = null;

            using (Connect cnx = new Connect())
            {
                string sql = "SELECT e.Id, e.TypeEcartId, e.ContenuId, "
                                + " e.Dt, e.Heure, e.Quantite, e.Creux "
                                + "FROM Cuverie.Ecart e "
                                + "WHERE (e.DomaineId = @DOMAINEID) AND (e.InterventionId = @INTERVENTIONID)";
                
                using (SqlCommand cmd = cnx.CreateSqlCommand(sql))
                {
                    try
                    {
                        cmd.Parameters.Add(ParametresSQLCommun.Domaine.DomaineId).Value = CVInfos.RenvoyerDomaineId();
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions1270.Ecart.InterventionId.ParameterName, interventionId));

                        cnx.Open();
                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                        {
                            // Only the first row is read. If several écarts share the
                            // intervention, the others are ignored, and with no ORDER BY the query
                            // does not fix which row comes first.
                            if (dataReader.Read())
                            {
                                ecart = ChargerEcartDepuisDataReader(dataReader);
                            }
                        }
                    }
                    catch (SqlException Ex)
                    {
                        // As in the list loader, br is the only signal of failure, since null is
                        // also the result for no match.
                        GcSqlExceptionHandler1270.Analyze(typeof(EcartDAL1270), Ex, br);
                    }
                }
            }

            return ecart;
        }
        #endregion
    }
}
