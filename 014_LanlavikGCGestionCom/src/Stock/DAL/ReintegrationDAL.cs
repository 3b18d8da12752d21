/*
 * Reads and writes stock reintegrations, each a header row in GcGestCom.Reintegration with child
 * rows in GcGestCom.ReintegrationDetail, and purges old ones per company. Every query is scoped by
 * the domain from GCService.RenvoyerDomaine, not by a value carried on the object. Most public
 * methods create a BusinessResult, open a GCDataAccessSession bound to it, merge results from
 * private helpers that open their own sessions, and call Complete only while the result is still
 * successful. Updates replace details wholesale: all existing rows are deleted, then the current
 * list is inserted. For purges, details and comments must be removed before headers, because their
 * deletes find rows by joining to the header table.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.DAL.SQL;
using Lanlavik.GC.GestionCom.Produits;
using System;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe de pêrsistance des <see cref="Reintegration"/>
    /// </summary>
    public static class ReintegrationDAL
    {
        #region Table Reintegration

        /// <summary>
        /// Ajout d'une Reintegration
        /// </summary>
        /// <param name="reintegration"><see cref="Reintegration"/> à ajouter</param>
        /// <returns></returns>
        public static BusinessResult Ajouter(Reintegration reintegration)
        {
            BusinessResult resultat = new BusinessResult();
            // The session is bound to resultat, and command outcomes are read only through
            // resultat.IsSuccess, so each later step is gated on that flag.
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                // DtSysteme is not a parameter: the database stamps it with CURRENT_TIMESTAMP, so
                // any DtSysteme value on the object is ignored on insert.
                string reqInsert =
                    "INSERT INTO GcGestCom.Reintegration" +
                    "(DomaineId, Id, NrPiece, SocieteId, DepotId, EmplacementId, MvtComptaMatId, MvtStockId, Dt, DtSysteme, PreleveSurStockAcquitte, AvecCompensation, MoisPaiementTaxe," +
                    " Observations, DetentionDroitId) " +
                    " VALUES" +
                    "(@DomaineId, @Id " +
                    ", @NrPiece, @SocieteId, @DepotId, @EmplacementId, @MvtComptaMatId, @MvtStockId, @Dt, CURRENT_TIMESTAMP, @PreleveSurStockAcquitte, @AvecCompensation, @MoisPaiementTaxe," +
                    " @Observations, @DetentionDroitId) ";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqInsert))
                {
                    // The same helper fills both this INSERT and the UPDATE in Modifier, so both
                    // statements must use exactly its parameter names.
                    RenseignerParamCreerModifierTableReintegration(commande, reintegration);

                    commande.ExecuteNonQuery();
                }
                // If the header insert failed, returning here leaves the using block without
                // calling Complete and skips the details entirely.
                if (!resultat.IsSuccess) return resultat;

                // Details are inserted only after the header row, each carrying the header Id as
                // ReintegrationId. The helper runs in its own session, and its outcome is merged
                // into resultat.
                resultat.Merge(AjouterReintegrationDetail(reintegration));

                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }
        private static void RenseignerParamCreerModifierTableReintegration(DataAccessCommand commande, Reintegration reintegration)
        {
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam("@Id", reintegration.Id);
            commande.SetParam("@NrPiece", reintegration.NrPiece);
            commande.SetParam("@SocieteId", reintegration.SocieteId);
            commande.SetParam("@DepotId", reintegration.DepotId);
            commande.SetParam("@EmplacementId", reintegration.EmplacementId);
            commande.SetParam("@MvtComptaMatId", reintegration.MvtComptaMatId);
            commande.SetParam("@MvtStockId", reintegration.MvtStockId);
            commande.SetParam("@Dt", reintegration.Dt);
            commande.SetParam("@PreleveSurStockAcquitte", reintegration.PreleveEnAcquitte);
            commande.SetParam("@AvecCompensation", reintegration.AvecCompensation);
            commande.SetParam("@MoisPaiementTaxe", reintegration.MoisPaiementTaxe);
            commande.SetParam("@Observations", reintegration.Observations);
            commande.SetParam("@DetentionDroitId", reintegration.DetentionDroitId);
        }

        /// <summary>
        /// Reports whether a header row with this Id exists in the current domain; only the header
        /// table is checked, not its details. No session is opened here: resultat and the query are
        /// handed to AdministrationBDD, and Value takes the boolean it returns.
        /// </summary>
        public static BusinessResult<bool> ExisterReintegration(Guid reintegrationId)
        {
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            string requête = "SELECT Id FROM GCGestCom.Reintegration WHERE DomaineId = @DomaineId AND Id = @Id";
            resultat.Value = AdministrationBDD.ExisterElementDansTable(reintegrationId, ParametresSQLStock.Reintegration.Id, requête, resultat);
            return resultat;
        }

        /// <summary>
        /// Modification d'une Reintegration
        /// </summary>
        /// <param name="reintegration"><see cref="Reintegration"/> à modifier</param>
        /// <returns></returns>
        public static BusinessResult Modifier(Reintegration reintegration)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                // The SET list covers the insert's columns except DomaineId and Id, which only
                // filter. The affected row count is not checked, so an unknown Id still goes on to
                // the detail rewrite.
                string reqUpdate =
                    "UPDATE GCGestCom.Reintegration SET " +
                    "NrPiece = @NrPiece, SocieteId = @SocieteId, DepotId = @DepotId, EmplacementId = @EmplacementId, DtSysteme = CURRENT_TIMESTAMP, Dt = @Dt, MvtStockId = @MvtStockId, MvtComptaMatId = @MvtComptaMatId,  PreleveSurStockAcquitte = @PreleveSurStockAcquitte, AvecCompensation = @AvecCompensation, MoisPaiementTaxe= @MoisPaiementTaxe, " +
                    " Observations = @Observations, DetentionDroitId = @DetentionDroitId WHERE DomaineId = @DomaineId AND Id = @Id";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqUpdate))
                {
                    RenseignerParamCreerModifierTableReintegration(commande, reintegration);

                    commande.ExecuteNonQuery();
                }

                // Details are replaced rather than compared: every existing row for this Id is
                // deleted, then the current Details list is inserted. The delete must come first;
                // otherwise old rows would stay beside the new ones, and reused detail Ids would
                // be inserted a second time.
                if (resultat.IsSuccess) resultat.Merge(SupprimerReintegrationDetail(reintegration.Id));
                // Example: a reintegration stored with details A, B and C that now holds B and D
                // ends with exactly B and D, with B re-inserted using its current values.
                if (resultat.IsSuccess) resultat.Merge(AjouterReintegrationDetail(reintegration));

                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }

        /// <summary>
        /// Deletes every detail row of one reintegration in the current domain; when no rows match,
        /// nothing is deleted and the method just returns. Modifier calls it before re-inserting,
        /// and SupprimerReintegrationParId calls it before removing the header.
        /// </summary>
        private static BusinessResult SupprimerReintegrationDetail(Guid reintegrationId)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                // Only DomaineId and ReintegrationId filter the delete, so all details of the
                // reintegration go in one statement.
                string reqDeleteDetail = "DELETE FROM GcGestCom.ReintegrationDetail " +
                                          " WHERE DomaineId=@DomaineId AND ReintegrationId=@ReintegrationId ";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqDeleteDetail))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@ReintegrationId", reintegrationId);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }

            return resultat;
        }
        /// <summary>
        /// Inserts one row per entry of reintegration.Details, reusing a single command. An empty
        /// list runs no statement.
        /// </summary>
        private static BusinessResult AjouterReintegrationDetail(Reintegration reintegration)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                string reqInsertDetail =
                "INSERT INTO GcGestCom.ReintegrationDetail" +
                " (DomaineId, Id, ReintegrationId, DepotId, EmplacementId, ProduitId, MillesimeId, CuveeId, CondiProduitId, LotId, Quantite, PrixUnitaireEntree, EtatFiscalLogeId, CapsuleId, UniteStockId, Degre, EstCRDTiers) " +
                " VALUES " +
                "(@DomaineId, @Id, @ReintegrationId, @DepotId, @EmplacementId, @ProduitId, @MillesimeId, @CuveeId, @CondiProduitId, @LotId, @Quantite, @PrixUnitaireEntree, @EtatFiscalLogeId, @CapsuleId, @UniteStockId, @Degre, @EstCRDTiers) ";

                using (DataAccessCommand commande = session.CreateSqlCommand(reqInsertDetail))
                {
                    foreach (ReintegrationDetail detail in reintegration.Details)
                    {
                        // Parameters are cleared on every pass, so each row's statement starts
                        // empty and is bound afresh with all seventeen values.
                        commande.Parameters.Clear();

                        // Because of the Clear above, the domain has to be bound again inside the
                        // loop, not once before it.
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.SetParam("@Id", detail.Id);
                        // The parent link is taken from the header object, not from the detail, so
                        // every row points to the reintegration being saved.
                        commande.SetParam("@ReintegrationId", reintegration.Id);
                        commande.SetParam("@DepotId", detail.DepotId);
                        commande.SetParam("@EmplacementId", detail.EmplacementId);
                        // Product identity, vintage, cuvee, lot, fiscal state, stock unit and
                        // degree are flattened from detail.Produit into columns, so Produit must
                        // be set on every detail. CondiId maps to CondiProduitId and EtatFiscalId
                        // to EtatFiscalLogeId, the same pairing the loader reads back.
                        commande.SetParam("@ProduitId", detail.Produit.Id);
                        commande.SetParam("@MillesimeId", detail.Produit.MillesimeId);
                        commande.SetParam("@CuveeId", detail.Produit.CuveeId);
                        commande.SetParam("@CondiProduitId", detail.Produit.CondiId);
                        commande.SetParam("@LotId", detail.Produit.LotId);
                        commande.SetParam("@Quantite", detail.Quantite);
                        commande.SetParam("@PrixUnitaireEntree", detail.PrixUnitaireEntree);
                        commande.SetParam("@EtatFiscalLogeId", detail.Produit.EtatFiscalId);
                        commande.SetParam("@CapsuleId", detail.CapsuleId);
                        commande.SetParam("@UniteStockId", detail.Produit.UniteStockId);
                        commande.SetParam("@Degre", detail.Produit.Degre);
                        commande.SetParam("@EstCRDTiers", detail.EstCRDTiers);

                        commande.ExecuteNonQuery();
                    }
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }

        /// <summary>
        /// Chargement de la Reintegration et ses détails à partir de son id
        /// </summary>
        /// <param name="reintegrationId">Id de l'élément à charger</param>
        /// <returns></returns>
        public static BusinessResult<Reintegration> ChargerReintegrationParId(Guid reintegrationId)
        {
            BusinessResult<Reintegration> resultat = new BusinessResult<Reintegration>();
            // Value is created up front, so an unknown Id yields a Reintegration with default
            // header fields rather than null. Callers cannot tell absence from Value alone.
            resultat.Value = new Reintegration();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                string reqChargerReintegration =
                    "SELECT DomaineId, Id, NrPiece, SocieteId, DepotId, EmplacementId, MvtComptaMatId, MvtStockId, Dt, DtSysteme, PreleveSurStockAcquitte, AvecCompensation, MoisPaiementTaxe," +
                    " Observations, DetentionDroitId FROM GcGestCom.Reintegration WHERE DomaineId=@DomaineId AND Id=@Id";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqChargerReintegration))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@Id", reintegrationId);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Only the first returned row is used. If none comes back, the header
                        // fields keep their defaults.
                        if (reader.Read())
                        {
                            AlimenterReintegrationDepuisDataAccessReaderResult(reader, resultat.Value);
                        }
                    }
                }

                // Details are queried with the Id passed in, not the Id read from the header. This
                // runs in the same session after the header reader has been closed by its using
                // block.
                string reqChargerDetail =
                    "SELECT Id, DepotId, EmplacementId, ProduitId, MillesimeId, CuveeId, CondiProduitId, LotId, Quantite, PrixUnitaireEntree, EtatFiscalLogeId, CapsuleId, UniteStockId, Degre, EstCRDTiers " +
                    " FROM GcGestCom.ReintegrationDetail " +
                    " WHERE DomaineId=@DomaineId AND ReintegrationId=@ReintegrationId ";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqChargerDetail))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@ReintegrationId", reintegrationId);

                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row becomes a new ReintegrationDetail, appended in the order
                            // the database returns them. The query has no ORDER BY, so that order
                            // is not fixed.
                            resultat.Value.Details.Add(CreerReintegrationDepuisDataAccessReaderResult(reader));
                        }
                    }
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }

        /// <summary>
        /// Copies the header columns selected by the header query into the given Reintegration.
        /// </summary>
        private static void AlimenterReintegrationDepuisDataAccessReaderResult(DataAccessReaderResult reader, Reintegration reintegration)
        {
            // Column names must match the header SELECT list exactly. EmplacementId and
            // MoisPaiementTaxe are the only header columns read through GetNullableValue.
            // DtSysteme here is the server timestamp written on insert or update.
            reintegration.Id = reader.GetGuidValue("Id");
            reintegration.NrPiece = reader.GetValue<int>("NrPiece");
            reintegration.SocieteId = reader.GetGuidValue("SocieteId");
            reintegration.DepotId = reader.GetGuidValue("DepotId");
            reintegration.EmplacementId = reader.GetNullableValue<Guid>("EmplacementId");
            reintegration.MvtComptaMatId = reader.GetGuidValue("MvtComptaMatId");
            reintegration.MvtStockId = reader.GetGuidValue("MvtStockId");
            reintegration.Dt = reader.GetValue<DateTime>("Dt");
            reintegration.DtSysteme = reader.GetValue<DateTime>("DtSysteme");
            reintegration.PreleveEnAcquitte = reader.GetValue<bool>("PreleveSurStockAcquitte");
            reintegration.AvecCompensation = reader.GetValue<bool>("AvecCompensation");
            reintegration.MoisPaiementTaxe = reader.GetNullableValue<DateTime>("MoisPaiementTaxe");
            reintegration.Observations = reader.GetStringValue("Observations");
            reintegration.DetentionDroitId = reader.GetStringValue("DetentionDroitId");
        }

        /// <summary>
        /// Builds one detail from the current reader row, mirroring the columns written by
        /// AjouterReintegrationDetail.
        /// </summary>
        private static ReintegrationDetail CreerReintegrationDepuisDataAccessReaderResult(DataAccessReaderResult reader)
        {
            ReintegrationDetail detail = new ReintegrationDetail();
            // Produit is created before any read because most columns are stored on it rather than
            // on the detail.
            detail.Produit = new StockProduit();

            detail.Id = reader.GetGuidValue("Id");
            detail.DepotId = reader.GetGuidValue("DepotId");
            detail.EmplacementId = reader.GetNullableValue<Guid>("EmplacementId");
            detail.Produit.Id = reader.GetGuidValue("ProduitId");
            detail.Produit.MillesimeId = reader.GetNullableValue<Guid>("MillesimeId");
            detail.Produit.CuveeId = reader.GetNullableValue<Guid>("CuveeId");
            // CondiProduitId is read as a non-nullable Guid, while MillesimeId, CuveeId, LotId,
            // CapsuleId, EmplacementId and Degre may come back null.
            detail.Produit.CondiId = reader.GetValue<Guid>("CondiProduitId");
            detail.Produit.LotId = reader.GetNullableValue<Guid>("LotId");
            detail.Produit.UniteStockId = reader.GetStringValue("UniteStockId");
            detail.Quantite = reader.GetValue<double>("Quantite");
            detail.PrixUnitaireEntree = reader.GetValue<double>("PrixUnitaireEntree");
            detail.Produit.EtatFiscalId = reader.GetStringValue("EtatFiscalLogeId");
            detail.CapsuleId = reader.GetNullableValue<Guid>("CapsuleId");
            detail.Produit.Degre = reader.GetNullableValue<double>("Degre");
            detail.EstCRDTiers = reader.GetValue<bool>("EstCRDTiers");

            return detail;
        }

        /// <summary>
        /// Supprime la Reintegration et ses détails à partir de son id
        /// </summary>
        /// <param name="reintegrationId">Id de l'élément à supprimer</param>
        /// <returns></returns>
        public static BusinessResult SupprimerReintegrationParId(Guid reintegrationId)
        {
            // Children are deleted first, then the header, so no detail row is left referring to a
            // removed reintegration.
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                resultat.Merge(SupprimerReintegrationDetail(reintegrationId));
                // If the detail delete failed, this early return exits without Complete and the
                // header delete is never attempted.
                if (!resultat.IsSuccess) return resultat;

                string reqSuppressionReintegration = "DELETE FROM GcGestCom.Reintegration WHERE DomaineId=@DomaineId AND Id=@Id";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqSuppressionReintegration))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@Id", reintegrationId);
                    // Deleting an Id that does not exist affects no rows; nothing here checks the
                    // count.
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }
        #endregion

        #region Purge
        /// <summary>
        /// Suppression des détails de réintégration pour la société, sur toutes les réintégrations dont la date est inférieur ou égale à la date limite de suppression
        /// </summary>
        /// <param name="dtSuppression">Date limite des réintégrations à supprimer</param>
        /// <param name="societeId">Id de la société à supprimer</param>
        /// <returns>Résultat de la purge</returns>
        public static BusinessResult PurgerHistoriqueReintegrationDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                // Detail rows are selected through the join to their header: rows of company
                // societeId whose header Dt is on or before dtSuppression, with the bound
                // included. This must run before PurgerHistoriqueReintegration, because once the
                // headers are gone the join matches nothing and those details would stay.
                string reqDelete = "DELETE rd "
                                 + "FROM GCGestCom.ReintegrationDetail rd "
                                 + "INNER JOIN GCGestCom.Reintegration r ON r.DomaineId = rd.DomaineId AND r.Id = rd.ReintegrationId "
                                 + "WHERE rd.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqDelete))
                {
                    // The helper binds the upper-case names @DOMAINEID, @SOCIETEID and @DTSUP that
                    // this query uses.
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }
        /// <summary>
        /// Suppression des commentaires de réintégration pour la société, sur toutes les réintégrations dont la date est inférieur ou égale à la date limite de suppression
        /// </summary>
        /// <param name="dtSuppression">Date limite des réintégrations à supprimer</param>
        /// <param name="societeId">Id de la société à supprimer</param>
        /// <returns>Résultat de la purge</returns>
        public static BusinessResult PurgerHistoriqueReintegrationCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                // This uses the same selection as the detail purge but applies it to comment rows.
                // It also has to run while the headers still exist.
                string reqDelete = "DELETE rc "
                                 + "FROM GCGestCom.ReintegrationCommentaire rc "
                                 + "INNER JOIN GCGestCom.Reintegration r ON r.DomaineId = rc.DomaineId AND r.Id = rc.ReintegrationId "
                                 + "WHERE rc.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqDelete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }
        /// <summary>
        /// Suppression des réintégrations pour la société, sur toutes les réintégrations dont la date est inférieur ou égale à la date limite de suppression
        /// </summary>
        /// <param name="dtSuppression">Date limite des réintégrations à supprimer</param>
        /// <param name="societeId">Id de la société à supprimer</param>
        /// <returns>Résultat de la purge</returns>
        public static BusinessResult<int> PurgerHistoriqueReintegration(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                // Removes the headers themselves with the same filter. A header whose Dt equals
                // dtSuppression exactly is deleted because the test is <=, while one dated a
                // moment later is kept.
                string reqDelete = "DELETE FROM GCGestCom.Reintegration WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand commande = session.CreateSqlCommand(reqDelete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // Value takes the CommandResult that ExecuteNonQuery returns for the delete.
                    resultat.Value = commande.ExecuteNonQuery().CommandResult;
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }
        /// <summary>
        /// Récupère le nombre d'enregistrement de la table Reintegration qui serait supprimés si le processus de purge se lançait maintenant
        /// </summary>
        /// <param name="dtSuppression"> Date limite des réintégrations à supprimer</param>
        /// <param name="societeId">Id de la société à supprimer</param>
        /// <returns></returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            // This repeats the WHERE clause of PurgerHistoriqueReintegration, so the count
            // previews how many headers that purge would remove, and the two strings must be kept
            // in step. Detail and comment rows are not counted.
            string requêteSQL = "SELECT COUNT(1) FROM GCGestCom.Reintegration WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(ReintegrationDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requêteSQL))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);

                    // When CommandResultAsInt is null, the count falls back to 0.
                    resultat.Value = commande.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                if (resultat.IsSuccess) session.Complete();
            }
            return resultat;
        }

        /// <summary>
        /// Binds the three upper-case names shared by every purge and count query.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // The domain comes from GCService, not from the caller, so a purge or count only
            // reaches rows of the current domain.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
    }
}
