/*
 * Reads, saves, deletes, checks and purges distillery records in GCGestCom.Distillerie and their
 * optional comment rows in GCGestCom.DistillerieCommentaire, always filtered on the current domain
 * from GCService.RenvoyerDomaine(). Each public method creates a BusinessResult, hands it to a
 * GCDataAccessSession, runs parameterized SQL through that session and calls Complete only when
 * the result still reports success. Saving writes the header first and then the comment, while
 * deleting removes the comment before the header. The purge methods share one date-and-company
 * filter. The comment purge finds its rows through a join on the header table, so it has to run
 * before PurgerHistoriqueDistillerie while the matching headers still exist.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common;
using ConstantesSQL = Lanlavik.GC.Common.CommonCst.TablesGC.GCGestCom;
using SchemaBDD = Lanlavik.GC.Common.CommonCst.SchemaBDDGC;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Stateless helper. Every method opens and disposes its own session, so no connection or
    /// transaction carries over from one call to the next.
    /// </summary>
    public static class DistillerieDAL
    {
        #region Méthodes publiques

        /// <summary>
        /// Récupérer une Distillerie par son Identifiant.
        /// </summary>
        /// <param name="distillerieId">Identifiant de la distillerie.</param>
        /// <returns>Si Succès : Distillerie renseignée.
        /// Si Erreur ou aucune donnée trouvée : null.</returns>
        public static BusinessResult<Distillerie> ChargerDistillerieParId(Guid distillerieId)
        {
            // The session receives this result, and the method later tests only
            // retValue.IsSuccess. Command failures are therefore expected to show up in this
            // object rather than in a separate return value.
            BusinessResult<Distillerie> retValue = new BusinessResult<Distillerie>();
            StringBuilder requete = new StringBuilder();

            //Composition de la requête
            requete.Append("select Di.NrPiece, Di.Dt, Di.VolumeLies, Di.VolumeDRARouge, Di.VolumeDRABlanc, Di.VolumeRebeche, Di.VolumeBVD, Di.VolumeBourbe, Di.DtSysteme");
            requete.Append(" ,Di.NrTitreMvt, Di.TypeTitreMvtId");
            requete.Append(" ,Di.SocieteId, Di.DepotId, Di.EmplacementId, Di.MvtComptaMatId, Di.MvtStockId");
            requete.Append(" ,DC.Commentaire");
            requete.Append(" from GCGestCom.Distillerie as Di");
            // A left join keeps the distillery row even when it has no comment row, in which case
            // Commentaire is read back as null.
            requete.Append(" left join GCGestCom.DistillerieCommentaire as DC on DC.DomaineId = Di.DomaineId and DC.DistillerieId = Di.Id");
            // The domain filter means an Id that exists only under another domain is treated as
            // not found.
            requete.Append(" where Di.DomaineId = @DOMAINEID and Id = @ID");

            using (GCDataAccessSession session = new GCDataAccessSession(retValue, typeof(DistillerieDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", distillerieId);

                    using (DataAccessReaderResult logReader = command.ExecuteReader())
                    {
                        //Recherche ok
                        if (logReader.Read())
                        {
                            Distillerie uneDistillerie = new Distillerie()
                            {
                                Commentaire = DataReaderHelper.GetStringValue(logReader, "Commentaire"),
                                DepotId = DataReaderHelper.GetGuidValue(logReader, "DepotId"),
                                Dt = DataReaderHelper.GetValue<DateTime>(logReader, "Dt"),
                                DtSysteme = DataReaderHelper.GetValue<DateTime>(logReader, "DtSysteme"),
                                EmplacementId = DataReaderHelper.GetNullableValue<Guid>(logReader, "EmplacementId"),
                                MvtComptaMatId = DataReaderHelper.GetGuidValue(logReader, "MvtComptaMatId"),
                                MvtStockId = DataReaderHelper.GetGuidValue(logReader, "MvtStockId"),
                                NrPiece = DataReaderHelper.GetValue<int>(logReader, "NrPiece"),
                                NrTitreMvt = DataReaderHelper.GetStringValue(logReader, "NrTitreMvt"),
                                SocieteId = DataReaderHelper.GetGuidValue(logReader, "SocieteId"),
                                TypeTitreMvtId = DataReaderHelper.GetStringValue(logReader, "TypeTitreMvtId"),
                                VolumeDRARouge = DataReaderHelper.GetValue<Decimal>(logReader, "VolumeDRARouge"),
                                VolumeDRABlanc = DataReaderHelper.GetValue<Decimal>(logReader, "VolumeDRABlanc"),
                                VolumeLies = DataReaderHelper.GetValue<Decimal>(logReader, "VolumeLies"),
                                VolumeRebeche = DataReaderHelper.GetValue<Decimal>(logReader, "VolumeRebeche"),
                                VolumeBVD = DataReaderHelper.GetValue<Decimal>(logReader, "VolumeBVD"),
                                VolumeBourbe = DataReaderHelper.GetValue<Decimal>(logReader, "VolumeBourbe"),
                                Id = distillerieId
                            };
                            retValue.Value = uneDistillerie;
                        }
                    }
                }

                // Complete is skipped when an error was recorded, so the session ends without
                // being committed even though this method only reads.
                if (retValue.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retValue;
        }

        /// <summary>
        /// Sauvegarder les renseignements de la distillerie.
        /// </summary>
        /// <param name="uneDistillerie">La distillerie.</param>
        /// <returns>Statut de l'opération.</returns>
        public static BusinessResult SauverDistillerie(Distillerie uneDistillerie)
        {
            BusinessResult retValue = new BusinessResult();

            // With no object to save, the freshly created result is returned as is. No session is
            // opened and nothing is written.
            if (uneDistillerie == null)
                return retValue;

            using (GCDataAccessSession session = new GCDataAccessSession(retValue, typeof(DistillerieDAL)))
            {
                StringBuilder requete = new StringBuilder();
                //Sauvegarder la Distillerie
                //Traitement pour l'insert ou l'update
                requete.Append("update GCGestCom.Distillerie ");
                requete.Append("set NrPiece=@NRPIECE, ");
                requete.Append("Dt=@DT,  ");
                requete.Append("VolumeLies=@VOLUMELIES,  ");
                requete.Append("VolumeDRARouge=@VOLUMEDRAROUGE, ");
                requete.Append("VolumeDRABlanc=@VOLUMEDRABLANC, ");
                requete.Append("VolumeRebeche=@VOLUMEREBECHE, ");
                requete.Append("VolumeBVD=@VOLUMEBVD, ");
                requete.Append("VolumeBourbe=@VOLUMEBOURBE, ");
                requete.Append("DtSysteme=@DTSYSTEME, ");
                requete.Append("NrTitreMvt=@NRTITREMVT, ");
                requete.Append("TypeTitreMvtId=@TYPETITREMVTID, ");
                requete.Append("SocieteId=@SOCIETEID, ");
                requete.Append("DepotId=@DEPOTID, ");
                requete.Append("EmplacementId=@EMPLACEMENTID, ");
                requete.Append("MvtComptaMatId=@MVTCOMPTAMATID, ");
                requete.Append("MvtStockId=@MVTSTOCKID ");
                // This is the update half of an update-then-insert. It matches on domain plus Id,
                // so the same Id is kept separate for each domain.
                requete.AppendLine("WHERE DomaineId = @DOMAINEID AND Id = @ID ");
                // @@ROWCOUNT is zero only when the update matched no row. The insert then creates
                // the record with the same values plus DomaineId and Id, so one call covers both a
                // new distillery and an existing one.
                requete.Append("IF @@ROWCOUNT = 0 ");
                requete.AppendLine("BEGIN ");
                requete.AppendLine("insert into GCGestCom.Distillerie ");
                requete.Append("(DomaineId, Id, NrPiece, Dt, VolumeLies, VolumeDRARouge, VolumeDRABlanc, VolumeRebeche, VolumeBVD, VolumeBourbe, DtSysteme, NrTitreMvt");
                requete.Append(" , TypeTitreMvtId, SocieteId, DepotId, EmplacementId, MvtComptaMatId, MvtStockId) ");
                requete.Append("Values ");
                requete.AppendLine("(@DOMAINEID, @ID, @NRPIECE, @DT, @VOLUMELIES, @VOLUMEDRAROUGE, @VOLUMEDRABLANC, @VOLUMEREBECHE, @VOLUMEBVD,@VOLUMEBOURBE, @DTSYSTEME, @NRTITREMVT");
                requete.Append(", @TYPETITREMVTID, @SOCIETEID, @DEPOTID, @EMPLACEMENTID, @MVTCOMPTAMATID, @MVTSTOCKID) ");
                requete.AppendLine("END ");

                using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", uneDistillerie.Id);
                    command.SetParam("NRPIECE", uneDistillerie.NrPiece);
                    command.SetParam("DT", uneDistillerie.Dt);
                    command.SetParam("VOLUMELIES", uneDistillerie.VolumeLies);
                    command.SetParam("VOLUMEDRAROUGE", uneDistillerie.VolumeDRARouge);
                    command.SetParam("VOLUMEDRABLANC", uneDistillerie.VolumeDRABlanc);
                    command.SetParam("VOLUMEREBECHE", uneDistillerie.VolumeRebeche);
                    command.SetParam("VOLUMEBVD", uneDistillerie.VolumeBVD);
                    command.SetParam("VOLUMEBOURBE", uneDistillerie.VolumeBourbe);
                    // DtSysteme is always stamped with the local time of this save, and any value
                    // already held in the object is ignored.
                    command.SetParam("DTSYSTEME", DateTime.Now);
                    command.SetParam("NRTITREMVT", uneDistillerie.NrTitreMvt);
                    command.SetParam("TYPETITREMVTID", uneDistillerie.TypeTitreMvtId);
                    command.SetParam("SOCIETEID", uneDistillerie.SocieteId);
                    command.SetParam("DEPOTID", uneDistillerie.DepotId);
                    // Guid.Empty is turned into null so the column stores NULL rather than an
                    // empty Guid, which matches the nullable read in ChargerDistillerieParId. This
                    // also changes the caller's object.
                    if (GuidHelper.IsNullOrEmpty(uneDistillerie.EmplacementId))
                        uneDistillerie.EmplacementId = null;
                    command.SetParam("EMPLACEMENTID", uneDistillerie.EmplacementId);
                    command.SetParam("MVTCOMPTAMATID", uneDistillerie.MvtComptaMatId);
                    command.SetParam("MVTSTOCKID", uneDistillerie.MvtStockId);
                    command.ExecuteNonQuery();
                }

                // If the header write failed, the comment is not attempted and the session is
                // disposed without Complete.
                if (!retValue.IsSuccess)
                    return retValue;

                //Sauvegarde du commentaire
                requete.Clear();

                // A null or empty comment skips this block, so an existing comment row is left
                // unchanged rather than cleared.
                if (!string.IsNullOrEmpty(uneDistillerie.Commentaire))
                {
                    //Traitement pour l'insert ou l'update
                    requete.Append("update GCGestCom.DistillerieCommentaire ");
                    requete.Append("set Commentaire=@Commentaire ");
                    requete.AppendLine("WHERE DomaineId = @DOMAINEID AND DistillerieId = @DISTILLERIEID ");
                    // This uses the same update-then-insert pattern as the header. The comment
                    // table is keyed by domain plus DistillerieId, giving at most one comment per
                    // distillery through this method.
                    requete.Append("IF @@ROWCOUNT = 0 ");
                    requete.AppendLine("BEGIN ");
                    requete.AppendLine("insert into GCGestCom.DistillerieCommentaire ");
                    requete.Append("(DomaineId, DistillerieId, Commentaire) ");
                    requete.Append("Values ");
                    requete.AppendLine("(@DOMAINEID, @DISTILLERIEID, @COMMENTAIRE) ");
                    requete.AppendLine("END ");

                    using (DataAccessCommand command = session.CreateSqlCommand(requete.ToString()))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("DISTILLERIEID", uneDistillerie.Id);
                        command.SetParam("COMMENTAIRE", uneDistillerie.Commentaire);
                        command.ExecuteNonQuery();
                    }
                }

                // Header and comment are completed together in one session, so a failure on the
                // comment also leaves the header write uncommitted.
                if (retValue.IsSuccess)
                    session.Complete();
            }
            return retValue;
        }

        /// <summary>
        /// Supprimer une Distillerie.
        /// </summary>
        /// <param name="distillerieId">Identifiant de la distillerie à supprimer.</param>
        /// <returns>Statut de l'opération.</returns>
        public static BusinessResult Supprimer(Guid distillerieId)
        {
            BusinessResult retValue = new BusinessResult();
            string requete = "";

            //Suppression de la distillerie
            using (GCDataAccessSession session = new GCDataAccessSession(retValue, typeof(DistillerieDAL)))
            {
                // supprimer commentaire
                requete = "Delete from GCGestCom.DistillerieCommentaire WHERE (DomaineId = @DOMAINEID AND DistillerieId = @DISTILLERIEID) ";
                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    // Each delete command is wrapped in a GCDataAccessSessionDelete built from the
                    // session, the command, the schema, the table constant and the distillery Id.
                    // The wrapper is disposed as soon as the command has run.
                    using (new GCDataAccessSessionDelete(session, commande, SchemaBDD.GCGestCom, ConstantesSQL.DistillerieCommentaire, distillerieId))
                    {
                        commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        commande.SetParam("DISTILLERIEID", distillerieId);

                        commande.ExecuteNonQuery();

                        // Returning here disposes the wrapper, the command and the session without
                        // Complete, so the header delete is never attempted.
                        if (!retValue.IsSuccess)
                        {
                            return retValue;
                        }
                    }
                }

                // supprimer entête distillerie
                requete = "Delete from GCGestCom.Distillerie WHERE DomaineId = @DOMAINEID AND (Id = @ID)";
                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    using (new GCDataAccessSessionDelete(session, commande, SchemaBDD.GCGestCom, ConstantesSQL.Distillerie, distillerieId))
                    {
                        commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        commande.SetParam("ID", distillerieId);

                        commande.ExecuteNonQuery();
                        // Deleting an Id that does not exist affects zero rows but is not treated
                        // as an error here.
                        if (!retValue.IsSuccess)
                        {
                            return retValue;
                        }
                    }
                }

                if (retValue.IsSuccess)
                {
                    session.Complete();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Renvoie si la distillerie existe ou non par rapport à son identifiant (cas des contrats).
        /// </summary>
        /// <param name="distillerieId">Identifiant distillerie.</param>
        /// <returns>True si elle existe.</returns>
        public static BusinessResult<bool> ExisterDistillerie(Guid distillerieId)
        {
            BusinessResult<bool> retValue = new BusinessResult<bool>();
            // The lookup is delegated to AdministrationBDD.ExisterElementDansTable with the Id,
            // its parameter definition and the query. retValue is passed along so that the helper
            // can record errors on the same result it fills.
            retValue.Value = AdministrationBDD.ExisterElementDansTable(distillerieId, ParametresSQLStock.Distillerie.DistillerieId,
                "SELECT Id FROM GCGestCom.Distillerie WHERE DomaineId = @DOMAINEID AND Id = @DISTILLERIEID", retValue);
            return retValue;
        }

        /// <summary>
        /// Deletes the comments of distilleries belonging to one company that are dated on or
        /// before dtSuppression. Call this before PurgerHistoriqueDistillerie, because once the
        /// headers are gone the join no longer finds their comments.
        /// </summary>
        public static BusinessResult PurgerHistoriqueDistillerieCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult retValue = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(retValue, typeof(DistillerieDAL)))
            {
                // The comment table has no company or date column, so it is joined to its header
                // on domain and Id to apply those filters. Dt <= @DTSUP is inclusive, so a header
                // dated exactly at dtSuppression is purged.
                string requete = "DELETE dc FROM GCGestCom.DistillerieCommentaire dc INNER JOIN GCGestCom.Distillerie d ON d.DomaineId = dc.DomaineId AND d.Id = dc.DistillerieId WHERE dc.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (retValue.IsSuccess)
                    session.Complete();
            }

            return retValue;
        }

        /// <summary>
        /// Deletes distillery headers matching the same filter as the comment purge and returns the
        /// number of rows removed.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueDistillerie(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> retValue = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(retValue, typeof(DistillerieDAL)))
            {
                string requete = "DELETE FROM GCGestCom.Distillerie WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // Value holds the affected-row count reported by the command. For example,
                    // three matching headers give 3, and none gives 0.
                    retValue.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (retValue.IsSuccess)
                    session.Complete();
            }

            return retValue;
        }

        /// <summary>
        /// Counts the headers that PurgerHistoriqueDistillerie would delete for the same arguments,
        /// which makes it possible to preview a purge before running it.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> retValue = new BusinessResult<int>();

            // The WHERE clause is identical to the purge delete, so the count and the deletion
            // agree as long as the data does not change between the two calls.
            string requete = "SELECT COUNT(1) FROM GCGestCom.Distillerie WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(retValue, typeof(DistillerieDAL)))
            {


                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // A null scalar result falls back to 0, so Value is never left empty.
                    retValue.Value = command.ExecuteScalar().CommandResultAsInt ?? 0;
                }

                if (retValue.IsSuccess)
                    session.Complete();
            }

            return retValue;
        }

        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
    }
}
