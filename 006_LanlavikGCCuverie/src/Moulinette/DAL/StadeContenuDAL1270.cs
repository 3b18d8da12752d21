/*
 * Reads and writes stage movements in Cuverie.StadeContenuMvt. Each movement ties a content id to
 * a date (Dt), an entry timestamp (DtHeureSaisie), a stage id and an entry/exit type, and every
 * statement is limited to the domain returned by CVInfos.RenvoyerDomaineId. Lookups find the
 * newest movement on or before a date, the first one from or strictly after a date, one at an
 * exact date or the closest earlier one, and can also list whole histories; writes insert batches
 * and delete by content or by id. Each method runs inside a DataAccessSession bound to a
 * BusinessResult and calls Complete only while that result reports success. When several movements
 * share a Dt, DtHeureSaisie decides their order, which is why batch inserts give each row its own
 * entry timestamp.
 */
using Lanlavik.Data;
using Lanlavik.Data.Helpers;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.Cuverie.Moulinette.DAL
{
    using DataAccessSession = Lanlavik.Data.SqlClient.DataAccessSession;

    public static class StadeContenuDAL1270
    {
        /// <summary>
        /// Charger le stade de dernier entrée du contenu selon la date passée en paramètre
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="contenuId"></param>
        /// <returns></returns>
        public static BusinessResult<StadeContenu1270> ChargerStadeContenuADateParContenuId(DateTime dt, Guid contenuId)
        {
            BusinessResult<StadeContenu1270> businessResult = new BusinessResult<StadeContenu1270>();
            // Stays null when the content has no movement on or before dt, so the returned Value
            // is then null.
            StadeContenu1270 stadeContenu = null;
            // RANK is computed but not used to filter; the outer ORDER BY makes TOP 1 the newest
            // row.
            string sql = "SELECT TOP 1 "
                         + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId"
                         + ", "
                         + " RANK() OVER(PARTITION BY ContenuId ORDER BY Dt DESC, DtHeureSaisie DESC) " +
                         " FROM Cuverie.StadeContenuMvt " +
                         " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt <= @DT " +
                         " ORDER BY Dt DESC, DtHeureSaisie DESC";

            // Unlike LotVendangeDAL1270, the command comes from the session and there is no
            // explicit Open here; the session also receives the BusinessResult it reports into.
            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("CONTENUID", contenuId);
                    command.SetParam("DT", dt);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first row is read. Because of the outer ORDER BY, that row is
                        // the newest movement on or before dt, and among movements sharing that
                        // date it is the one with the latest entry timestamp.
                        if (reader.Read())
                        {
                            // Chooses what to return from the type of that newest movement. The
                            // type is read through a temporary StadeContenuMvt1270 and compared
                            // with CuverieCst1270.TypeMouvementES.ENTREE.
                            if (new StadeContenuMvt1270 { TypeMvtESId = reader.GetStringValue("TypeMvtESId") }.TypeMvtESId == CuverieCst1270.TypeMouvementES.ENTREE)
                            {
                                // Entry case, the only case in which StadeId is carried over.
                                // Example: entry on 1 March with stage A and no later movement; dt
                                // = 5 March gives ContenuId, Dt = 1 March and StadeId = A.
                                stadeContenu = new StadeContenu1270
                                {
                                    ContenuId = reader.GetGuidValue("ContenuId"),
                                    Dt = reader.GetValue<DateTime>("Dt"),
                                    StadeId = reader.GetNullableValue<Guid>("StadeId")
                                };
                            }
                            else
                            {
                                // Any other type leaves StadeId unset and only reports the date of
                                // that movement. Example: entry on 1 March, exit on 10 March, dt =
                                // 15 March gives Dt = 10 March and no stage.
                                stadeContenu = new StadeContenu1270
                                {
                                    ContenuId = reader.GetGuidValue("ContenuId"),
                                    Dt = reader.GetValue<DateTime>("Dt")
                                };
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                // Value is assigned whether or not the session completed, so on failure it is null
                // or whatever row was read before the error.
                businessResult.Value = stadeContenu;
            }
            return businessResult;
        }

        /// <summary>
        /// Charger les stades contenus à une date
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static BusinessResult<Dictionary<Guid, StadeContenu1270>> ChargerStadesContenusADate(DateTime dt)
        {
            BusinessResult<Dictionary<Guid, StadeContenu1270>> businessResult = new BusinessResult<Dictionary<Guid, StadeContenu1270>>();
            Dictionary<Guid, StadeContenu1270> stadesContenus = new Dictionary<Guid, StadeContenu1270>();
            // The inner query ranks each content's movements up to dt, newest first. The outer
            // query keeps rank 1 only when that movement is an entry. Example: A entered on 1
            // March and left on 10 March, B entered on 5 March, dt = 12 March gives only B.
            // Filtering the type inside the subquery would instead return A's 1 March entry.
            string sql = "SELECT "
                         + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "DtHeureSaisie"
                         + ", " + "TypeMvtESId"
                         + "  FROM"
                         + " (SELECT "
                         + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "DtHeureSaisie"
                         + ", " + "TypeMvtESId"
                         + ", RANK() OVER(PARTITION BY ContenuId"
                         + " ORDER BY Dt DESC, DtHeureSaisie DESC) AS Rang"
                         + " FROM Cuverie.StadeContenuMvt"
                         + " WHERE DomaineId = @DOMAINEID AND Dt <= @DT) AS mvt"
                         + " WHERE TypeMvtESId = @TYPEMVTESID"
                         + " AND (Rang = 1) ";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    // TYPEMVTESID is applied in the outer WHERE, after ranking, so an exit that
                    // ranks first removes the content from the result and no older entry takes its
                    // place.
                    command.SetParam("TYPEMVTESID", CuverieCst1270.TypeMouvementES.ENTREE);
                    command.SetParam("DT", dt);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            StadeContenu1270 stadeContenu = new StadeContenu1270
                            {
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetNullableValue<Guid>("StadeId")
                            };
                            // The result relies on one rank-1 row per content. Dictionary.Add
                            // throws ArgumentException on a repeated key, and RANK gives rank 1 to
                            // two rows of the same content when they tie on both Dt and
                            // DtHeureSaisie.
                            stadesContenus.Add(stadeContenu.ContenuId, stadeContenu);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                businessResult.Value = stadesContenus;
            }
            return businessResult;
        }

        /// <summary>
        /// Inserts each movement of the list with its own Id, Dt, stage and type through a single
        /// reused command. An empty list runs no statement and still completes the session.
        /// </summary>
        public static BusinessResult SauverStadesContenus(List<StadeContenuMvt1270> stadesContenus)
        {
            Requires.NotNull(stadesContenus, "stadesContenus");
            BusinessResult businessResult = new BusinessResult();
            string sql = "INSERT INTO Cuverie.StadeContenuMvt "
                         + "(DomaineId, ContenuId"
                         + ", Dt, DtHeureSaisie"
                         + ", StadeId, Id"
                         + ", TypeMvtESId) "
                         + " VALUES (@DOMAINEID, @CONTENUID, @DT, @DTHEURESAISIE, @STADEID, @ID, @TYPEMVTESID)";
            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    // One timestamp is taken for the whole batch. Each later row is shifted from
                    // it, so rows with the same Dt keep their list order when other queries sort
                    // by DtHeureSaisie.
                    DateTime dtHeureSaisie = DateTime.Now;
                    foreach (StadeContenuMvt1270 stadeContenuMvt in stadesContenus)
                    {
                        // Parameters are cleared before each row because the domain parameter is
                        // added with Parameters.Add on every pass, so every row starts from an
                        // empty parameter set.
                        command.ClearParams();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.SetParam("CONTENUID", stadeContenuMvt.ContenuId);
                        command.SetParam("DT", stadeContenuMvt.Dt);
                        command.SetParam("STADEID", stadeContenuMvt.StadeId);
                        command.SetParam("ID", stadeContenuMvt.Id);
                        command.SetParam("TYPEMVTESID", stadeContenuMvt.TypeMvtESId);
                        command.SetParam("DTHEURESAISIE", dtHeureSaisie);
                        command.ExecuteNonQuery();
                        // Example: a batch of three started at 12:00:00.000 gets 12:00:00.000,
                        // 12:00:00.010 and 12:00:00.020. In the DESC-ordered lookups, the last row
                        // of the list on a shared date counts as the newest.
                        dtHeureSaisie = dtHeureSaisie.AddMilliseconds(10);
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
        /// Deletes every movement of each listed content within the domain, running one DELETE per
        /// id. An id with no rows deletes nothing, and an empty list runs no statement.
        /// </summary>
        public static BusinessResult SupprimerStadesContenusParContenusIds(List<Guid> contenusIds)
        {
            Requires.NotNull(contenusIds, "contenusIds");
            BusinessResult businessResult = new BusinessResult();
            string sql = "DELETE FROM Cuverie.StadeContenuMvt"
                         + " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    foreach (Guid contenuId in contenusIds)
                    {
                        // Cleared for the same reason as in SauverStadesContenus: the domain
                        // parameter is re-added on each pass.
                        command.ClearParams();
                        command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        command.SetParam("CONTENUID", contenuId);
                        command.ExecuteNonQuery();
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
        /// Charger le stade du contenant pour une date supérieure ou égale à la date passée en paramètre.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="contenuId"></param>
        /// <returns></returns>
        public static BusinessResult<StadeContenuMvt1270> ChargerStadeContenuActuelOuUlterieurParContenuId(DateTime dt, Guid contenuId)
        {
            // Returns null in Value when no movement of the content is dated on or after dt.
            BusinessResult<StadeContenuMvt1270> businessResult = new BusinessResult<StadeContenuMvt1270>();
            StadeContenuMvt1270 stadeContenuMvt = null;
            // Dt >= @DT includes a movement on the given date itself; RANK here does not filter
            // rows and the outer ORDER BY selects the TOP 1 row.
            string sql = "SELECT TOP 1 "
                         + "Id"
                         + ", " + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId"
                         + ", "
                         + " RANK() OVER(PARTITION BY ContenuId ORDER BY Dt ASC, DtHeureSaisie DESC) " +
                         " FROM Cuverie.StadeContenuMvt " +
                         " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt >= @DT " +
                         " ORDER BY Dt ASC, DtHeureSaisie DESC";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("CONTENUID", contenuId);
                    command.SetParam("DT", dt);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        // Only the first row is read. With Dt ASC it is the earliest date from dt
                        // onward, and with DtHeureSaisie DESC it is the last movement entered on
                        // that date. Example: dt = 1 May with movements entered on 3 May at 08:00
                        // and 09:00 gives the 09:00 one.
                        if (reader.Read())
                        {
                            stadeContenuMvt = new StadeContenuMvt1270()
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId")
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                businessResult.Value = stadeContenuMvt;
            }
            return businessResult;
        }


        /// <summary>
        /// Charger le stade du contenant pour une date strictement supérieure à la date passée en paramètre.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="contenuId"></param>
        /// <returns></returns>
        public static BusinessResult<StadeContenuMvt1270> ChargerStadeContenuUlterieurParContenuId(DateTime dt, Guid contenuId)
        {
            BusinessResult<StadeContenuMvt1270> businessResult = new BusinessResult<StadeContenuMvt1270>();
            StadeContenuMvt1270 stadeContenuMvt = null;
            // Dt > @DT excludes movements dated on dt itself. Ties on the earliest later date go
            // to the first movement entered (DtHeureSaisie ASC), which is the opposite tie-break
            // from ChargerStadeContenuActuelOuUlterieurParContenuId. Example: dt = 1 May with
            // movements on 1 May and on 4 May at 08:00 and 09:00 gives the 4 May 08:00 one.
            string sql = "SELECT TOP 1 "
                         + "Id"
                         + ", " + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId"
                         + ", "
                         + " RANK() OVER(PARTITION BY ContenuId" + 
                         " ORDER BY Dt ASC, " + 
                         "DtHeureSaisie ASC)" +
                         " FROM Cuverie.StadeContenuMvt " +
                         " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt > @DT " +
                         " ORDER BY Dt ASC, DtHeureSaisie ASC";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("CONTENUID", contenuId);
                    command.SetParam("DT", dt);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenuMvt = new StadeContenuMvt1270()
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId")
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                businessResult.Value = stadeContenuMvt;
            }
            return businessResult;
        }

        /// <summary>
        /// Deletes a single movement by Id, limited to the current domain. An Id that is unknown or
        /// belongs to another domain deletes nothing.
        /// </summary>
        public static BusinessResult SupprimerStadeContenuMvtParId(Guid id)
        {
            BusinessResult businessResult = new BusinessResult();
            string sql = "DELETE FROM Cuverie.StadeContenuMvt" +
                         " WHERE DomaineId = @DOMAINEID AND "
                         + "Id = @ID";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    command.SetParam("ID", id);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        public static BusinessResult<StadeContenuMvt1270> ChargerStadeContenuMvtADateParContenuId(DateTime dt, Guid contenuId)
        {
            BusinessResult<StadeContenuMvt1270> businessResult = new BusinessResult<StadeContenuMvt1270>();
            StadeContenuMvt1270 stadeContenuMvt = null;
            // Exact-date match with no ORDER BY, so when several movements of the content share
            // this Dt, the query does not define which one is read, and only the first row read is
            // kept.
            string sql = "SELECT "
                         + "Id"
                         + ", " + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId" +
                         "  FROM Cuverie.StadeContenuMvt " +
                         " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt = @DT ";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("CONTENUID", contenuId);
                    command.SetParam("DT", dt);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenuMvt = new StadeContenuMvt1270()
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId")
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                businessResult.Value = stadeContenuMvt;
            }
            return businessResult;
        }

        public static BusinessResult<StadeContenuMvt1270> ChargerStadeContenuMvtAnterieurADateParContenuId(DateTime dt, Guid contenuId)
        {
            BusinessResult<StadeContenuMvt1270> businessResult = new BusinessResult<StadeContenuMvt1270>();
            StadeContenuMvt1270 stadeContenuMvt = null;
            // Returns the closest movement before dt, as rows are ordered newest first.
            string sql = "SELECT "
                         + "Id"
                         + ", " + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId"
                         + "  FROM Cuverie.StadeContenuMvt "
                         + " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID AND Dt < @DT "
                         + " ORDER BY Dt DESC, DtHeureSaisie DESC";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("CONTENUID", contenuId);
                    command.SetParam("DT", dt);
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            stadeContenuMvt = new StadeContenuMvt1270()
                            {
                                Id = reader.GetGuidValue("Id"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetValue<Guid>("StadeId")
                            };
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                businessResult.Value = stadeContenuMvt;
            }
            return businessResult;
        }

        public static BusinessResult<List<StadeContenuMvt1270>> ChargerHistoriqueListeStadeContenu(Guid contenuId, DateTime? enDate)
        {
            BusinessResult<List<StadeContenuMvt1270>> businessResult = new BusinessResult<List<StadeContenuMvt1270>>();
            List<StadeContenuMvt1270> stadeContenuList = new List<StadeContenuMvt1270>();
            StadeContenuMvt1270 stadeContenu;
            // Lists every movement of one content, with no ORDER BY, so the list keeps the order
            // in which the server returns the rows. An empty history gives an empty list.
            string sql = "SELECT "
                         + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId"
                         + ", " + "Id"
                         + "  FROM Cuverie.StadeContenuMvt "
                         + " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID ";
            // When enDate is null, neither the Dt <= @DT clause nor the DT parameter is added.
            // Both are driven by the same HasValue test so that the SQL text and the bound
            // parameters stay in step.
            if (enDate.HasValue == true)
            {
                sql += "AND Dt <= @DT ";
            }// End of if.

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    command.SetParam("CONTENUID", contenuId);
                    if (enDate.HasValue == true)
                    {
                        command.SetParam("DT", enDate);
                    }// End of if.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read() == true)
                        {
                            stadeContenu = new StadeContenuMvt1270()
                            {
                                ContenuId = reader.GetGuidValue("ContenuId"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                StadeId = reader.GetGuidValue("StadeId"),
                                TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                Id = reader.GetGuidValue("Id")
                            };
                            stadeContenuList.Add(stadeContenu);
                        }// End of while.
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            // Here Value is set after the session has been disposed, whereas the other loaders set
            // it inside the using block. The list is returned either way.
            businessResult.Value = stadeContenuList;
            return businessResult;
        }

        /// <summary>
        /// Runs one query per content id and appends its movements to a single list, in the order
        /// of contenuIds. A repeated id yields its rows twice, an empty list returns an empty list,
        /// and a null list makes the foreach throw NullReferenceException, since no Requires check
        /// is done.
        /// </summary>
        public static BusinessResult<List<StadeContenuMvt1270>> ChargerListeStadeContenuMvtParContenuIds(List<Guid> contenuIds, DateTime enDate)
        {
            Guid contenuId;
            BusinessResult<List<StadeContenuMvt1270>> businessResult = new BusinessResult<List<StadeContenuMvt1270>>();
            List<StadeContenuMvt1270> stadeContenuList = new List<StadeContenuMvt1270>();
            StadeContenuMvt1270 stadeContenu;
            string sql = "SELECT "
                         + "ContenuId"
                         + ", " + "Dt"
                         + ", " + "StadeId"
                         + ", " + "TypeMvtESId"
                         + ", " + "Id"
                         + "  FROM Cuverie.StadeContenuMvt "
                         + " WHERE DomaineId = @DOMAINEID AND ContenuId = @CONTENUID"
                         + " AND Dt <= @DT ";

            using (var session = new DataAccessSession(businessResult))
            {
                using (var command = session.CreateSqlCommand(sql))
                {
                    foreach (var contenuIdL in contenuIds)
                    {
                        contenuId = contenuIdL;
                        // The parameters are cleared on each pass because the domain parameter is
                        // added again every time, and each reader is disposed before the next
                        // ExecuteReader on the same command.
                        command.ClearParams();
                        command.SetParam("CONTENUID", contenuId);
                        command.SetParam("DT", enDate);
                        command.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read() == true)
                            {
                                stadeContenu = new StadeContenuMvt1270()
                                {
                                    ContenuId = reader.GetGuidValue("ContenuId"),
                                    Dt = reader.GetValue<DateTime>("Dt"),
                                    StadeId = reader.GetGuidValue("StadeId"),
                                    TypeMvtESId = reader.GetStringValue("TypeMvtESId"),
                                    Id = reader.GetGuidValue("Id")
                                };
                                stadeContenuList.Add(stadeContenu);
                            }// End of while.
                        }
                    }// End of foreach.
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                businessResult.Value = stadeContenuList;
            }
            return businessResult;
        }
    }
}
