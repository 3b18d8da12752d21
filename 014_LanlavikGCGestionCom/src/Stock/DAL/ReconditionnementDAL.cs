/*
 * Reads, writes and deletes repackaging headers in GCGestCom.Reconditionnement, together with
 * their optional comment row in ReconditionnementCommentaire and their supply rows in
 * ReconditionnementFourniture, always filtered on the domain returned by
 * GCService.RenvoyerDomaine. Each public method opens its own GCDataAccessSession bound to its
 * BusinessResult and calls Complete only if that result is still successful. The private helpers
 * reuse the caller's session, so a header, its comment and its supplies are handled in one
 * session. Saving upserts the header, upserts a non-empty comment, then deletes and reinserts
 * every supply. Deleting removes supplies, then the comment, then the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe permettant d'accéder aux informations liées à un reconditionnement en base de données
    /// </summary>
    public static class ReconditionnementDAL
    {
        /// <summary>
        /// Permet de charger un reconditionnement
        /// </summary>
        /// <param name="reconditionnementId">L'identifiant du recondtionnement à charger</param>
        /// <returns>Le reconditionnement chargé</returns>
        public static BusinessResult<Reconditionnement> ChargerParId(Guid reconditionnementId)
        {
            // Value is set only when a row is read. An unknown id therefore gives a successful
            // result whose Value stays null.
            BusinessResult<Reconditionnement> result = new BusinessResult<Reconditionnement>();
            StringBuilder requeteChargement = new StringBuilder();
            requeteChargement.Append("SELECT");
            // This column list must stay in step with the reader calls below and with the MERGE in
            // Sauver. Some columns map to differently named properties: QuantiteOrigine to
            // QuantiteTheoriqueOrigine, PrixUnitaireDestination to PrixUnitaire, and
            // RemettreConditionnementEnStock to EstCondiRemisEnStock.
            requeteChargement.Append(" Re.NrPiece, Re.Dt, Re.SocieteId, Re.DepotId, Re.EmplacementId, Re.UniteStockId, Re.EtatFiscalLogeId, Re.DetentionDroitId, Re.ProduitOrigineId, Re.MillesimeOrigineId, Re.CuveeOrigineId, Re.ConditionnementOrigineId, Re.LotOrigineId, Re.QuantiteOrigine, Re.QuantiteReelleOrigine, Re.QuantitePerdueOrigine, Re.ProduitDestinationId, Re.MillesimeDestinationId, Re.CuveeDestinationId, Re.ConditionnementDestinationId, Re.LotDestinationId, Re.QuantiteDestination, Re.PrixUnitaireDestination, Re.RemettreConditionnementEnStock, Re.QuantiteRemiseEnStock, Re.LotConditionnementEnStockId, Re.MvtStockId, Re.MvtComptaMatId, Re.DtSysteme, Re.NomenclatureId, Re.ClientId");
            requeteChargement.Append(" ,RC.Commentaire");
            requeteChargement.Append(" FROM GCGestCom.Reconditionnement as Re");
            // The LEFT JOIN keeps a repackaging that has no comment row. In that case the
            // Commentaire column comes back null.
            requeteChargement.Append(" LEFT JOIN GCGestCom.ReconditionnementCommentaire as RC on RC.DomaineId = Re.DomaineId and RC.ReconditionnementId = Re.Id");
            // Rows are matched on both domain and id. A repackaging stored under another domain is
            // not found even with the right Guid.
            requeteChargement.Append(" where Re.DomaineId = @DomaineId and Id = @Id");

            // The session is created with result. Failures are then read from result.IsSuccess
            // without anything being merged from the commands, so errors raised inside the session
            // are expected to land in result.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requeteChargement.ToString()))
                {
                    // The domain is resolved on each call rather than passed in by the caller, as
                    // in every query of this class.
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("@Id", reconditionnementId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read, since domain plus id is expected to identify
                        // a single header.
                        if (reader.Read())
                        {
                            // Id is copied from the argument, not read from a column.
                            // UniteStockId, EtatFiscalLogeId and DetentionDroitId are stored once
                            // on the header and loaded onto the origin product only. The
                            // destination product receives only its product, vintage, cuvée,
                            // packaging and lot ids.
                            result.Value = new Reconditionnement
                            {
                                Id = reconditionnementId,
                                NrPiece = reader.GetValue<int>("NrPiece"),
                                Dt = reader.GetValue<DateTime>("Dt"),
                                SocieteId = reader.GetGuidValue("SocieteId"),
                                DepotId = reader.GetGuidValue("DepotId"),
                                EmplacementId = reader.GetNullableValue<Guid>("EmplacementId"),

                                QuantiteTheoriqueOrigine = reader.GetValue<int>("QuantiteOrigine"),
                                QuantiteReelleOrigine = reader.GetValue<int>("QuantiteReelleOrigine"),
                                QuantitePerdueOrigine = reader.GetValue<int>("QuantitePerdueOrigine"),

                                QuantiteDestination = reader.GetValue<int>("QuantiteDestination"),
                                PrixUnitaire = reader.GetValue<double>("PrixUnitaireDestination"),
                                EstCondiRemisEnStock = reader.GetValue<bool>("RemettreConditionnementEnStock"),
                                QuantiteRemiseEnStock = reader.GetValue<int>("QuantiteRemiseEnStock"),
                                LotCondiEnStockId = reader.GetNullableValue<Guid>("LotConditionnementEnStockId"),

                                MvtStockId = reader.GetGuidValue("MvtStockId"),
                                MvtComptaMatId = reader.GetGuidValue("MvtComptaMatId"),
                                DtSysteme = reader.GetValue<DateTime>("DtSysteme"),
                                NomenclatureId = reader.GetNullableValue<Guid>("NomenclatureId"),
                                ClientId = reader.GetNullableValue<Guid>("ClientId"),
                                Commentaire = reader.GetStringValue("Commentaire"),

                                ProduitOrigine = new StockProduit
                                {
                                    Id = reader.GetGuidValue("ProduitOrigineId"),
                                    UniteStockId = reader.GetStringValue("UniteStockId"),
                                    EtatFiscalId = reader.GetStringValue("EtatFiscalLogeId"),
                                    DetentionDroitId = reader.GetStringValue("DetentionDroitId"),

                                    MillesimeId = reader.GetNullableValue<Guid>("MillesimeOrigineId"),
                                    CuveeId = reader.GetNullableValue<Guid>("CuveeOrigineId"),
                                    CondiId = reader.GetGuidValue("ConditionnementOrigineId"),
                                    LotId = reader.GetNullableValue<Guid>("LotOrigineId")
                                },
                                ProduitDestination = new StockProduit
                                {
                                    Id = reader.GetGuidValue("ProduitDestinationId"),
                                    MillesimeId = reader.GetNullableValue<Guid>("MillesimeDestinationId"),
                                    CuveeId = reader.GetNullableValue<Guid>("CuveeDestinationId"),
                                    CondiId = reader.GetGuidValue("ConditionnementDestinationId"),
                                    LotId = reader.GetNullableValue<Guid>("LotDestinationId")
                                }
                            };
                        }
                    }
                }

                // Supplies are loaded only when a header was found. By this point the reader and
                // command above have been disposed, and the supply query reuses the same session.
                if (result.IsSuccess && result.Value != null)
                {
                    BusinessResult<List<ReconditionnementFourniture>> chargementListeFournitureResult = ChargerFournitureParReconditionnementId(result.Value.Id, session);
                    // Merge carries any failure of the supply load into result. The list is filled
                    // only when that load succeeded, so a failed load leaves the list unchanged
                    // and result failed.
                    result.Merge(chargementListeFournitureResult);
                    if (chargementListeFournitureResult.IsSuccess)
                    {
                        // AddRange appends to the list already held by the new Reconditionnement.
                        // The helper's Value is never null because it starts as an empty list.
                        result.Value.ListeReconditionnementFourniture.AddRange(chargementListeFournitureResult.Value);
                    }
                }

                // Complete is also reached when no row was found, because that case leaves result
                // successful.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de sauvegardé un reconditionnement
        /// </summary>
        /// <param name="unReconditionnement"></param>
        public static BusinessResult Sauver(Reconditionnement unReconditionnement)
        {
            // A null argument is rejected before any session opens. ProduitOrigine and
            // ProduitDestination are dereferenced when the parameters are set, so both must be
            // non-null as well.
            Requires.NotNull(unReconditionnement, "unReconditionnement");
            BusinessResult result = new BusinessResult();

            // One session covers the header, the comment and the supplies. Every early return
            // below leaves it without calling Complete.
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                StringBuilder requeteReconditionnement = new StringBuilder();

                // MERGE on DomaineId and Id makes this an upsert. A stored header with the same id
                // in this domain has every column overwritten; otherwise a new row is inserted.
                // The same call therefore both creates and updates.
                requeteReconditionnement.Append("MERGE GCGestCom.Reconditionnement AS Target");
                requeteReconditionnement.Append(" USING (VALUES");
                // Values are matched to the Source column names by position. Adding a column means
                // adding it at the same place in this row and in the Source list, then in the
                // UPDATE SET, the INSERT column list and its VALUES, and finally binding it below.
                requeteReconditionnement.Append(" (@DomaineId, @Id, @NrPiece, @Dt, @SocieteId, @DepotId, @EmplacementId, @UniteStockId, @EtatFiscalLogeId, @DetentionDroitId, @ProduitOrigineId, @MillesimeOrigineId, @CuveeOrigineId, @ConditionnementOrigineId, @LotOrigineId, @QuantiteOrigine, @QuantiteReelleOrigine, @QuantitePerdueOrigine, @ProduitDestinationId, @MillesimeDestinationId, @CuveeDestinationId, @ConditionnementDestinationId, @LotDestinationId, @QuantiteDestination, @PrixUnitaireDestination, @RemettreConditionnementEnStock, @QuantiteRemiseEnStock, @LotConditionnementEnStockId, @MvtStockId, @MvtComptaMatId, @DtSysteme, @NomenclatureId, @ClientId)");
                requeteReconditionnement.Append(" ) AS Source");
                requeteReconditionnement.Append(" (DomaineId, Id, NrPiece, Dt, SocieteId, DepotId, EmplacementId, UniteStockId, EtatFiscalLogeId, DetentionDroitId, ProduitOrigineId, MillesimeOrigineId, CuveeOrigineId, ConditionnementOrigineId, LotOrigineId, QuantiteOrigine, QuantiteReelleOrigine, QuantitePerdueOrigine, ProduitDestinationId, MillesimeDestinationId, CuveeDestinationId, ConditionnementDestinationId, LotDestinationId, QuantiteDestination, PrixUnitaireDestination, RemettreConditionnementEnStock, QuantiteRemiseEnStock, LotConditionnementEnStockId, MvtStockId, MvtComptaMatId, DtSysteme, NomenclatureId, ClientId)");
                requeteReconditionnement.Append(" ON Target.DomaineId = Source.DomaineId AND Target.Id = Source.Id");
                // DomaineId and Id are left out of the SET list because they are the match key and
                // never change on update.
                requeteReconditionnement.Append(" WHEN MATCHED THEN UPDATE SET");
                requeteReconditionnement.Append(" Target.NrPiece = Source.NrPiece");
                requeteReconditionnement.Append(", Target.Dt = Source.Dt");
                requeteReconditionnement.Append(", Target.SocieteId = Source.SocieteId");
                requeteReconditionnement.Append(", Target.DepotId = Source.DepotId");
                requeteReconditionnement.Append(", Target.EmplacementId = Source.EmplacementId");
                requeteReconditionnement.Append(", Target.UniteStockId = Source.UniteStockId");
                requeteReconditionnement.Append(", Target.EtatFiscalLogeId = Source.EtatFiscalLogeId");
                requeteReconditionnement.Append(", Target.DetentionDroitId = Source.DetentionDroitId");
                requeteReconditionnement.Append(", Target.ProduitOrigineId = Source.ProduitOrigineId");
                requeteReconditionnement.Append(", Target.MillesimeOrigineId = Source.MillesimeOrigineId");
                requeteReconditionnement.Append(", Target.CuveeOrigineId = Source.CuveeOrigineId");
                requeteReconditionnement.Append(", Target.ConditionnementOrigineId = Source.ConditionnementOrigineId");
                requeteReconditionnement.Append(", Target.LotOrigineId = Source.LotOrigineId");
                requeteReconditionnement.Append(", Target.QuantiteOrigine = Source.QuantiteOrigine");
                requeteReconditionnement.Append(", Target.QuantiteReelleOrigine = Source.QuantiteReelleOrigine");
                requeteReconditionnement.Append(", Target.QuantitePerdueOrigine = Source.QuantitePerdueOrigine");
                requeteReconditionnement.Append(", Target.ProduitDestinationId = Source.ProduitDestinationId");
                requeteReconditionnement.Append(", Target.MillesimeDestinationId = Source.MillesimeDestinationId");
                requeteReconditionnement.Append(", Target.CuveeDestinationId = Source.CuveeDestinationId");
                requeteReconditionnement.Append(", Target.ConditionnementDestinationId = Source.ConditionnementDestinationId");
                requeteReconditionnement.Append(", Target.LotDestinationId = Source.LotDestinationId");
                requeteReconditionnement.Append(", Target.QuantiteDestination = Source.QuantiteDestination");
                requeteReconditionnement.Append(", Target.PrixUnitaireDestination = Source.PrixUnitaireDestination");
                requeteReconditionnement.Append(", Target.RemettreConditionnementEnStock = Source.RemettreConditionnementEnStock");
                requeteReconditionnement.Append(", Target.QuantiteRemiseEnStock = Source.QuantiteRemiseEnStock");
                requeteReconditionnement.Append(", Target.LotConditionnementEnStockId = Source.LotConditionnementEnStockId");
                requeteReconditionnement.Append(", Target.MvtStockId = Source.MvtStockId");
                requeteReconditionnement.Append(", Target.MvtComptaMatId = Source.MvtComptaMatId");
                requeteReconditionnement.Append(", Target.DtSysteme = Source.DtSysteme");
                requeteReconditionnement.Append(", Target.NomenclatureId = Source.NomenclatureId");
                requeteReconditionnement.Append(", Target.ClientId = Source.ClientId");
                requeteReconditionnement.Append(" WHEN NOT MATCHED BY Target");
                requeteReconditionnement.Append(" THEN INSERT");
                requeteReconditionnement.Append(" (DomaineId, Id, NrPiece, Dt, SocieteId, DepotId, EmplacementId, UniteStockId, EtatFiscalLogeId, DetentionDroitId, ProduitOrigineId, MillesimeOrigineId, CuveeOrigineId, ConditionnementOrigineId, LotOrigineId, QuantiteOrigine, QuantiteReelleOrigine, QuantitePerdueOrigine, ProduitDestinationId, MillesimeDestinationId, CuveeDestinationId, ConditionnementDestinationId, LotDestinationId, QuantiteDestination, PrixUnitaireDestination, RemettreConditionnementEnStock, QuantiteRemiseEnStock, LotConditionnementEnStockId, MvtStockId, MvtComptaMatId, DtSysteme, NomenclatureId, ClientId)");
                requeteReconditionnement.Append(" VALUES");
                requeteReconditionnement.Append(" (Source.DomaineId, Source.Id, Source.NrPiece, Source.Dt, Source.SocieteId, Source.DepotId, Source.EmplacementId, Source.UniteStockId, Source.EtatFiscalLogeId, Source.DetentionDroitId, Source.ProduitOrigineId, Source.MillesimeOrigineId, Source.CuveeOrigineId, Source.ConditionnementOrigineId, Source.LotOrigineId, Source.QuantiteOrigine, Source.QuantiteReelleOrigine, Source.QuantitePerdueOrigine, Source.ProduitDestinationId, Source.MillesimeDestinationId, Source.CuveeDestinationId, Source.ConditionnementDestinationId, Source.LotDestinationId, Source.QuantiteDestination, Source.PrixUnitaireDestination, Source.RemettreConditionnementEnStock, Source.QuantiteRemiseEnStock, Source.LotConditionnementEnStockId, Source.MvtStockId, Source.MvtComptaMatId, Source.DtSysteme, Source.NomenclatureId, Source.ClientId)");
                // SQL Server requires a MERGE statement to end with a semicolon.
                requeteReconditionnement.Append(";");
                using (DataAccessCommand command = session.CreateSqlCommand(requeteReconditionnement.ToString()))
                {
                    // Parameter names are given here without the @ prefix, while the other
                    // commands in this class use it.
                    command.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("Id", unReconditionnement.Id);
                    command.SetParam("NrPiece", unReconditionnement.NrPiece);
                    command.SetParam("Dt", unReconditionnement.Dt);
                    command.SetParam("SocieteId", unReconditionnement.SocieteId);
                    command.SetParam("DepotId", unReconditionnement.DepotId);
                    command.SetParam("EmplacementId", unReconditionnement.EmplacementId);
                    // The header's stock unit, fiscal state and detention right are taken from the
                    // origin product. Whatever the destination product holds for these three is
                    // not saved.
                    command.SetParam("UniteStockId", unReconditionnement.ProduitOrigine.UniteStockId);
                    command.SetParam("EtatFiscalLogeId", unReconditionnement.ProduitOrigine.EtatFiscalId);
                    command.SetParam("DetentionDroitId", unReconditionnement.ProduitOrigine.DetentionDroitId);
                    command.SetParam("ProduitOrigineId", unReconditionnement.ProduitOrigine.Id);
                    command.SetParam("MillesimeOrigineId", unReconditionnement.ProduitOrigine.MillesimeId);
                    command.SetParam("CuveeOrigineId", unReconditionnement.ProduitOrigine.CuveeId);
                    command.SetParam("ConditionnementOrigineId", unReconditionnement.ProduitOrigine.CondiId);
                    command.SetParam("LotOrigineId", unReconditionnement.ProduitOrigine.LotId);
                    // QuantiteTheoriqueOrigine is written to the QuantiteOrigine column, the
                    // reverse of the mapping in ChargerParId.
                    command.SetParam("QuantiteOrigine", unReconditionnement.QuantiteTheoriqueOrigine);
                    command.SetParam("QuantiteReelleOrigine", unReconditionnement.QuantiteReelleOrigine);
                    command.SetParam("QuantitePerdueOrigine", unReconditionnement.QuantitePerdueOrigine);
                    command.SetParam("ProduitDestinationId", unReconditionnement.ProduitDestination.Id);
                    command.SetParam("MillesimeDestinationId", unReconditionnement.ProduitDestination.MillesimeId);
                    command.SetParam("CuveeDestinationId", unReconditionnement.ProduitDestination.CuveeId);
                    command.SetParam("ConditionnementDestinationId", unReconditionnement.ProduitDestination.CondiId);
                    command.SetParam("LotDestinationId", unReconditionnement.ProduitDestination.LotId);
                    command.SetParam("QuantiteDestination", unReconditionnement.QuantiteDestination);
                    // PrixUnitaire goes to PrixUnitaireDestination and EstCondiRemisEnStock to
                    // RemettreConditionnementEnStock, mirroring the names read back on load.
                    command.SetParam("PrixUnitaireDestination", unReconditionnement.PrixUnitaire);
                    command.SetParam("RemettreConditionnementEnStock", unReconditionnement.EstCondiRemisEnStock);
                    command.SetParam("QuantiteRemiseEnStock", unReconditionnement.QuantiteRemiseEnStock);
                    command.SetParam("LotConditionnementEnStockId", unReconditionnement.LotCondiEnStockId);
                    command.SetParam("MvtStockId", unReconditionnement.MvtStockId);
                    command.SetParam("MvtComptaMatId", unReconditionnement.MvtComptaMatId);
                    command.SetParam("DtSysteme", unReconditionnement.DtSysteme);
                    command.SetParam("NomenclatureId", unReconditionnement.NomenclatureId);
                    command.SetParam("ClientId", unReconditionnement.ClientId);
                    command.ExecuteNonQuery();
                }

                // Stops before the comment and the supplies are touched when the header write
                // failed. Complete is never called in that case.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // The comment is written only when its text is non-empty. Saving with a null or
                // empty comment leaves any comment row already stored for this id as it was.
                if (!string.IsNullOrEmpty(unReconditionnement.Commentaire))
                {
                    // The builder is cleared and reused for the comment statement, after the
                    // header command has already been executed and disposed.
                    requeteReconditionnement.Clear();
                    // Keyed on domain and repackaging id, so this code keeps at most one comment
                    // row per repackaging and overwrites its text on each save.
                    requeteReconditionnement.Append("MERGE GCGestCom.ReconditionnementCommentaire AS Target");
                    requeteReconditionnement.Append(" USING (VALUES");
                    requeteReconditionnement.Append(" (@DomaineId, @ReconditionnementId, @Commentaire)");
                    requeteReconditionnement.Append(" ) AS Source");
                    requeteReconditionnement.Append(" (DomaineId, ReconditionnementId, Commentaire)");
                    requeteReconditionnement.Append(" ON Target.DomaineId = Source.DomaineId AND Target.ReconditionnementId = Source.ReconditionnementId");
                    requeteReconditionnement.Append(" WHEN MATCHED THEN UPDATE SET");
                    requeteReconditionnement.Append(" Target.Commentaire = Source.Commentaire");
                    requeteReconditionnement.Append(" WHEN NOT MATCHED BY Target");
                    requeteReconditionnement.Append(" THEN INSERT");
                    requeteReconditionnement.Append(" (DomaineId, ReconditionnementId, Commentaire)");
                    requeteReconditionnement.Append(" VALUES");
                    requeteReconditionnement.Append(" (Source.DomaineId, Source.ReconditionnementId, Source.Commentaire)");
                    requeteReconditionnement.Append(";");

                    using (DataAccessCommand command = session.CreateSqlCommand(requeteReconditionnement.ToString()))
                    {
                        // The comment row has no id of its own. It is linked to the header only
                        // through ReconditionnementId, the same key the LEFT JOIN in ChargerParId
                        // uses.
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.SetParam("@ReconditionnementId", unReconditionnement.Id);
                        command.SetParam("@Commentaire", unReconditionnement.Commentaire);
                        command.ExecuteNonQuery();
                    }
                }

                // This guard keeps the supplies from being rewritten after a failed comment write.
                if (result.IsSuccess)
                {
                    // SauverFourniture runs on the same session and replaces all stored supplies
                    // with the object's current list.
                    result.Merge(SauverFourniture(unReconditionnement, session));
                }

                // Complete is called only once header, comment and supplies have all succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de supprimer un reconditionnement
        /// </summary>
        /// <param name="reconditionnementId">L'identifiant du reconditionnement à supprimer</param>
        public static BusinessResult SupprimerParId(Guid reconditionnementId)
        {
            // A fresh result is created here; every helper outcome is merged into it before it is
            // checked.
            BusinessResult result = new BusinessResult();
            string requeteSql = "";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                // Supplies are removed first, then the comment, then the header. Rows that refer
                // to the header by ReconditionnementId are therefore gone before the header
                // itself.
                result.Merge(SupprimerFournitureParReconditionnementId(reconditionnementId, session));
                // When the supply deletion fails, nothing else is deleted and Complete is not
                // called.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // The comment row is deleted by its ReconditionnementId together with the domain.
                requeteSql = "Delete from GCGestCom.ReconditionnementCommentaire WHERE (DomaineId = @DomaineId AND ReconditionnementId = @reconditionnementId) ";
                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
                {
                    // The GCDataAccessSessionDelete scope receives the session, the command, the
                    // schema and table constants and the id. It stays open while the parameters
                    // are set and the command runs, and is disposed right after.
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ReconditionnementCommentaire, reconditionnementId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.SetParam("@reconditionnementId", reconditionnementId);
                        command.ExecuteNonQuery();

                        // Returning here exits through the using blocks, so the scope and the
                        // command are disposed and Complete is skipped.
                        if (!result.IsSuccess)
                        {
                            return result;
                        }
                    }
                }

                // The header is deleted last, matched on domain and id like every other query in
                // this class.
                requeteSql = "Delete from GCGestCom.Reconditionnement WHERE DomaineId = @DomaineId AND (Id = @Id)";
                using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
                {
                    // Same scope as for the comment, this time given the header table constant.
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Reconditionnement, reconditionnementId))
                    {
                        command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                        command.SetParam("@Id", reconditionnementId);
                        command.ExecuteNonQuery();

                        if (!result.IsSuccess)
                        {
                            return result;
                        }
                    }
                }

                // Completion is reached only if all three deletions left result successful.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifie si un reconditionnement existe
        /// </summary>
        /// <param name="reconditionnementId">L'identifiant du reconditionnement à vérifier</param>
        /// <returns>VRAI si le reconditionnement existe réellement. FAUX dans le cas contraire.</returns>
        public static BusinessResult<bool> ExisteReconditionnement(Guid reconditionnementId)
        {
            // No session is opened here. The check runs entirely through
            // AdministrationBDD.ExisterElementDansTable, which receives verification and sets
            // Value.
            BusinessResult<bool> verification = new BusinessResult<bool>();

            // The query text ends with the parameter name taken from ParametresSQLStock. The same
            // name and the id are passed to ExisterElementDansTable, so the id is bound under that
            // name.
            verification.Value = AdministrationBDD.ExisterElementDansTable(reconditionnementId, ParametresSQLStock.Reconditionnement.ReconditionnementId,
                "SELECT DomaineId FROM GCGestCom.Reconditionnement WHERE DomaineId = @DOMAINEID AND Id = " + ParametresSQLStock.Reconditionnement.ReconditionnementId?.ToString(), verification);

            return verification;
        }

        /// <summary>
        /// Permet de supprimer les fournitures d'un reconditionnement
        /// </summary>
        /// <param name="reconditionnementId">L'identifiant du reconditionnement</param>
        /// <param name="session">La session actuelle</param>
        private static BusinessResult SupprimerFournitureParReconditionnementId(Guid reconditionnementId, GCDataAccessSession session)
        {
            BusinessResult result = new BusinessResult();

            // Removes every supply of one repackaging in the current domain. SupprimerParId calls
            // it before deleting the comment and header, and SauverFourniture calls it before
            // reinserting.
            string requeteSql = "Delete from GCGestCom.ReconditionnementFourniture WHERE (DomaineId = @DomaineId AND ReconditionnementId = @ReconditionnementId) ";
            using (DataAccessCommand command = session.CreateSqlCommand(requeteSql))
            {
                // Same delete scope as in SupprimerParId, given the supplies table constant and
                // the repackaging id rather than a supply id.
                using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.ReconditionnementFourniture, reconditionnementId))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("@ReconditionnementId", reconditionnementId);
                    // Runs on the caller's session, so the deletion is committed or not together
                    // with the rest of the caller's work.
                    command.ExecuteNonQuery();

                    if (!result.IsSuccess)
                    {
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde les fournitures associé à un reconditionnement
        /// </summary>
        /// <param name="unReconditionnement">Le reconditionnement qui contient les fournitures</param>
        /// <param name="session">La session actuelle</param>
        /// <returns>Les données de retour de la méthode</returns>
        private static BusinessResult SauverFourniture(Reconditionnement unReconditionnement, GCDataAccessSession session)
        {
            BusinessResult result = new BusinessResult();

            // The statement text is built once; a new command is created from it for each supply.
            string requeteSauvegarde = "INSERT INTO GcGestCom.ReconditionnementFourniture (DomaineId, Id, ReconditionnementId, ProduitId,  DepotId, EmplacementId, LotId, UniteStockId, FournisseurId, Quantite, Pmpa, QuantiteDispo)"
                + " VALUES (@DomaineId, @Id, @ReconditionnementId, @ProduitId,  @DepotId, @EmplacementId, @LotId, @UniteStockId, @FournisseurId, @Quantite, @Pmpa, @QuantiteDispo)";
            // One INSERT is sent per supply, always as an insert and never as a merge. Rows
            // already stored for this repackaging are removed first, so the saved supplies replace
            // them.
            result.Merge(SupprimerFournitureParReconditionnementId(unReconditionnement.Id, session));
            if (!result.IsSuccess)
            {
                return result;
            }

            // With an empty list only the deletion above runs, so saving a repackaging that has no
            // supplies removes all of its stored supplies. Rows are inserted in list order.
            foreach (var fourniture in unReconditionnement.ListeReconditionnementFourniture)
            {
                // Each supply gets its own command, disposed right after it executes.
                using (DataAccessCommand commandeInsert = session.CreateSqlCommand(requeteSauvegarde))
                {
                    commandeInsert.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // Row ids come from the supply objects and are stored as they are; nothing is
                    // generated here.
                    commandeInsert.SetParam("@Id", fourniture.Id);
                    // When GuidHelper.IsNullOrEmpty reports the repackaging id as empty, a null
                    // Guid? is bound in its place. Otherwise the id itself is bound.
                    commandeInsert.SetParam("@ReconditionnementId", GuidHelper.IsNullOrEmpty(unReconditionnement.Id) ? (Guid?)null : unReconditionnement.Id);
                    commandeInsert.SetParam("@ProduitId", fourniture.ProduitId);
                    commandeInsert.SetParam("@DepotId", fourniture.DepotId);
                    commandeInsert.SetParam("@EmplacementId", fourniture.EmplacementId);
                    commandeInsert.SetParam("@LotId", fourniture.LotId);
                    commandeInsert.SetParam("@UniteStockId", fourniture.UniteStockId);
                    commandeInsert.SetParam("@FournisseurId", fourniture.FournisseurId);
                    // Quantite, Pmpa and QuantiteDispo are stored here and read back as double by
                    // ChargerFournitureParReconditionnementId, unlike the header quantities, which
                    // are read as int.
                    commandeInsert.SetParam("@Quantite", fourniture.Quantite);
                    commandeInsert.SetParam("@Pmpa", fourniture.Pmpa);
                    commandeInsert.SetParam("@QuantiteDispo", fourniture.QuantiteDispo);
                    commandeInsert.ExecuteNonQuery();
                }
            }

            // This result reflects only the deletion step; it is what Sauver merges.
            return result;
        }

        /// <summary>
        /// Permet de charger les fournitures associé à un reconditionnement
        /// </summary>
        /// <param name="reconditionnementId">L'identifiant du reconditionnement</param>
        /// <param name="session">La session actuelle</param>
        /// <returns>Les fournitures associé au reconditionnement</returns>
        private static BusinessResult<List<ReconditionnementFourniture>> ChargerFournitureParReconditionnementId(Guid reconditionnementId, GCDataAccessSession session)
        {
            // Value starts as an empty list. A repackaging with no supplies therefore yields an
            // empty list rather than null, and ChargerParId can call AddRange without a null
            // check.
            BusinessResult<List<ReconditionnementFourniture>> result = new BusinessResult<List<ReconditionnementFourniture>> { Value = new List<ReconditionnementFourniture>() };

            // The columns selected here must match the names used by the reader below.
            string requeteLoad = " SELECT Id, Quantite, QuantiteDispo, LotId, ProduitId, DepotId, FournisseurId, UniteStockId, Pmpa"
                + " FROM GCGestCom.ReconditionnementFourniture"
                + " WHERE DomaineId = @DomaineId AND ReconditionnementId = @ID";
            using (DataAccessCommand commandeLoad = session.CreateSqlCommand(requeteLoad))
            {
                commandeLoad.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                commandeLoad.SetParam("ID", reconditionnementId);
                // The reader is disposed before the method returns, so the session is free again
                // when ChargerParId continues.
                using (DataAccessReaderResult reader = commandeLoad.ExecuteReader())
                {
                    // One object is built per row and added in reader order. The query has no
                    // ORDER BY, so that order is whatever the database returns.
                    while (reader.Read())
                    {
                        // LotId and FournisseurId may be null. DepotId and ProduitId are read as
                        // plain Guids.
                        var fourniture = new ReconditionnementFourniture
                        {
                            Id = reader.GetGuidValue("Id"),
                            DepotId = reader.GetGuidValue("DepotId"),
                            LotId = reader.GetNullableValue<Guid>("LotId"),
                            Quantite = reader.GetValue<double>("Quantite"),
                            ProduitId = reader.GetGuidValue("ProduitId"),
                            QuantiteDispo = reader.GetValue<double>("QuantiteDispo"),
                            FournisseurId = reader.GetNullableValue<Guid>("FournisseurId"),
                            UniteStockId = reader.GetStringValue("UniteStockId"),
                            Pmpa = reader.GetValue<double>("Pmpa")
                        };
                        result.Value.Add(fourniture);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Purge les fournitures dans l'historique des reconditionnements
        /// </summary>
        /// <param name="dtSuppression">La date limite de suppression</param>
        /// <param name="societeId">L'identifiant de la société pour laquelle supprimer</param>
        /// <returns>Les données de retour de la méthode</returns>
        public static BusinessResult PurgerHistoriqueReconditionnementFourniture(DateTime dtSuppression, Guid societeId)
        {
            // Each purge method opens and completes its own session. This class does not group the
            // three purges into a single session.
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                // Supplies are selected through the join on their header's SocieteId and Dt. Once
                // the headers are purged the join no longer finds them, so this purge must run
                // before PurgerHistoriqueReconditionnement. Dt <= @DTSUP is inclusive: a header
                // dated exactly at dtSuppression is included.
                string requeteSql = "DELETE rf FROM GCGestCom.ReconditionnementFourniture rf INNER JOIN GCGestCom.Reconditionnement r ON r.DomaineId = rf.DomaineId AND r.Id = rf.ReconditionnementId WHERE rf.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";
                using (DataAccessCommand commande = session.CreateSqlCommand(requeteSql))
                {
                    // Binds the domain, the company and the cut-off date that the join filters on.
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Purge les commentaires dans l'historique des reconditionnements
        /// </summary>
        /// <param name="dtSuppression">La date limite de suppression</param>
        /// <param name="societeId">L'identifiant de la société pour laquelle supprimer</param>
        /// <returns>Les données de retour de la méthode</returns>
        public static BusinessResult PurgerHistoriqueReconditionnementCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                // Same join and filter as the supply purge, applied to comment rows. It likewise
                // has to run before the header purge, or its join finds no headers left.
                string requeteSql = "DELETE rc FROM GCGestCom.ReconditionnementCommentaire rc INNER JOIN GCGestCom.Reconditionnement r ON r.DomaineId = rc.DomaineId AND r.Id = rc.ReconditionnementId WHERE rc.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";
                using (DataAccessCommand commande = session.CreateSqlCommand(requeteSql))
                {
                    // The parameter names set by RenseignerParametrePurge match the upper-case
                    // names in this query.
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;

        }

        /// <summary>
        /// Purge les opérations des reconditionnements
        /// </summary>
        /// <param name="dtSuppression">La date limite de suppression</param>
        /// <param name="societeId">L'identifiant de la société pour laquelle supprimer</param>
        /// <returns>Les données de retour de la méthode</returns>
        public static BusinessResult<int> PurgerHistoriqueReconditionnement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                // Filters directly on the header's own columns, using the same condition as the
                // two child purges and CompterNombreEnregistrement.
                string requeteSql = "DELETE FROM GCGestCom.Reconditionnement WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand commande = session.CreateSqlCommand(requeteSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // Value receives the CommandResult of the delete.
                    result.Value = commande.ExecuteNonQuery().CommandResult;
                }

                // Completion depends on result alone; a delete that matches no row is still
                // completed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de compter le nombred e reconditionnement
        /// </summary>
        /// <param name="dtSuppression">La date limite de suppression</param>
        /// <param name="societeId">L'identifiant de la société pour laquelle supprimer</param>
        /// <returns>Les données de retour de la méthode</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            // The WHERE clause is the same as in PurgerHistoriqueReconditionnement. With the same
            // arguments, this counts the headers that purge would target.
            string requeteSql = "SELECT COUNT(1) FROM GCGestCom.Reconditionnement WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ReconditionnementDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requeteSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // A null scalar result becomes 0 through the null-coalescing operator.
                    result.Value = commande.ExecuteScalar().CommandResultAsInt ?? 0;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de renseigner les paramètres nécessaire à la purge
        /// </summary>
        /// <param name="dtSuppression">La date limite de suppression</param>
        /// <param name="societeId">L'identifiant de la société pour laquelle supprimer</param>
        /// <param name="commande">La commande à renseigner</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // Shared by the three purges and the count. The upper-case names must match
            // @DOMAINEID, @DTSUP and @SOCIETEID in their queries, and the domain is read from
            // GCService here rather than passed by the caller.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            // dtSuppression is bound as given. Its time part counts in the inclusive Dt <= @DTSUP
            // comparison.
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
    }
}
