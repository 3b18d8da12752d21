/*
 * Reads and writes stage movements of contents in the Cuverie.StadeContenuMvt table, where each
 * row gives a content a stage at a date and carries a movement type, and the entry type is the one
 * that means the stage applies. Every method opens a GCDataAccessSession bound to its
 * BusinessResult, runs a parameterised command that is always restricted to the domain id returned
 * by CVInfos.RenvoyerDomaineId(), and completes the session only while the result is still
 * successful. The readers pick the relevant movement by ordering on Dt and then on DtHeureSaisie.
 * That makes the entry time written by SauverStadesContenus the tie-breaker between movements that
 * share a Dt. The file also declares a small holder that pairs a RegroupementMesureHistoriques
 * with a set of content ids.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Conteneurs;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common.DAL;
using static Lanlavik.GC.Common.DAL.ParametresSQLCommun.Domaine;

namespace Lanlavik.GC.Cuverie.Analyses.DAL
{
    /// <summary>
    /// Stateless helper: every method builds its own session and command, so calls do not depend on
    /// each other or on call order.
    /// </summary>
    public static class StadeContenuDAL
    {
        #region ChargerStadeContenuAuDateParContenuId

        /// <summary>
        /// Finds the latest movement of one content dated on or before dt, taking the row entered
        /// last when several share that Dt. StadeId is filled only when that movement is an entry.
        /// For any other type the returned StadeContenu has no stage, which tells the caller the
        /// content has no current stage. Value is null when the content has no movement up to dt.
        /// </summary>
        public static BusinessResult<StadeContenu> ChargerStadeContenuADateParContenuId(
            DateTime dt,
            Guid contenuId)
        {
            BusinessResult<StadeContenu> ret = new BusinessResult<StadeContenu>();
            StadeContenu stadeContenu = null;

            // Dt <= @DT includes movements dated exactly on dt. Example: movements on the same Dt
            // entered at T and T+10 ms resolve to the T+10 ms row, because DtHeureSaisie DESC
            // comes second in the ORDER BY.
            string sql = @"SELECT TOP 1 ContenuId, Dt, StadeId, TypeMvtESId, 
                RANK() OVER(PARTITION BY ContenuId ORDER BY Dt DESC, DtHeureSaisie DESC) 
                FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt <= @DT 
                ORDER BY Dt DESC, DtHeureSaisie DESC";

            // The session receives ret, and the IsSuccess check after the command decides whether
            // the session is completed.
            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DT", dt);
                    // The domain parameter takes its name from the shared DomaineId definition
                    // rather than a literal, so it is added through SqlParameterHelper instead of
                    // SetParam.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read; TOP 1 with the ORDER BY makes it the latest
                        // movement.
                        if (reader.Read())
                        {
                            // This object is only used to hold the type read from the row so it
                            // can be compared with the entry constant.
                            StadeContenuMvt resultatStadeContenu =
                                new StadeContenuMvt { TypeMvtESId = reader.GetStringValue("TypeMvtESId") };

                            // Si Mvt est une sortie alors le StadeId est null
                            if (resultatStadeContenu.TypeMvtESId == CuverieCst.TypeMouvementES.ENTREE)
                            {
                                // Entry movement: the stage read from the row is the content's
                                // stage at dt. The column is read as nullable, so a NULL StadeId
                                // still gives a null stage.
                                stadeContenu = new StadeContenu
                                {
                                    ContenuId = reader.GetGuidValue("ContenuId"),
                                    Dt = reader.GetValue<DateTime>("Dt"),
                                    StadeId = reader.GetNullableValue<Guid>("StadeId")
                                };
                            }
                            else
                            {
                                // Any non-entry movement is returned with ContenuId and Dt only,
                                // leaving StadeId unset.
                                stadeContenu = new StadeContenu
                                {
                                    ContenuId = reader.GetGuidValue("ContenuId"),
                                    Dt = reader.GetValue<DateTime>("Dt")
                                };
                            }
                        }
                    }
                }

                // When ret already carries a failure, Complete is skipped and the session is
                // disposed without being completed.
                if (ret.IsSuccess) session.Complete();

                // Value is assigned even on failure; it is null when no row was read.
                ret.Value = stadeContenu;
            }

            return ret;
        }

        #endregion

        #region ChargerStadesContenusADate

        /// <summary>
        /// Builds, for every content of the domain, its latest movement on or before dt, and keeps
        /// the content only when that latest movement is an entry. Example: content A has an entry
        /// on the 1st and an exit on the 5th. With dt on the 3rd, A maps to its entry; with dt on
        /// the 6th, A is absent from the dictionary.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, StadeContenu>> ChargerStadesContenusADate(DateTime dt)
        {
            var ret = new BusinessResult<Dictionary<Guid, StadeContenu>>();
            var dicContenuIdStade = new Dictionary<Guid, StadeContenu>();

            // The rank is computed in the inner query, before the type filter, so the type test
            // applies only to each content's latest movement. Filtering on type inside the
            // subquery would instead return an older entry for a content that has since had
            // another movement.
            string sql = @"SELECT ContenuId, Dt, StadeId, DtHeureSaisie, TypeMvtESId 
                FROM  (SELECT ContenuId, Dt, StadeId, DtHeureSaisie, TypeMvtESId,
                       RANK() OVER(PARTITION BY ContenuId ORDER BY Dt DESC, DtHeureSaisie DESC) AS Rang 
                FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID 
                  AND Dt <= @DT) AS mvt 
                WHERE TypeMvtESId = @TYPEMVTESID 
                  AND (Rang = 1) ";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("TYPEMVTESID", CuverieCst.TypeMouvementES.ENTREE);
                    // The same dt bounds every content, so the dictionary is a snapshot of all
                    // stages at one date.
                    cmd.SetParam("DT", dt);
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Every kept row is an entry, so StadeId is always read here, as a
                            // nullable value.
                            StadeContenu stadeContenu = new StadeContenu
                            {
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetNullableValue<Guid>("StadeId"),
                            };

                            // Dictionary.Add throws on a duplicate key. This can only happen if
                            // two entry rows of one content share both Dt and DtHeureSaisie, since
                            // RANK gives both rank 1.
                            dicContenuIdStade.Add(stadeContenu.ContenuId, stadeContenu);
                        }
                    }
                }

                if (ret.IsSuccess) session.Complete();

                // On success the dictionary is keyed by ContenuId; it is empty when no content has
                // an entry as its latest movement up to dt.
                ret.Value = dicContenuIdStade;
            }

            return ret;
        }

        #endregion 

        #region SauverStadesContenus

        /// <summary>
        /// Inserts every movement of the list with one reused command inside one session, and
        /// completes the session once after the last insert. The list must not be null; an empty
        /// list inserts nothing.
        /// </summary>
        public static BusinessResult SauverStadesContenus(List<StadeContenuMvt> stadesContenus)
        {
            Requires.NotNull(stadesContenus, "stadesContenus");

            BusinessResult ret = new BusinessResult();

            string sql = @"INSERT INTO Cuverie.StadeContenuMvt (DomaineId, ContenuId, Dt, DtHeureSaisie, StadeId, Id, TypeMvtESId)
                VALUES (@DOMAINEID, @CONTENUID, @DT, @DTHEURESAISIE, @STADEID, @ID, @TYPEMVTESID)";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // One timestamp is taken for the whole batch and advanced by 10 ms after each
                    // row. List order therefore becomes entry order, and the readers use that
                    // order to break ties on equal Dt. Example: three movements on the same Dt get
                    // T, T+10 ms and T+20 ms, so the third one is the one read as current.
                    DateTime dtHeureSaisie = DateTime.Now;
                    foreach (StadeContenuMvt stadeContenu in stadesContenus)
                    {
                        // The command is reused for every row, so its parameters are cleared
                        // first. Clearing also removes the domain parameter, which is why it is
                        // added again on each pass.
                        cmd.ClearParams();

                        // Parametres
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.SetParam("CONTENUID", stadeContenu.ContenuId);
                        cmd.SetParam("DT", stadeContenu.Dt);
                        cmd.SetParam("STADEID", stadeContenu.StadeId);
                        cmd.SetParam("ID", stadeContenu.Id);
                        cmd.SetParam("TYPEMVTESID", stadeContenu.TypeMvtESId);

                        cmd.SetParam("DTHEURESAISIE", dtHeureSaisie);

                        // Each movement is sent as its own INSERT statement.
                        cmd.ExecuteNonQuery();

                        // Incremented after the insert, so the first row of the list is stamped
                        // with the time taken before the loop.
                        dtHeureSaisie = dtHeureSaisie.AddMilliseconds(10);
                    }
                }
                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return ret;
        }

        #endregion

        #region SupprimerStadesContenusParContenusIds

        /// <summary>
        /// Deletes every movement of each listed content, one DELETE per id, within a single
        /// session completed at the end. The list must not be null; an empty list runs no
        /// statement. An id that appears twice simply deletes nothing the second time.
        /// </summary>
        public static BusinessResult SupprimerStadesContenusParContenusIds(List<Guid> contenusIds)
        {
            Requires.NotNull(contenusIds, "contenusIds");

            BusinessResult ret = new BusinessResult();

            string sql = @"DELETE FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID 
                AND ContenuId = @CONTENUID";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    foreach (var contenuId in contenusIds)
                    {
                        // Same reuse pattern as the insert loop: parameters are cleared and the
                        // domain parameter is added back for each id.
                        cmd.ClearParams();

                        // Parametres
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.SetParam("CONTENUID", contenuId);

                        cmd.ExecuteNonQuery();
                    }
                }
                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return ret;
        }

        #endregion

        #region ChargerStadeContenuActuelOuUlterieurParContenuId

        /// <summary>
        /// Returns the first movement of the content dated on or after dt, including its Id so the
        /// caller can target it, for example with SupprimerStadeContenuMvtParId. Value is null when
        /// none exists.
        /// </summary>
        public static BusinessResult<StadeContenuMvt> ChargerStadeContenuActuelOuUlterieurParContenuId(
            DateTime dt,
            Guid contenuId)
        {
            var ret = new BusinessResult<StadeContenuMvt>();
            StadeContenuMvt stadeContenu = null;

            // Dt ASC picks the nearest date from dt onward. Among rows on that date, DtHeureSaisie
            // DESC picks the one entered last, the same tie rule as the readers looking backward.
            string sql = @"SELECT TOP 1 Id, ContenuId, Dt, StadeId, TypeMvtESId, 
                RANK() OVER(PARTITION BY ContenuId ORDER BY Dt ASC, DtHeureSaisie DESC) 
                FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt >= @DT 
                ORDER BY Dt ASC, DtHeureSaisie DESC";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DT", dt);
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Unlike ChargerStadeContenuADateParContenuId, StadeId is read with
                            // GetValue<Guid> here whatever the movement type.
                            stadeContenu = new StadeContenuMvt
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId"),
                            };
                        }
                    }
                }

                if (ret.IsSuccess) session.Complete();

                ret.Value = stadeContenu;
            }

            return ret;
        }

        #endregion

        #region ChargerStadeContenuUlterieurParContenuId

        /// <summary>
        /// Returns the first movement strictly after dt, with its Id. A movement dated exactly on
        /// dt is excluded, unlike ChargerStadeContenuActuelOuUlterieurParContenuId.
        /// </summary>
        public static BusinessResult<StadeContenuMvt> ChargerStadeContenuUlterieurParContenuId(
            DateTime dt,
            Guid contenuId)
        {
            var ret = new BusinessResult<StadeContenuMvt>();
            StadeContenuMvt stadeContenu = null;

            // Here both keys sort ascending, so among movements on the nearest later date the one
            // entered first is returned.
            string sql = @"SELECT TOP 1 Id, ContenuId, Dt, StadeId, TypeMvtESId, 
                RANK() OVER(PARTITION BY ContenuId ORDER BY Dt ASC, DtHeureSaisie ASC) 
                FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt > @DT 
                ORDER BY Dt ASC, DtHeureSaisie ASC";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DT", dt);
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenu = new StadeContenuMvt
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId"),
                            };
                        }
                    }
                }

                // Value stays null when no later movement exists.
                if (ret.IsSuccess) session.Complete();

                ret.Value = stadeContenu;
            }

            return ret;
        }

        #endregion

        #region SupprimerStadeContenuMvtParId

        /// <summary>
        /// Deletes a single movement by its Id, still restricted to the current domain, so an Id
        /// from another domain deletes nothing.
        /// </summary>
        public static BusinessResult SupprimerStadeContenuMvtParId(
            Guid id)
        {
            var ret = new BusinessResult();

            string sql = @"DELETE FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID 
                AND Id = @ID";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.SetParam("ID", id);

                    // No check is made on the affected row count, so an unknown Id still leaves
                    // ret unchanged.
                    cmd.ExecuteNonQuery();
                }

                if (ret.IsSuccess)
                {
                    session.Complete();
                }
            }

            return ret;
        }

        #endregion

        #region ChargerStadeContenuMvtADateParContenuId

        /// <summary>
        /// Returns a movement of the content dated exactly dt, or null when none exists. The query
        /// has no ORDER BY, so when several rows share that Dt the row read is whichever the server
        /// returns first.
        /// </summary>
        public static BusinessResult<StadeContenuMvt> ChargerStadeContenuMvtADateParContenuId(
            DateTime dt,
            Guid contenuId)
        {
            var ret = new BusinessResult<StadeContenuMvt>();
            StadeContenuMvt stadeContenu = null;

            // Dt = @DT is an exact comparison on the stored value, so dt must carry the same time
            // part as the stored Dt to match.
            string sql = @"SELECT Id, ContenuId, Dt, StadeId, TypeMvtESId
                FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt = @DT ";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DT", dt);
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenu = new StadeContenuMvt
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId"),
                            };
                        }
                    }
                }

                if (ret.IsSuccess) session.Complete();

                ret.Value = stadeContenu;
            }

            return ret;
        }

        #endregion

        #region ChargerStadeContenuMvtAnterieurADateParContenuId

        /// <summary>
        /// Reads the latest movement dated before dt. For equal Dt, the row entered last is
        /// chosen. Value is null when there is none.
        /// </summary>
        public static BusinessResult<StadeContenuMvt> ChargerStadeContenuMvtAnterieurADateParContenuId(
            DateTime dt,
            Guid contenuId)
        {
            var ret = new BusinessResult<StadeContenuMvt>();
            StadeContenuMvt stadeContenu = null;

            // The strict Dt < @DT excludes movements on dt itself, the opposite of the inclusive
            // bound used by ChargerStadeContenuADateParContenuId.
            string sql = @"SELECT TOP 1 Id, ContenuId, Dt, StadeId, TypeMvtESId
                FROM Cuverie.StadeContenuMvt
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt < @DT 
                ORDER BY Dt DESC, DtHeureSaisie DESC";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DT", dt);
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenu = new StadeContenuMvt
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId"),
                            };
                        }
                    }
                }

                if (ret.IsSuccess) session.Complete();

                ret.Value = stadeContenu;
            }

            return ret;
        }

        #endregion

        #region ChargerHistoriqueListeStadeContenu

        /// <summary>
        /// Loads every movement of one content, limited to Dt on or before enDate when a date is
        /// given, or the whole history when enDate is null. No ORDER BY is used, so the rows come
        /// back in no defined order.
        /// </summary>
        public static BusinessResult<List<StadeContenuMvt>> ChargerHistoriqueListeStadeContenu(Guid contenuId, DateTime? enDate)
        {
            var ret = new BusinessResult<List<StadeContenuMvt>>();
            var lstStadeContenuMvt = new List<StadeContenuMvt>();


            string sql = @"SELECT ContenuId, Dt, StadeId, TypeMvtESId, Id 
                FROM Cuverie.StadeContenuMvt 
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID ";

            // The clause and its parameter are added under the same condition, so @DT is
            // referenced only when a value for it is supplied.
            if (enDate.HasValue)
            {
                sql += "AND Dt <= @DT ";
            }

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.SetParam("CONTENUID", contenuId);
                    if (enDate.HasValue)
                    {
                        cmd.SetParam("DT", enDate);
                    }
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // StadeId is read with GetGuidValue for every type, including
                            // non-entry rows.
                            var stadeContenuMvt = new StadeContenuMvt()
                            {
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetGuidValue("StadeId"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                Id = reader.GetGuidValue("Id")
                            };

                            lstStadeContenuMvt.Add(stadeContenuMvt);
                        }
                    }
                }

                if (ret.IsSuccess) session.Complete();
            }

            // Value is set after the session ends, so it is an empty list both when nothing
            // matched and when the read failed.
            ret.Value = lstStadeContenuMvt;

            return ret;
        }
        #endregion
        
        /// <summary>
        /// Runs the same per-content query once for each id, in list order, and appends every
        /// matching row on or before enDate to a single flat list. An empty id list gives an empty
        /// list. A duplicated id adds its rows twice.
        /// </summary>
        public static BusinessResult<List<StadeContenuMvt>> ChargerListeStadeContenuMvtParContenuIds(List<Guid> contenuIds, DateTime enDate)
        {
            var ret = new BusinessResult<List<StadeContenuMvt>>();
            var lstStadeContenuMvt = new List<StadeContenuMvt>();


            string sql = @"SELECT ContenuId, Dt, StadeId, TypeMvtESId, Id 
                FROM Cuverie.StadeContenuMvt 
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt <= @DT ";
            
            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    foreach (Guid contenuId in contenuIds)
                    {
                        // Parameters are rebuilt for each content because the command is reused
                        // across iterations.
                        cmd.ClearParams();

                        cmd.SetParam("CONTENUID", contenuId);
                        cmd.SetParam("DT", enDate);
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                        // Each reader is disposed before the next iteration runs the command
                        // again.
                        using (DataAccessReaderResult reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var stadeContenuMvt = new StadeContenuMvt()
                                {
                                    ContenuId = reader.GetGuidValue("ContenuId"),
                                    Dt = reader.GetValue<DateTime>("Dt"),
                                    StadeId = reader.GetGuidValue("StadeId"),
                                    TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                    Id = reader.GetGuidValue("Id")
                                };

                                lstStadeContenuMvt.Add(stadeContenuMvt);
                            }
                        }    
                    }
                    // Completion here happens after every content has been read, still inside the
                    // command's using block.
                    if (ret.IsSuccess) session.Complete();
                }

                ret.Value = lstStadeContenuMvt;
                // Returning inside the session's using block still disposes the session after the
                // value is produced.
                return ret;
            }
        }

        #region DonnerCodeStadeCourant

        /// <summary>
        /// Returns the code of the content's current stage at dt: the latest movement on or before
        /// dt, the row entered last on a tie. A code is returned only when that movement is an
        /// entry. If it is not, or no movement exists, Value stays null and the result stays
        /// successful.
        /// </summary>
        public static BusinessResult<string> DonnerCodeStadeCourant(
            Guid contenuId,
            DateTime dt)
        {
            var ret = new BusinessResult<string>();
            // The service is created before the query, even when no stage lookup ends up being
            // needed.
            var stadesService = new StadeService();
            StadeContenuMvt stadeContenu = null;

            // When several movements share the latest Dt, the one entered last is returned.
            string sql = @"SELECT TOP 1 ContenuId, Dt, StadeId, TypeMvtESId, Id 
                FROM Cuverie.StadeContenuMvt 
                WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID 
                AND Dt <= @DT ORDER BY Dt DESC, DtHeureSaisie DESC";

            using (GCDataAccessSession session = new GCDataAccessSession(ret, typeof(StadeContenuDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // Parametres
                    cmd.SetParam("CONTENUID", contenuId);
                    cmd.SetParam("DT", dt);
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenu = new StadeContenuMvt()
                            {
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetGuidValue("StadeId"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                Id = reader.GetGuidValue("Id")
                            };
                            // si un mouvement d'entrée existe alors on renvoie le stade
                            if (stadeContenu.TypeMvtESId == CuverieCst.TypeMouvementES.ENTREE)
                            {
                                BusinessResult result;
                                // The stage is loaded while the reader is still open and the
                                // session is still active.
                                Stade stade = stadesService.ChargerCodeLibelleParId(stadeContenu.StadeId, out result);

                                // Merging the lookup result carries its errors into ret. A failed
                                // lookup then makes IsSuccess false, so the session below is not
                                // completed.
                                if (result != null)
                                {
                                    ret.Merge(result);
                                }

                                // A missing stage leaves Value null without adding an error here.
                                if (stade != null)
                                {
                                    ret.Value = stade.Code;
                                }
                            }
                        }
                    }
                }

                if (ret.IsSuccess) session.Complete();
            }

            return ret;
        }

        #endregion DonnerCodeStadeCourant
    }

    /// <summary>
    /// Pairs a RegroupementMesureHistoriques with the set of content ids it relates to. The HashSet
    /// ignores an id that is added twice.
    /// </summary>
    public class RegroupementMesureHistoriquesEtContenuIds
    {
        /// <summary>
        /// Both members are created here and their setters are private, so callers always get
        /// non-null instances. Callers can fill these objects but cannot replace them.
        /// </summary>
        public RegroupementMesureHistoriquesEtContenuIds()
        {
            ContenuIds = new HashSet<Guid>();
            RegroupementMesureHistoriques = new RegroupementMesureHistoriques();
        }

        public RegroupementMesureHistoriques RegroupementMesureHistoriques { get; private set; }

        public HashSet<Guid> ContenuIds { get; private set; }
    }
}
