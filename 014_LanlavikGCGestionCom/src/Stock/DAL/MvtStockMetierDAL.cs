/*
 * Inserts and deletes stock-movement detail rows in GCGestCom.MvtStockMetierDetail and
 * GCGestCom.MvtStockMetierDetailContenant, plus related Cuverie.MvtStockDetailContenant and
 * Cuverie.MvtStockDetailContenu rows, all filtered by the domain from GCService.RenvoyerDomaine().
 * Supprimer is the public entry point for deletion: it stops at once on an empty list and removes
 * contenant rows first. It then deletes either the detail rows or, outside suppression mode and
 * given a movement Id, the Cuverie rows of that movement. Each helper opens its own session and
 * result, and Supprimer merges those results so a failure stops the later steps. Two or more Ids
 * travel as a table-valued parameter joined in the DELETE, and a single Id as a scalar parameter.
 */
using GC.Common.Entities;
using GC.GestionCom.Entities;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>Classe MvtStockMetier</summary>
    public static class MvtStockMetierDAL
    {
        #region Méthodes
        /// <summary>AjouterMvtStockMetierDetailContenant</summary>
        /// <param name="mvtStockMetierDetailContenant">mvtStockMetierDetailContenant</param>
        public static BusinessResult AjouterMvtStockMetierDetailContenant(MvtStockMetierDetailContenant mvtStockMetierDetailContenant)
        {
            // Inserts one contenant row with no existence check, unlike the detail inserts further
            // down, which skip Ids already present.
            BusinessResult res = new BusinessResult();
            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockMetierDAL)))
            {
                using (DataAccessCommand cmd = s.CreateSqlCommand("INSERT INTO GCGestCom.MvtStockMetierDetailContenant (MvtStockMetierDetailId, ContenantId, DomaineId, Volume) VALUES (@MvtStockMetierDetailId, @ContenantId, @DOMAINEID, @Volume)"))
                {
                    cmd.SetParam(ParametresSQLStock.MvtStockMetierDetailContenant.MvtStockMetierDetailId.ParameterName, mvtStockMetierDetailContenant.MvtStockMetierDetailId);
                    cmd.SetParam(ParametresSQLStock.MvtStockMetierDetailContenant.ContenantId.ParameterName, mvtStockMetierDetailContenant.ContenantId);
                    // A null Volume is stored as 0 rather than NULL.
                    cmd.SetParam(ParametresSQLStock.MvtStockMetierDetailContenant.Volume.ParameterName, mvtStockMetierDetailContenant.Volume ?? decimal.Zero);
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }
            return res;
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Deletes contenant rows for the given detail Ids. The list must hold at least one Id
        /// because the single-Id branch reads element 0; Supprimer guarantees this by returning
        /// early on an empty list.
        /// </summary>
        private static BusinessResult SupprimerMvtStockMetierDetailContenant(List<Guid> listeMvtStockMetierDetailId)
        {
            BusinessResult res = new BusinessResult();
            string rqDelete;
            // Picks the query shape: with 2 or more Ids a table parameter named LISTEID is joined,
            // and with exactly one Id a plain equality on that Id is used.
            bool listeAvecPlusieursElem = listeMvtStockMetierDetailId.Count > 1;
            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockMetierDAL)))
            using (DataAccessCommand cmd = s.CreateSqlCommand(""))
            {
                if (listeAvecPlusieursElem)
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeMvtStockMetierDetailId, cmd, "LISTEID");

                    rqDelete = @"DELETE GCGestCom.MvtStockMetierDetailContenant " +
                                "  FROM GCGestCom.MvtStockMetierDetailContenant " +
                                "  INNER JOIN @LISTEID LISTEID ON LISTEID.[Id]=MvtStockMetierDetailContenant.MvtStockMetierDetailId" +
                                " WHERE MvtStockMetierDetailContenant.DomaineId = @DOMAINEID ";
                }
                else
                {
                    rqDelete = @"DELETE FROM GCGestCom.MvtStockMetierDetailContenant " +
                                      "WHERE DomaineId = @DOMAINEID AND MvtStockMetierDetailId = @MVTSTOCKMETIERDETAILID ";
                    // With a single Id, element 0 is bound through the MvtStockMetierDetailId
                    // parameter name defined in ParametresSQLStock.
                    cmd.SetParam(ParametresSQLStock.MvtStockMetierDetailContenant.MvtStockMetierDetailId.ParameterName, listeMvtStockMetierDetailId[0]);
                }

                // In the multi-Id case no single Id identifies the delete, so Guid.Empty is passed
                // to the wrapper instead.
                using (GCDataAccessSessionDelete supp = new GCDataAccessSessionDelete(s, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.MvtStockMetierDetail, listeAvecPlusieursElem ? Guid.Empty : listeMvtStockMetierDetailId[0]))
                {
                    cmd.CommandText = rqDelete;
                    // The domain parameter is added last, in both branches, because both queries
                    // filter on @DOMAINEID.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    cmd.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Removes Cuverie.MvtStockDetailContenant rows whose MvtStockDetail belongs to any of the
        /// given movement Ids. Unlike the detail helpers, it always uses the LISTEID table
        /// parameter, even for one Id, and always passes Guid.Empty to the delete wrapper.
        /// </summary>
        internal static BusinessResult SupprimerListeMvtStockDetailContenantCuverie(List<Guid> listeMvtStockId)
        {
            BusinessResult res = new BusinessResult();
            string rqDelete;
            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockMetierDAL)))
            using (DataAccessCommand cmd = s.CreateSqlCommand(""))
            {
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeMvtStockId, cmd, "LISTEID");

                rqDelete = @"Delete msdc " +
                            " FROM Cuverie.MvtStockDetailContenant msdc " +
                            "INNER JOIN GCGestCom.MvtStockDetail msd ON msdc.DomaineId = msd.DomaineId AND msdc.MvtStockDetailId = msd.Id " +
                            " INNER JOIN @LISTEID LISTEID ON LISTEID.[Id]=msd.MvtStockId" +
                            " WHERE msdc.DomaineId = @DOMAINEID ";

                using (GCDataAccessSessionDelete supp = new GCDataAccessSessionDelete(s, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.MvtStockMetierDetail, Guid.Empty))
                {
                    cmd.CommandText = rqDelete;
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    cmd.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }
            return res;
        }

        private static BusinessResult SupprimerMvtStockMetierDetail(List<Guid> listeMvtStockMetierDetailId)
        {
            BusinessResult res = new BusinessResult();
            string rqDelete;
            bool listeAvecPlusieursElem = listeMvtStockMetierDetailId.Count > 1;
            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockMetierDAL)))
            using (DataAccessCommand cmd = s.CreateSqlCommand(""))
            {
                if (listeAvecPlusieursElem)
                {
                    rqDelete = @"DELETE GCGestCom.MvtStockMetierDetail " +
                               "  FROM GCGestCom.MvtStockMetierDetail " +
                               "   INNER JOIN @LISTEID LISTEID ON LISTEID.[Id]=MvtStockMetierDetail.Id" +
                               "  WHERE MvtStockMetierDetail.DomaineId = @DOMAINEID ";

                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeMvtStockMetierDetailId, cmd, "LISTEID");
                }
                else
                {
                    rqDelete = "DELETE FROM GCGestCom.MvtStockMetierDetail " +
                               "WHERE DomaineId = @DOMAINEID AND Id = @ID";
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter("@ID", listeMvtStockMetierDetailId[0]));
                }

                // The wrapper gets the single Id when exactly one was passed, otherwise
                // Guid.Empty.
                using (GCDataAccessSessionDelete supp = new GCDataAccessSessionDelete(s, cmd, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.MvtStockMetierDetail, listeAvecPlusieursElem ? Guid.Empty : listeMvtStockMetierDetailId[0]))
                {
                    cmd.CommandText = rqDelete;
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    cmd.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Méthode pour supprimer une liste de MvtStockMetier de façon paresseuse : on ne sait pas si la sélection est pour un mouvement mais elle peut l'être
        /// La suppresion des autres occurences est faite automatiquement par la BDD (Cascade)
        /// </summary>
        /// <param name="listeMvtStockMetierDetailId">Liste de MvtStockMetierDetailId à supprimer</param>
        /// <param name="mvtStockId">Renseigné uniquement dans le cas ou l'on supprime un mouvement directement et pas son détail. Par exemple lors de la résolution d'analyse</param>
        /// <param name="enModeSuppression">Indique si on est en mode suppression d'un détail ou du mouvement</param>
        public static BusinessResult Supprimer(System.Collections.Generic.List<Guid> listeMvtStockMetierDetailId, Guid? mvtStockId, bool enModeSuppression)
        {
            BusinessResult res = new BusinessResult();
            // An empty list is a no-op: a successful result comes back without opening a session.
            if (listeMvtStockMetierDetailId.Count == 0)
                return res;

            bool avecPlusieursElements = listeMvtStockMetierDetailId.Count > 1;

            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockMetierDAL)))
            {
                // Contenant rows are removed first in both modes, before the detail rows they
                // point to through MvtStockMetierDetailId.
                res.Merge(SupprimerMvtStockMetierDetailContenant(listeMvtStockMetierDetailId));

                // Detail rows are deleted only in suppression mode, and only if the contenant
                // delete succeeded, because its result was merged into res.
                if (res.IsSuccess && enModeSuppression)
                {
                    res.Merge(SupprimerMvtStockMetierDetail(listeMvtStockMetierDetailId));
                }

                string requeteSql;

                // Outside suppression mode and with a non-empty mvtStockId, the Cuverie contenant
                // rows of every MvtStockDetail of that movement are deleted. When
                // enModeSuppression is true, both Cuverie deletes are skipped whatever mvtStockId
                // holds.
                if (res.IsSuccess && !enModeSuppression && !GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    requeteSql = "DELETE msdc FROM Cuverie.MvtStockDetailContenant msdc JOIN GCGestCom.MvtStockDetail mds ON msdc.DomaineId = mds.DomaineId " +
                                 "AND msdc.MvtStockDetailId = mds.Id WHERE msdc.DomaineId = @DOMAINEID AND mds.MvtStockId = @MVTSTOCKID ";

                    using (DataAccessCommand cmd = s.CreateSqlCommand(requeteSql))
                    using (GCDataAccessSessionDelete supp = new GCDataAccessSessionDelete(s, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtStockDetailContenant, avecPlusieursElements ? Guid.Empty : listeMvtStockMetierDetailId[0]))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }
                // The same condition is tested again so this step sees the outcome of the
                // contenant delete just above. The contenu rows of the movement go next, and the
                // wrapper receives mvtStockId.Value, which relies on the IsNullOrEmpty check
                // having excluded null.
                if (res.IsSuccess && !enModeSuppression && !GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    requeteSql = "DELETE msdc FROM Cuverie.MvtStockDetailContenu msdc JOIN GCGestCom.MvtStockDetail mds ON msdc.DomaineId = mds.DomaineId " +
                                 "AND msdc.MvtStockDetailId = mds.Id WHERE msdc.DomaineId = @DOMAINEID AND mds.MvtStockId = @MVTSTOCKID ";
                    using (DataAccessCommand cmd = s.CreateSqlCommand(requeteSql))
                    using (GCDataAccessSessionDelete supp = new GCDataAccessSessionDelete(s, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtStockDetailContenu, mvtStockId.Value))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockId));
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }
                // The outer session completes only when every merged step and both Cuverie deletes
                // left res successful.
                if (res.IsSuccess)
                {

                    s.Complete();
                }
            }
            return res;
        }



        /// <summary>
        /// Création d'un nouveau mouvement de stock metier
        /// </summary>
        /// <param name="unMvtStockMetierId"></param>
        /// <returns></returns>
        public static BusinessResult AjouterMvtStockMetierDetail(Guid unMvtStockMetierId)
        {
            BusinessResult resOp = new BusinessResult();

            using (GCDataAccessSession s = new GCDataAccessSession(resOp, typeof(MvtStockMetierDAL)))
            {
                // The existence test makes the insert repeatable: calling it twice with the same
                // Id in the same domain leaves a single row.
                using (DataAccessCommand cmd = s.CreateSqlCommand("IF NOT EXISTS ( SELECT TOP 1 Id FROM GCGestCom.MvtStockMetierDetail WHERE DomaineId = @DOMAINEID AND Id = @Id)" +
                    " INSERT INTO GCGestCom.MvtStockMetierDetail (Id,DomaineId) VALUES (@Id,@DOMAINEID) "))
                {
                    cmd.SetParam(ParametresSQLStock.MvtStockMetierDetail.MvtStockMetierDetailId.ParameterName, unMvtStockMetierId);
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                if (resOp.IsSuccess)
                {
                    s.Complete();
                }
            }
            return resOp;

        }

        /// <summary>
        /// Ajouter la liste des mouvements Stock details metiers.
        /// </summary>
        public static BusinessResult AjouterListeMvtStockMetierDetail(HashSet<Guid> listeId)
        {
            BusinessResult res = new BusinessResult();

            // MERGE inserts only the Ids not yet present for their domain and leaves existing rows
            // untouched. Because the input is a HashSet, the source never lists the same Id twice
            // and so cannot insert it twice in one call.
            const string requete = "MERGE INTO GCGestCom.MvtStockMetierDetail AS Target " +
                                    "USING @listeId AS Source " +
                                    "ON Source.DomainId = Target.DomaineId " +
                                        "AND Source.Value = Target.Id " +
                                    "WHEN NOT MATCHED BY TARGET THEN " +
                                        "INSERT (DomaineId, Id) " +
                                        "VALUES (Source.DomainId, Source.Value);";
  
            using (GCDataAccessSession s = new GCDataAccessSession(res, typeof(MvtStockMetierDAL)))
            {
                using (DataAccessCommand sqlq = s.CreateSqlCommand(requete))
                {
                    // The helper builds the table-valued parameter from the Id set under the name
                    // @listeId that the MERGE reads. The domain column comes from that table
                    // (Source.DomainId), not from a scalar @DOMAINEID.
                    DataAccessTableParameterDomainGuid tvpDomaine = SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeId, "@listeId");
                    sqlq.SetParam(tvpDomaine);

                    sqlq.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    s.Complete();
                }
            }

            return res;
        }
        #endregion
    }
}
