/*
 * Reads, inserts and deletes the cuverie link rows in the data layer: intervention to depot
 * (IntervDepot), intervention to collaborator (IntervColla), intervention to prestataire
 * (IntervPrest), operation to collaborator (OperationColla), and operation detail to collaborator
 * and content (OpeDetailColla, OpeDetailContenu), plus the OpeDetail rows themselves. Every
 * statement takes the current domain id from CVInfos.RenvoyerDomaineId, so reads and deletes only
 * touch rows of that domain and inserts stamp it. Each method opens its own GCDataAccessSession
 * bound to a BusinessResult and calls Complete only while that result is still successful. The
 * private helpers take the caller's result, so their outcome flows back to it. Deletes run child
 * tables before parent rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;

using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Entities;
using Lanlavik.GC.Cuverie.Contracts;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    internal static partial class InterventionDAL
    {
        #region Opérations Détails

        /// <summary>
        /// Deletes every detail row of one operation together with its dependent rows, in three
        /// steps that share the caller's BusinessResult. First the collaborator links go, through
        /// SupprimerLiensOpeDetailCollaborateursParOperationId, then the OpeDetailContenu rows,
        /// then the OpeDetail rows. Each step runs only if the earlier ones left br successful.
        /// Example: operation X with details D1 and D2 first loses the OpeDetailColla rows of D1
        /// and D2, then their content rows, then D1 and D2 themselves.
        /// </summary>
        private static void SupprimerOpeDetailsParOperationId(Guid operationId, BusinessResult br)
        {
            // The outer session is opened before the collaborator helper runs, and that helper
            // opens its own session on the same br. This outer session is completed only at the
            // end, and only if nothing failed.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Must run before the OpeDetail rows are deleted: the helper finds the links
                // through a subquery on OpeDetail by OperationId, and that subquery would match
                // nothing once those rows were gone.
                SupprimerLiensOpeDetailCollaborateursParOperationId(operationId, br);

                if (br.IsSuccess)
                {
                    // Content rows are matched through the same OpeDetail subquery, so this delete
                    // must also come before the OpeDetail delete below. @DOMAINEID appears twice
                    // in the SQL but is added once, because it is referenced by name.
                    string sql = @"DELETE FROM Cuverie.OpeDetailContenu WHERE (DomaineId=@DOMAINEID) AND OpeDetailId IN (SELECT Id FROM Cuverie.OpeDetail WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ) ";
                    // The GCDataAccessSessionDelete scope gets the session, the command, the
                    // schema, the target table and the operation id before any parameter is added.
                    // As the inner using, it is disposed right after the statement runs and before
                    // the command itself.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OpeDetailContenu, operationId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.OperationId.ParameterName, operationId));

                        // The affected row count is not used; an operation with no details simply
                        // deletes nothing here.
                        cmd.ExecuteNonQuery();
                    }
                    // Re-checked because the content delete may have failed; if it did, the
                    // OpeDetail rows are left in place.
                    if (br.IsSuccess)
                    {
                        // Parent rows go last, once the two child tables no longer hold rows
                        // reached through this operation.
                        sql = @"DELETE FROM Cuverie.OpeDetail WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ";
                        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                        using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OpeDetail, operationId))
                        {
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.OperationId.ParameterName, operationId));

                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // This single check covers failures from all three steps, including one reported
                // by the nested collaborator session; without Complete, the session ends
                // unfinished.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Deletes one operation detail by its id and returns its own new BusinessResult instead of
        /// writing to a caller's. The OpeDetailColla and OpeDetailContenu rows are removed before
        /// the OpeDetail row. After each statement, a failed br makes the method return at once,
        /// leaving the session without Complete. An id with no rows makes each statement affect
        /// nothing.
        /// </summary>
        internal static BusinessResult SupprimerOpeDetailParId(Guid opeDetailId)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                // Unlike the operation-based deletes, the children here are matched directly on
                // OpeDetailId, so no subquery on OpeDetail is needed.
                string sql = @"DELETE FROM Cuverie.OpeDetailColla WHERE (DomaineId=@DOMAINEID) AND (OpeDetailId=@OPEDETAILID)";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OpeDetailColla, opeDetailId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailColla.OpeDetailId.ParameterName, opeDetailId));

                    cmd.ExecuteNonQuery();
                }

                // The early return skips the later deletes and Complete, so the content and the
                // detail row are kept when the collaborator delete failed.
                if (!br.IsSuccess)
                {
                    return br;
                }

                sql = @"DELETE FROM Cuverie.OpeDetailContenu WHERE (DomaineId=@DOMAINEID) AND (OpeDetailId=@OPEDETAILID)";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OpeDetailContenu, opeDetailId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailContenu.OpeDetailId.ParameterName, opeDetailId));

                    cmd.ExecuteNonQuery();
                }

                if (!br.IsSuccess)
                {
                    return br;
                }

                // The parent row is matched on Id, which is the same value used as OpeDetailId in
                // the two child deletes above.
                sql = @"DELETE FROM Cuverie.OpeDetail WHERE (DomaineId=@DOMAINEID) AND (Id=@ID)";
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OpeDetail, opeDetailId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.Id.ParameterName, opeDetailId));

                    cmd.ExecuteNonQuery();
                }

                if (!br.IsSuccess)
                {
                    return br;
                }

                // Reached only when all three deletes left br successful.
                session.Complete();
            }

            return br;
        }

        #endregion Opérations Détails

        #region LIEUX / Interventions

        /// <summary>
        /// Reads the DepotId values linked to an intervention in IntervDepot for the current
        /// domain. InterventionId is selected too, but only DepotId goes into the list. No rows
        /// gives an empty list. The list is returned whatever br says, so br is the only signal
        /// that the read failed.
        /// </summary>
        private static List<Guid> ChargerListeLieuIdsParInterventionId(Guid interventionId, BusinessResult br)
        {
            List<Guid> resultat = new List<Guid>();

            string sql = @"SELECT InterventionId, DepotId FROM Cuverie.IntervDepot WHERE (DomaineId = @DOMAINEID) AND (InterventionId = @INTERVENTIONID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    // The domain filter keeps links from other domains out of the list, even if
                    // they carry the same intervention id.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervDepot.InterventionId.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // One Guid per row, in reader order; the query has no ORDER BY, so that
                        // order is not fixed.
                        while (reader.Read())
                        {
                            resultat.Add(DataReaderHelper.GetValue<System.Guid>(reader, "DepotId"));
                        }
                    }
                }
                // Even this read-only session is completed only on success, the same rule the
                // write methods follow.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Inserts one IntervDepot row per id in listeLieuIds, all in one session that is completed
        /// only if br is still successful after the loop. An empty list inserts nothing and still
        /// completes the session. Ids are not deduplicated here, so a repeated id is sent twice.
        /// </summary>
        private static void AjouterLiensInterventionLieux(Guid interventionId, List<Guid> listeLieuIds, BusinessResult br)
        {
            string sql = @"INSERT INTO Cuverie.IntervDepot(DomaineId, InterventionId, DepotId) VALUES(@DOMAINEID, @INTERVENTIONID, @DEPOTID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                foreach (Guid lieuId in listeLieuIds)
                {
                    // A new command is built for each id. The loop itself never checks br; only
                    // the final Complete depends on it.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervDepot.InterventionId.ParameterName, interventionId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervDepot.DepotId.ParameterName, lieuId));
                        // The domain id is fetched again on each pass and written into the row, so
                        // new links belong to the domain current at call time.
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Removes every IntervDepot link of the intervention in the current domain; an
        /// intervention with no links deletes nothing and the session still completes.
        /// </summary>
        private static void SupprimerLiensInterventionLieuxParInterventionId(Guid interventionId, BusinessResult br)
        {
            string sql = @"DELETE FROM Cuverie.IntervDepot WHERE (DomaineId = @DOMAINEID) AND (InterventionId = @INTERVENTIONID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.IntervDepot, interventionId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervColla.InterventionId.ParameterName, interventionId));

                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion LIEUX / Interventions

        #region COLLABORATEURS / Interventions

        /// <summary>
        /// Same pattern as ChargerListeLieuIdsParInterventionId, but over IntervColla. It returns
        /// the CollaborateurId of each row for the intervention and domain, or an empty list when
        /// there are none.
        /// </summary>
        private static List<Guid> ChargerListeCollaborateurIdsParInterventionId(Guid interventionId, BusinessResult br)
        {
            List<Guid> resultat = new List<Guid>();

            string sql = @"SELECT InterventionId, CollaborateurId FROM Cuverie.IntervColla WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervColla.InterventionId.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only CollaborateurId is read; the selected InterventionId column is
                            // not used.
                            System.Guid collaborateurId = DataReaderHelper.GetValue<System.Guid>(reader, "CollaborateurId");
                            resultat.Add(collaborateurId);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Inserts one IntervColla row per collaborator id for the intervention. DomaineId comes
        /// last in the column list, and the values are bound by parameter name, not by position.
        /// </summary>
        private static void AjouterLiensInterventionCollaborateurs(Guid interventionId, List<Guid> listeCollaborateurIds, BusinessResult br)
        {
            string sql = @"INSERT INTO Cuverie.IntervColla(InterventionId, CollaborateurId, DomaineId) VALUES(@INTERVENTIONID, @COLLABORATEURID, @DOMAINEID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                foreach (Guid collaborateurId in listeCollaborateurIds)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervColla.InterventionId.ParameterName, interventionId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervColla.CollaborateurId.ParameterName, collaborateurId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes all IntervColla rows of the intervention in the current domain inside a
        /// GCDataAccessSessionDelete scope keyed by the intervention id. The session is completed
        /// only while br is successful.
        /// </summary>
        private static void SupprimerLiensInterventionCollaborateursParInterventionId(Guid interventionId, BusinessResult br)
        {
            string sql = @"DELETE FROM Cuverie.IntervColla WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.IntervColla, interventionId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervColla.InterventionId.ParameterName, interventionId));

                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion COLLABORATEURS / Interventions

        #region COLLABORATEURS / Opérations

        /// <summary>
        /// Reads the collaborators linked to an operation from OperationColla, keeping only
        /// CollaborateurId from each row; no links gives an empty list.
        /// </summary>
        private static List<Guid> ChargerListeCollaborateurIdsParOperationId(Guid operationId, BusinessResult br)
        {
            List<Guid> resultat = new List<Guid>();

            string sql = @"SELECT OperationId, CollaborateurId FROM Cuverie.OperationColla WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OperationColla.OperationId.ParameterName, operationId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            System.Guid collaborateurId = DataReaderHelper.GetValue<System.Guid>(reader, "CollaborateurId");
                            resultat.Add(collaborateurId);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Writes one OperationColla row per collaborator id in a single session. That session is
        /// completed only if br is still successful once every id has been sent. An empty list
        /// inserts nothing.
        /// </summary>
        private static void AjouterLiensOperationCollaborateurs(Guid operationId, List<Guid> listeCollaborateurIds, BusinessResult br)
        {
            string sql = @"INSERT INTO Cuverie.OperationColla(OperationId, CollaborateurId, DomaineId) VALUES(@OPERATIONID, @COLLABORATEURID, @DOMAINEID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                foreach (Guid collaborateurId in listeCollaborateurIds)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OperationColla.OperationId.ParameterName, operationId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OperationColla.CollaborateurId.ParameterName, collaborateurId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Removes all OperationColla rows of one operation in the current domain, with the delete
        /// scope keyed by the operation id.
        /// </summary>
        private static void SupprimerLiensOperationCollaborateursParOperationId(Guid operationId, BusinessResult br)
        {
            string sql = @"DELETE FROM Cuverie.OperationColla WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OperationColla, operationId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OperationColla.OperationId.ParameterName, operationId));

                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion COLLABORATEURS / Opérations

        #region COLLABORATEURS / Opérations Détails

        /// <summary>
        /// Reads the collaborators linked to a single operation detail from OpeDetailColla,
        /// filtered by domain and OpeDetailId.
        /// </summary>
        private static List<Guid> ChargerListeCollaborateurIdsParOpeDetailId(Guid opeDetailId, BusinessResult br)
        {
            List<Guid> resultat = new List<Guid>();

            string sql = @"SELECT OpeDetailId, CollaborateurId FROM Cuverie.OpeDetailColla WHERE (DomaineId=@DOMAINEID) AND (OpeDetailId = @OPEDETAILID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailColla.OpeDetailId.ParameterName, opeDetailId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            System.Guid collaborateurId = DataReaderHelper.GetValue<System.Guid>(reader, "CollaborateurId");
                            resultat.Add(collaborateurId);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Inserts one OpeDetailColla row per collaborator id for the given detail. Like the other
        /// link inserts, it neither filters duplicates nor stops the loop when br fails.
        /// </summary>
        private static void AjouterLiensOpeDetailCollaborateurs(Guid opeDetailId, List<Guid> listeCollaborateurIds, BusinessResult br)
        {
            string sql = @"INSERT INTO Cuverie.OpeDetailColla(OpeDetailId, CollaborateurId, DomaineId) VALUES(@OPEDETAILID, @COLLABORATEURID, @DOMAINEID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                foreach (Guid collaborateurId in listeCollaborateurIds)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailColla.OpeDetailId.ParameterName, opeDetailId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetailColla.CollaborateurId.ParameterName, collaborateurId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes the collaborator links of all details of an operation in one statement. The
        /// detail ids come from a subquery on OpeDetail, filtered by the same domain and
        /// OperationId. It therefore only finds rows while those OpeDetail rows still exist, which
        /// is why SupprimerOpeDetailsParOperationId calls it first. The delete scope is keyed by
        /// the operation id, not by a detail id.
        /// </summary>
        private static void SupprimerLiensOpeDetailCollaborateursParOperationId(Guid operationId, BusinessResult br)
        {
            string sql = @"DELETE FROM Cuverie.OpeDetailColla WHERE (DomaineId=@DOMAINEID) AND OpeDetailId IN (SELECT Id FROM Cuverie.OpeDetail WHERE (DomaineId=@DOMAINEID) AND (OperationId = @OPERATIONID) ) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                using (new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.OpeDetailColla, operationId))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.OpeDetail.OperationId.ParameterName, operationId));

                    cmd.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion COLLABORATEURS / Opérations Détails

        #region PRESTATAIRES / Interventions

        /// <summary>
        /// Reads the PrestataireId values linked to an intervention in IntervPrest for the current
        /// domain; no links gives an empty list.
        /// </summary>
        private static List<Guid> ChargerListePrestataireIdsParInterventionId(Guid interventionId, BusinessResult br)
        {
            List<Guid> resultat = new List<Guid>();

            string sql = @"SELECT InterventionId, PrestataireId FROM Cuverie.IntervPrest WHERE (DomaineId=@DOMAINEID) AND (InterventionId = @INTERVENTIONID) ";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervPrest.InterventionId.ParameterName, interventionId));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only PrestataireId is kept; InterventionId is selected but not read.
                            System.Guid prestataireId = DataReaderHelper.GetValue<System.Guid>(reader, "PrestataireId");
                            resultat.Add(prestataireId);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Inserts one IntervPrest row per prestataire id in one session. As with the other link
        /// inserts, an empty list inserts nothing, and duplicates in the list are sent as separate
        /// rows.
        /// </summary>
        private static void AjouterLiensInterventionPrestataires(Guid interventionId, List<Guid> listePrestataireIds, BusinessResult br)
        {
            string sql = @"INSERT INTO Cuverie.IntervPrest(InterventionId, PrestataireId, DomaineId) VALUES(@INTERVENTIONID, @PRESTATAIREID, @DOMAINEID)";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InterventionDAL)))
            {
                foreach (Guid prestataireId in listePrestataireIds)
                {
                    using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervPrest.InterventionId.ParameterName, interventionId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.IntervPrest.PrestataireId.ParameterName, prestataireId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(GC.Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        cmd.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion PRESTATAIRES / Interventions
    }
}
