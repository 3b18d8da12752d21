/*
 * Reads and writes two kinds of per-domain settings: the intervention settings in
 * Cuverie.ParamIntervention, and the oenological destocking depots of each société in
 * Cuverie.ParamDepotDestockageOenologique. Every query is scoped to the domain returned by
 * CVInfos.RenvoyerDomaineId. Each method opens its own GCDataAccessSession bound to a
 * BusinessResult, checks that result after its commands, and calls Complete only while it still
 * reports success. Saving the settings rewrites the depot table for the domain as a whole: it
 * deletes all of the domain's rows, then inserts the submitted depots, from inside the session of
 * the outer update. The report profile id is saved by a separate method, apart from the flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.DAL.DTOs;
using Lanlavik.GC.Common.Services;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
    public static class ParamInterventionDAL
    {
        #region ParamIntervention

        /// <summary>
        /// Loads the settings of the current domain into Value; only the first row read is used.
        /// When no row matches, Value keeps whatever it held at construction, so a successful
        /// result does not guarantee a set Value. EditionApportProfilId is read as a nullable Guid,
        /// and the three flags are read as bool.
        /// </summary>
        internal static BusinessResult<ParamIntervention> ChargerParamIntervention()
        {
            const string sqlCommand = "SELECT " +
                                            "UtiliserModeles, " +
                                            "UtiliserHeure, " +
                                            "EditionApportProfilId, " +
                                            "AlimenterDegreRegistresComptaMat " +
                                      "FROM " +
                                            "Cuverie.ParamIntervention " +
                                      "WHERE (DomaineId = @DOMAINEID)";

            BusinessResult<ParamIntervention> businessResult = new BusinessResult<ParamIntervention>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ParamInterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult result = cmd.ExecuteReader())
                    {
                        if (result.Read())
                        {
                            businessResult.Value = new ParamIntervention
                            {
                                UtiliserModeles = DataReaderHelper.GetValue<bool>(result, "UtiliserModeles"),
                                UtiliserHeure = DataReaderHelper.GetValue<bool>(result, "UtiliserHeure"),
                                EditionApportProfilId = DataReaderHelper.GetNullableValue<Guid>(result, "EditionApportProfilId"),
                                AlimenterDegreRegistresComptaMat = DataReaderHelper.GetValue<bool>(result, "AlimenterDegreRegistresComptaMat")
                            };
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Saves the three flags, then replaces the domain's destocking depots with
        /// paramIntervention.ListeDepotDestockageEntreprise. EditionApportProfilId is not written
        /// here; SauverEditionApportProfilMesuresId writes it. The outcomes of the sub-calls are
        /// merged into this result, and each step runs only if the result is still successful. A
        /// failure at any point returns without Complete on this session.
        /// </summary>
        internal static BusinessResult ModifierParamIntervention(ParamIntervention paramIntervention)
        {
            const string sqlCommand = "UPDATE Cuverie.ParamIntervention SET " +
                                          "UtiliserModeles = @UTILISERMODELES, " +
                                          "UtiliserHeure = @UTILISERHEURE, " +
                                          "AlimenterDegreRegistresComptaMat=@AlimenterDegreRegistresComptaMat " +
                                      "WHERE (DomaineId = @DOMAINEID)";

            var businessResult = new BusinessResult();

            using (var session = new GCDataAccessSession(businessResult, typeof(ParamInterventionDAL)))
            {
                using (var cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamIntervention.UtiliserModeles.ParameterName, paramIntervention.UtiliserModeles));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamIntervention.UtiliserHeure.ParameterName, paramIntervention.UtiliserHeure));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamIntervention.AlimenterDegreRegistresComptaMat.ParameterName, paramIntervention.AlimenterDegreRegistresComptaMat));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.ExecuteNonQuery();
                }

                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // The delete must come before the insert. It removes every depot row of the
                // domain, so running it after the insert would erase the depots just written.
                businessResult.Merge(SupprimerDepotsDestockageOenologique());

                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                // Only entries that carry a DepotDestockageId are inserted. A société left without
                // a depot simply has no row, and ChargerDepotsDestockageOenologique reads it back
                // with a null depot.
                businessResult.Merge(AjouterDepotsDestockageOenologique(paramIntervention.ListeDepotDestockageEntreprise));


                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Writes only EditionApportProfilId for the current domain. It leaves the three flags and
        /// the depot table untouched, and it reports through its own BusinessResult.
        /// </summary>
        public static BusinessResult SauverEditionApportProfilMesuresId(Guid? profilMesuresId)
        {
            var businessResult = new BusinessResult();

            using (var session = new GCDataAccessSession(businessResult, typeof(ParamInterventionDAL)))
            {
                const string sqlCommand = "UPDATE Cuverie.ParamIntervention SET EditionApportProfilId = @EDITIONAPPORTPROFILID " +
                                            "WHERE (DomaineId = @DOMAINEID)";

                using (var cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.ParamIntervention.EditionApportProfilId.ParameterName, profilMesuresId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }
        #endregion ParamIntervention

        #region ParamDepotDestockageOenologique

        /// <summary>
        /// Returns the sociétés of the current domain with their configured depot, if any. The LEFT
        /// JOIN keeps sociétés that have no depot row and gives them a null DepotDestockageId.
        /// Example: sociétés S1 and S2, where only S1 has depot D1, give [(S1, D1), (S2, null)].
        /// </summary>
        internal static BusinessResult<List<ParamDepotDestockageEntreprise>> ChargerDepotsDestockageOenologique()
        {
            const string sqlCommand = " SELECT s.Id, d.DepotId " +
                                      " FROM  Commun.Societe s " +
                                      " LEFT JOIN Cuverie.ParamDepotDestockageOenologique d ON s.DomaineId = d.DomaineId AND s.Id = d.SocieteId " +
                                      " WHERE s.DomaineId = @DOMAINEID ";

            var businessResult = new BusinessResult<List<ParamDepotDestockageEntreprise>>();
            var listeParamDepotDestockage = new List<ParamDepotDestockageEntreprise>();

            using (var session = new GCDataAccessSession(businessResult, typeof(ParamInterventionDAL)))
            {
                using (var cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult result = cmd.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            var entrepriseFacturanteId = DataReaderHelper.GetGuidValue(result, "Id");
                            Guid? depotDestockageId = DataReaderHelper.GetNullableValue<Guid>(result, "DepotId");

                            listeParamDepotDestockage.Add(new ParamDepotDestockageEntreprise
                                                              {
                                                                  EntrepriseFacturanteId = entrepriseFacturanteId,
                                                                  DepotDestockageId = depotDestockageId
                                                              });
                        }
                    }
                }

                // The list is assigned to Value only on success, so a failed read never hands back
                // a partly filled list.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                    businessResult.Value = listeParamDepotDestockage;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Inserts one row per entry that has a depot, reusing a single command. Example: three
        /// entries, one of them with a null DepotDestockageId, give two INSERTs. When no entry has
        /// a depot, no session is opened and an untouched, successful result is returned.
        /// </summary>
        private static BusinessResult AjouterDepotsDestockageOenologique(List<ParamDepotDestockageEntreprise> listParamDepot)
        {
            var businessResult = new BusinessResult();
            // Where is lazy: the filter runs once for Any and again for the foreach, both times
            // over the same list.
            var depotsValorises = listParamDepot.Where(d => d.DepotDestockageId.HasValue);

            if (depotsValorises.Any())
            {
                using (var session = new GCDataAccessSession(businessResult, typeof(ParamInterventionDAL)))
                {
                    const string sqlCommand = " INSERT INTO Cuverie.ParamDepotDestockageOenologique " +
                                              " (DomaineId,SocieteId,DepotId) " +
                                              " VALUES " + 
                                              " (@DOMAINEID, @ENTREPRISEFACTURANTEID, @DEPOTID)";

                    using (var cmd = session.CreateSqlCommand(sqlCommand))
                    {
                        foreach (var item in depotsValorises)
                        {
                            // The command is reused, so its parameters are cleared each time; each
                            // iteration then sets only the three values of the current entry.
                            cmd.Parameters.Clear();
                            cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                            cmd.SetParam("ENTREPRISEFACTURANTEID", item.EntrepriseFacturanteId);
                            cmd.SetParam("DEPOTID", item.DepotDestockageId);
                            cmd.ExecuteNonQuery();

                            // Stops at the first failed insert. The remaining entries are not
                            // attempted, and the session is left without Complete.
                            if (!businessResult.IsSuccess)
                            {
                                break;
                            }
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Deletes every depot row of the current domain, whatever its société.
        /// ModifierParamIntervention uses it as the first half of its replace-all.
        /// </summary>
        private static BusinessResult SupprimerDepotsDestockageOenologique()
        {
            var businessResult = new BusinessResult();

            using (var session = new GCDataAccessSession(businessResult, typeof(ParamInterventionDAL)))
            {
                const string sqlCommand = "DELETE Cuverie.ParamDepotDestockageOenologique WHERE DomaineId=@DOMAINEID";

                using (var cmd = session.CreateSqlCommand(sqlCommand))
                {
                    cmd.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());
                    cmd.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        #endregion ParamDepotDestockageOenologique
    }
}
