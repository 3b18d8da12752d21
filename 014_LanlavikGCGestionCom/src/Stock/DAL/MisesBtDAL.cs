/*
 * Reads and writes bottling runs for the current domain: the MiseBt header and its MiseBtDetail,
 * MiseBtFourniture, MiseBtEcart, MiseBtTirageDetail and OrdreFabricationMiseBt rows. Every SQL
 * statement here filters on the domain from GCService.RenvoyerDomaine. Loading runs a header
 * query, then bulk queries for tirage rows keyed by run, then per-run queries for lines, gaps and
 * supplies; supplies attach to lines already loaded. Writes use one helper per table, and each
 * helper opens its own GCDataAccessSession over the caller's result and calls Complete only while
 * that result reports success. Purges remove one company's rows dated on or before a cut-off;
 * their join-based deletes need children removed before the rows they join through.
 */
#region NameSpace
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
#endregion

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Stateless data access for bottling runs. Results travel either in a returned BusinessResult
    /// or in a caller-supplied BusinessResult passed down through the helpers, so a failure in any
    /// step stops the later steps and keeps the session from completing.
    /// </summary>
    public static class MisesBtDAL
    {
        #region Méthode publiques

        /// <summary>
        /// Loads one run by delegating to the list loader with a one-element list. Errors are
        /// merged into the caller's result rather than returned. The result is null when no header
        /// row matches the id.
        /// </summary>
        public static MisesBt ChargerParId(Guid idACharger, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            // The list loader always creates its Value list, so it is never null even when the
            // query fails.
            var r = ChargerParListeId(new List<Guid>() { idACharger });
            gestionErreurs.Merge(r);

            // FirstOrDefault gives null for an unknown id instead of throwing, and callers such as
            // ChargerDernier and ChargerMisesBt test for that null.
            return r.Value.FirstOrDefault();

        }

        /// <summary>
        /// Builds complete run objects for a list of ids. It reads every header first, loads all
        /// liqueur and additional-product tirage rows in two bulk queries, then fills lines, gaps,
        /// supplies and container ids run by run. It returns early on the first failed step, so a
        /// failed result may hold runs that are only partly filled.
        /// </summary>
        public static BusinessResult<List<MisesBt>> ChargerParListeId(List<Guid> listeMisesBtId)
        {
            var retour = new BusinessResult<List<MisesBt>> { Value = new List<MisesBt>() };

            // Ids are matched through a table-valued parameter (@TABLE) carrying DomainId and
            // Value pairs, so one query serves any number of ids. The LEFT JOIN on the
            // manufacturing-order link keeps runs that have no order; for those OrdreFabricationId
            // reads as null and NrOrdre as an empty string.
            var commandeSql = ""
                + " SELECT m.Id, m.NrPiece, m.Dt, m.DtDebut, m.DtSysteme, m.Commentaire, m.TiersID, m.SocieteID, m.ProduitId, m.MillesimeId, m.ProduitUtiliseDepotId, m.EmplacementId, m.Degre, m.LotId, m.CuveeId, m.Degre, m.VolEnCave, m.VolUtilise, m.PuUtilise, m.ProduitObtenuDepotId, m.MvtStockId, m.MvtComptaMatId,  m.ProduitObtenuId, m.MillesimeObtenuId, m.CuveeObtenueId, o.Id as OrdreFabricationId, o.NrOrdre "
                + " FROM GcGestCom.MiseBt m "
                + " LEFT JOIN (GCGestCom.OrdreFabricationMiseBt om " //; C 134697
                + " INNER JOIN GCGestCom.OrdreFabrication o on o.DomaineId = om.DomaineId and o.Id = om.OrdreFabricationId) " //; C 134697
                + " on om.DomaineId = m.DomaineId and om.MiseBtId = m.Id " //; C 134697
                + " INNER JOIN @TABLE t "
                + " ON t.DomainId = m.DomaineId AND t.Value = m.Id";

            // The session takes retour as its error sink, so database failures inside it show up
            // as retour.IsSuccess being false.
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                // The id list is turned into a table-valued parameter named @TABLE by SQLHelperGC.
                // Its DomainId column must match m.DomaineId, which keeps other domains' rows out.
                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    // Ajouter id
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeMisesBtId, "@TABLE"));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // The IsSuccess test stops reading as soon as an error is recorded, so a
                        // failed read does not add more half-read rows.
                        while (retour.IsSuccess && (reader.Read()))
                        {
                            MisesBt misesBt = new MisesBt();
                            misesBt.Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                            misesBt.NrPiece = LectureEtConversionDonnees.LitDataReader(reader, "NrPiece", 0);
                            // A null Dt falls back to the current local time.
                            misesBt.Dt = LectureEtConversionDonnees.LitDataReader(reader, "Dt", DateTime.Now);
                            // DtDebut falls back to the Dt value just read. For example, a row
                            // with Dt 12 March and no DtDebut loads with both dates set to 12
                            // March.
                            misesBt.DtDebut = LectureEtConversionDonnees.LitDataReader(reader, "DtDebut", misesBt.Dt);
                            misesBt.Commentaire = LectureEtConversionDonnees.LitDataReader(reader, "Commentaire", "");
                            // The TiersId column is stored in EmbouteilleurId; the insert and
                            // update write it back to TiersId.
                            misesBt.EmbouteilleurId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "TiersId", null);
                            misesBt.SocieteId = LectureEtConversionDonnees.LitDataReader(reader, "SocieteId", Guid.Empty);
                            // ProduitId on the header is the product used. The product obtained
                            // lives in ProduitObtenuId, and its depot in ProduitObtenuDepotId,
                            // which loads into VinObtenuDepotId.
                            misesBt.ProduitUtiliseId = LectureEtConversionDonnees.LitDataReader(reader, "ProduitId", Guid.Empty);
                            misesBt.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MillesimeId", null);
                            misesBt.ProduitUtiliseDepotId = LectureEtConversionDonnees.LitDataReader(reader, "ProduitUtiliseDepotId", Guid.Empty);
                            misesBt.EmplacementUtiliseId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmplacementId", null);
                            misesBt.CuveeUtiliseId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CuveeId", null);
                            misesBt.Degre = LectureEtConversionDonnees.LitDataReader(reader, "Degre", 0.0);
                            misesBt.LotUtiliseId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "LotId", null);
                            misesBt.VolEnCave = LectureEtConversionDonnees.LitDataReader(reader, "VolEnCave", 0m);
                            misesBt.VolUtilise = LectureEtConversionDonnees.LitDataReader(reader, "VolUtilise", 0m);
                            misesBt.PuUtilise = LectureEtConversionDonnees.LitDataReader(reader, "PuUtilise", 0.0);
                            misesBt.VinObtenuDepotId = LectureEtConversionDonnees.LitDataReader(reader, "ProduitObtenuDepotId", Guid.Empty);
                            misesBt.MvtStockId = LectureEtConversionDonnees.LitDataReader(reader, "MvtStockId", Guid.Empty);
                            misesBt.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader(reader, "MvtComptaMatId", Guid.Empty);
                            // These two values come from the joined order table, not from MiseBt.
                            // They stay null and empty for a run with no order link.
                            misesBt.OrdreFabricationId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "OrdreFabricationId", null);
                            misesBt.NrOrdreFabrication = LectureEtConversionDonnees.LitDataReader<String>(reader, "NrOrdre", string.Empty);
                            misesBt.ProduitObtenuId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "ProduitObtenuId", null);
                            misesBt.MillesimeObtenuId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MillesimeObtenuId", null);
                            misesBt.CuveeObtenueId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CuveeObtenueId", null);

                            retour.Value.Add(misesBt);
                        }
                    }
                }

                // Stops before any dependent query when the header read failed. The session is
                // left without Complete.
                if (!retour.IsSuccess)
                {
                    return retour;
                }

                // One query brings the liqueur rows of all requested runs, as a dictionary keyed
                // by run id, so the run loop below does lookups instead of one query per run.
                var r = ChargerMiseBtTirageDetailLiqueur(listeMisesBtId);
                retour.Merge(r);

                if (!retour.IsSuccess)
                {
                    return retour;
                }

                // Same bulk pattern for the additional-product tirage rows, which are the rows
                // with the other Type value in the same table.
                var r2 = ChargerMiseBtTirageDetailProduitAdditionnel(listeMisesBtId);
                retour.Merge(r2);

                if (!retour.IsSuccess)
                {
                    return retour;
                }

                // The per-run calls run in a fixed order. ChargerFournitures attaches each supply
                // to a line already in mBt.Details, so it must follow ChargerDetailsMise, or every
                // supply would be dropped.
                foreach (var mBt in retour.Value)
                {
                    retour.Merge(ChargerDetailsMise(mBt));
                    retour.Merge(ChargerLignesEcarts(mBt));
                    retour.Merge(ChargerFournitures(mBt));
                    // Container ids come from the stock business-detail rows sharing the line's
                    // Id. StockDAL reports its errors into retour directly.
                    foreach (var details in mBt.Details)
                    {
                        #region listeContenantId
                        List<MvtStockMetierDetailContenant> listSMMDC = StockDAL.ChargerMvtStockMetierDetail(details.Id, retour);
                        if (listSMMDC.Count > 0)
                        {
                            foreach (var SMMD in listSMMDC)
                            {
                                details.ListeContenantId.Add(SMMD.ContenantId);
                            }
                        }
                        #endregion
                    }
                    #region listeContenantId
                    // A run with no line keeps an empty list. The header takes the container list of
                    // the first line only.
                    if (mBt.Details.Count > 0)
                        mBt.ListeContenantId.AddRange(mBt.Details[0].ListeContenantId); // on prend celui du premier, mais s'ils sont différents, cela pose un soucis
                    #endregion

                    // A run with no liqueur rows has no dictionary key, so TryGetValue leaves its
                    // list empty instead of throwing.
                    List<MisesBtLiqueur> mvtStockMetierDetailsLiqueur;
                    if (r.Value.TryGetValue(mBt.Id, out mvtStockMetierDetailsLiqueur))
                    {
                        mBt.Liqueurs.AddRange(mvtStockMetierDetailsLiqueur);
                    }

                    List<MisesBtProduitAdditionnel> mvtStockMetierDetailsPdtAddit;
                    if (r2.Value.TryGetValue(mBt.Id, out mvtStockMetierDetailsPdtAddit))
                    {
                        mBt.ProduitsAdditionnels.AddRange(mvtStockMetierDetailsPdtAddit);
                    }
                }

                // Completes only when every per-run step succeeded. The per-run merges are not
                // checked inside the loop, so one failed run still lets the remaining runs load.
                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;

        }

        /// <summary>
        /// Loads the lines of one run and appends them to misesBt.Details, so calling it twice on
        /// the same object duplicates the lines. Each line also gets an instruction object read
        /// through a LEFT JOIN on MvtStockInstruction.
        /// </summary>
        private static BusinessResult ChargerDetailsMise(MisesBt misesBt)
        {
            var retour = new BusinessResult();

            // The LEFT JOIN keeps lines without an instruction; their ContreEtiquette and
            // Destination columns come back null and load as empty strings.
            var commandeSql = "SELECT d.Id, d.CondiProduitId, d.EmplacementId, d.LotId, d.NomenclatureId, d.ProduitId, d.Quantite, d.PrixUnitaire, d.UniteStockId, d.EmbalProduitId, d.CodeContenant, d.Qualite, "
                + " d.MvtStockInstructionId, ins.ContreEtiquette, ins.Destination "
                + " FROM GcGestCom.MiseBtDetail d "
                + " LEFT JOIN GCGestCom.MvtStockInstruction ins on ins.DomaineId = d.DomaineId and ins.Id = d.MvtStockInstructionId "
                + " WHERE d.DomaineId = @DOMAINEID AND d.MiseBtId = @MISEBTID";

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    command.SetParam("@MISEBTID", misesBt.Id);
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Unlike the header loader, this loop does not check retour.IsSuccess
                        // between rows.
                        while (reader.Read())
                        {
                            MisesBtDetails misesBtDetail = new MisesBtDetails();

                            misesBtDetail.Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                            misesBtDetail.CondiId = LectureEtConversionDonnees.LitDataReader(reader, "CondiProduitId", Guid.Empty);
                            misesBtDetail.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmplacementId", null);
                            misesBtDetail.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "LotId", null);
                            misesBtDetail.NomenclatureId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "NomenclatureId", null);
                            misesBtDetail.ProduitId = LectureEtConversionDonnees.LitDataReader(reader, "ProduitId", Guid.Empty);
                            misesBtDetail.Quantite = LectureEtConversionDonnees.LitDataReader(reader, "Quantite", 0.0);
                            misesBtDetail.PrixUnitaire = LectureEtConversionDonnees.LitDataReader(reader, "PrixUnitaire", 0.0);
                            misesBtDetail.UniteStockId = LectureEtConversionDonnees.LitDataReader(reader, "UniteStockId", "");
                            misesBtDetail.EmballageId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmbalProduitId", null);
                            misesBtDetail.CodeContenant = LectureEtConversionDonnees.LitDataReader(reader, "CodeContenant", String.Empty);
                            misesBtDetail.Qualite = LectureEtConversionDonnees.LitDataReader(reader, "Qualite", String.Empty);

                            misesBtDetail.MvtStockInstruction = new MvtStockInstruction();
                            // The column is first read as nullable only to test for NULL. A line
                            // with no instruction gets a freshly generated id, so every loaded
                            // line has a non-empty instruction id. AjouterMisesBtDetails then
                            // writes that new id into MvtStockInstructionId on the next save.
                            misesBtDetail.MvtStockInstruction.Id = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MvtStockInstructionId", null) != null ? LectureEtConversionDonnees.LitDataReader(reader, "MvtStockInstructionId", Guid.Empty) : Guid.NewGuid();
                            misesBtDetail.MvtStockInstruction.ContreEtiquette = LectureEtConversionDonnees.LitDataReader(reader, "ContreEtiquette", String.Empty);
                            misesBtDetail.MvtStockInstruction.Destination = LectureEtConversionDonnees.LitDataReader(reader, "Destination", String.Empty);

                            misesBt.Details.Add(misesBtDetail);
                        }

                    }
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Appends the gap rows of one run to misesBt.Ecarts. The run must already carry its Id; a
        /// null run is refused by Requires.NotNull.
        /// </summary>
        public static BusinessResult ChargerLignesEcarts(MisesBt misesBt)
        {
            Requires.NotNull(misesBt, "misesBt");

            var retour = new BusinessResult();
            var commandeSql = ""
                + "SELECT Id, MiseBtMotifEcartId, Volume "
                + " FROM GcGestCom.MiseBtEcart "
                + " WHERE DomaineId = @DOMAINEID AND MiseBtId = @MISEBTID";

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    command.SetParam("@MISEBTID", misesBt.Id);
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MisesBtEcarts misesBtEcart = new MisesBtEcarts();

                            misesBtEcart.Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                            // The gap reason id is a string code, not a Guid, and a NULL reads as
                            // an empty string.
                            misesBtEcart.MotifEcartId = LectureEtConversionDonnees.LitDataReader(reader, "MiseBtMotifEcartId", "");
                            misesBtEcart.Volume = LectureEtConversionDonnees.LitDataReader(reader, "Volume", 0m);
                            misesBt.Ecarts.Add(misesBtEcart);
                        }

                    }
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Loads every supply of one run in a single query and hangs each one under its line. It
        /// relies on misesBt.Details having been loaded first.
        /// </summary>
        public static BusinessResult ChargerFournitures(MisesBt misesBt)
        {
            Requires.NotNull(misesBt, "misesBt");
            var retour = new BusinessResult();
            // The join goes through MiseBtDetail because supply rows carry only their line id; the
            // run id is reached as D.MiseBtId.
            var commandeSql = ""
                + "SELECT F.Id,F.MiseBtDetailId, F.ProduitId, F.DepotId, F.EmplacementId, F.TiersId, F.LotId, F.Quantite, F.Pmpa, F.UniteStockId, F.QuantiteDispo "
                + " FROM GcGestCom.MiseBtFourniture F INNER JOIN GCGestcom.MiseBtDetail D ON D.DomaineId=F.DomaineId AND D.Id = F.MiseBtDetailId "
                + "WHERE D.DomaineId = @DOMAINEID AND D.MiseBtId = @MISEBTID";

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    command.SetParam("@MISEBTID", misesBt.Id);
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MisesBtFournitures misesBtFourniture = new MisesBtFournitures();
                            misesBtFourniture.Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                            misesBtFourniture.ProduitId = LectureEtConversionDonnees.LitDataReader(reader, "ProduitId", Guid.Empty);
                            misesBtFourniture.DepotId = LectureEtConversionDonnees.LitDataReader(reader, "DepotId", Guid.Empty);
                            misesBtFourniture.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmplacementId", null);
                            misesBtFourniture.FournisseurId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "TiersId", null);
                            misesBtFourniture.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "LotId", null); 
                            misesBtFourniture.Qt = LectureEtConversionDonnees.LitDataReader(reader, "Quantite", 0.0);
                            misesBtFourniture.Pmpa = LectureEtConversionDonnees.LitDataReader(reader, "Pmpa", 0.0);
                            misesBtFourniture.UniteStockId = LectureEtConversionDonnees.LitDataReader(reader, "UniteStockId", "");
                            misesBtFourniture.QtDispo = LectureEtConversionDonnees.LitDataReader(reader, "QuantiteDispo", 0.0);

                            // The supply's line id is read after the supply itself is built,
                            // because it is used only to find the parent line.
                            Guid misesBtDetailsId = LectureEtConversionDonnees.LitDataReader(reader, "MiseBtDetailId", Guid.Empty);
                            // This is a linear search per row; break stops at the first line with
                            // that Id. A supply whose line is not in Details is read and then
                            // discarded.
                            foreach (var detail in misesBt.Details)
                            {
                                if (detail.Id.Equals(misesBtDetailsId))
                                {
                                    detail.Fournitures.Add(misesBtFourniture);
                                    break;
                                }
                            }
                        }

                    }
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Returns the run with the highest NrPiece in the domain, fully loaded through
        /// ChargerParId, or null when the domain has no run.
        /// </summary>
        public static MisesBt ChargerDernier(BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            MisesBt retour = null;
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                Guid? idMisesBt = null;

                // The subquery finds the top piece number and the outer query returns its id. If
                // several runs share that number, all match, and only the first row read is used.
                var commandeSql = "SELECT Id " +
                    " FROM GcGestCom.MiseBt " +
                    " WHERE DomaineId = @DOMAINEID AND " +
                    " NrPiece=(SELECT MAX(NrPiece) FROM GcGestCom.MiseBt " +
                    " WHERE DomaineId = @DOMAINEID) ";

                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // When the table is empty, no row is read and idMisesBt stays null.
                        if (reader.Read())
                        {
                            idMisesBt = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                        }
                    }
                }
                // Loads only when an id was found and it is not Guid.Empty, which is also what a
                // NULL Id column reads as.
                if (idMisesBt != null && !Guid.Empty.Equals(idMisesBt))
                {
                    retour = ChargerParId(idMisesBt.Value, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;

        }

        /// <summary>
        /// Updates a run in place. The header row is rewritten, then all lines (with their
        /// supplies) and all gaps are deleted and reinserted from the object. MiseBtTirageDetail
        /// rows and the order link are not touched here.
        /// </summary>
        public static void Modifier(MisesBt misesBt, BusinessResult gestionErreurs)
        {
            Requires.NotNull(misesBt, "misesBt");
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                // The header update comes first; if it fails, no child table is changed.
                ModifierMisesBt(misesBt, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    // Delete-then-insert means line and supply ids in the object are reused as
                    // given. Ids that are Guid.Empty get new values inside AjouterMisesBtDetails.
                    SupprimerMisesBtDetails(misesBt.Id, gestionErreurs);
                    if (gestionErreurs.IsSuccess)
                    {
                        foreach (var detail in misesBt.Details)
                        {
                            AjouterMisesBtDetails(misesBt.Id, detail, gestionErreurs);
                            if (!gestionErreurs.IsSuccess) break;
                        }
                    }
                    if (gestionErreurs.IsSuccess)
                    {
                        // Gaps are replaced only when the line step succeeded, so a failure there
                        // leaves the old gap rows in place.
                        SupprimerMisesBtEcarts(misesBt.Id, gestionErreurs);
                        if (gestionErreurs.IsSuccess)
                        {
                            foreach (var ecart in misesBt.Ecarts)
                            {
                                AjouterMisesBtEcarts(misesBt.Id, ecart, gestionErreurs);
                                if (!gestionErreurs.IsSuccess) break;
                            }
                        }
                    }
                }
                // The outer session completes only when every step reported success.
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes a run and all its dependent rows. Child rows go first and the header row last,
        /// because the header delete is the final step.
        /// </summary>
        public static void Supprimer(MisesBt misesBt, BusinessResult gestionErreurs)
        {
            Requires.NotNull(misesBt, "misesBt");
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                // Issues an UPDATE on the header row that changes no value, before any child row
                // is deleted.
                ReserverMisesBt(misesBt, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    // Removes supplies and lines together, supplies first.
                    SupprimerMisesBtDetails(misesBt.Id, gestionErreurs);
                    if (gestionErreurs.IsSuccess) 
                    {
                        // Tirage rows are deleted only here and in the purge; Modifier leaves them
                        // alone.
                        gestionErreurs.Merge(SupprimerMiseBtTirageDetails(misesBt.Id));
                    }
                    if (gestionErreurs.IsSuccess) SupprimerMisesBtEcarts(misesBt.Id, gestionErreurs);
                    // The header delete also removes the order link before deleting the MiseBt
                    // row.
                    if (gestionErreurs.IsSuccess) SupprimerMisesBt(misesBt.Id, gestionErreurs);


                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes every liqueur and additional-product row of one run and returns its own result
        /// for the caller to merge.
        /// </summary>
        internal static BusinessResult SupprimerMiseBtTirageDetails(Guid miseBtId)
        {
            var retour = new BusinessResult();
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                var sql = "DELETE FROM GCGestCom.MiseBtTirageDetail WHERE DomaineId = @DomaineId AND MiseBtId = @MiseBtId";
                using (var command = gestionTransactionnelle.CreateSqlCommand(sql))
                {
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    command.SetParam("@MiseBtId", miseBtId);
                    command.ExecuteNonQuery();
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
            return retour;
        }

        /// <summary>
        /// Inserts a new run with its lines, supplies, gaps and optional order link. The new id is
        /// returned through idNouvelleMisesBt and is also written into misesBt.Id.
        /// </summary>
        public static void Ajouter(MisesBt misesBt, out Guid idNouvelleMisesBt, BusinessResult gestionErreurs)
        {
            Requires.NotNull(misesBt, "misesBt");
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                // The out value is set first so it stays Guid.Empty whenever the header insert
                // fails.
                idNouvelleMisesBt = Guid.Empty;
                // AjouterMisesBt generates misesBt.Id when it is empty, so the id read on the next
                // lines is the one stored in the database.
                AjouterMisesBt(misesBt, gestionErreurs);
                if (gestionErreurs.IsSuccess)
                {
                    // The id is handed back as soon as the header is written, even if a later line
                    // or gap insert fails.
                    idNouvelleMisesBt = misesBt.Id;
                    foreach (var detail in misesBt.Details)
                    {
                        AjouterMisesBtDetails(misesBt.Id, detail, gestionErreurs);
                        if (!gestionErreurs.IsSuccess) break;
                    }
                    if (gestionErreurs.IsSuccess)
                    {
                        foreach (var ecart in misesBt.Ecarts)
                        {
                            AjouterMisesBtEcarts(misesBt.Id, ecart, gestionErreurs);
                            if (!gestionErreurs.IsSuccess) break;
                        }
                    }

                    //; C 134697 Gc V13.60.000 Gestion des mises en bouteilles et des BSO rattachés à un OF
                    if (gestionErreurs.IsSuccess && !GuidHelper.IsNullOrEmpty(misesBt.OrdreFabricationId))
                    {
                        // The link row is written only when OrdreFabricationId is neither null nor
                        // empty, as tested by GuidHelper.IsNullOrEmpty.
                        gestionErreurs.Merge(AjouterMisesBtOrdreFabrication(misesBt));
                    }
                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts the single row that ties a run to its manufacturing order. Its caller guarantees
        /// OrdreFabricationId has a value, since .Value would throw on null.
        /// </summary>
        private static BusinessResult AjouterMisesBtOrdreFabrication(MisesBt miseBt) //; C 134697 Gc V13.60.000 Gestion des mises en bouteilles et des BSO rattachés à un OF
        {
            var br = new BusinessResult();

            using (var gestionTransactionnelle = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {
                var query = new StringBuilder();
                query.Append("INSERT INTO GCGestCom.OrdreFabricationMiseBt (DomaineId, OrdreFabricationId, MiseBtId) ");
                query.Append("VALUES (@DOMAINEID, @ORDREFABRICATIONID, @MISESBTID) ");

                using (var command = gestionTransactionnelle.CreateSqlCommand(query.ToString()))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@ORDREFABRICATIONID", miseBt.OrdreFabricationId.Value);
                    command.SetParam("@MISESBTID", miseBt.Id);

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Inserts one line of a run, then its supplies. A line whose Id is Guid.Empty receives a
        /// new Guid, set on the object so that the supplies reference the stored id.
        /// </summary>
        private static void AjouterMisesBtDetails(Guid misesBtId, MisesBtDetails misesBtDetails, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand("INSERT INTO GcGestCom.MiseBtDetail "
                    + "(Id, ProduitId, LotId, MiseBtId, EmbalProduitId, EmplacementId, DomaineId, UniteStockId, NomenclatureId, Quantite, PrixUnitaire, CondiProduitId, ClientId, CodeContenant, MvtStockInstructionId, Qualite) "
                    + "VALUES (@MISEBTDETAILID, @PRODUITID, @LOTID, @MISEBTID, @EMBALID, @EMPLACEMENTID, @DOMAINEID, @UNITESTOCKID, @NOMENCLATUREID, @QT, @PRIXUNITAIRE, @CONDIID, @CLIENTID, @CODECONTENANT, @MVTSTOCKINSTRUCTIONID, @QUALITE) "
                ))
                {

                    #region Ajout du MiseBtDetails

                    // After this step the line Id is never empty, so the null branch in the next
                    // parameter is not reached.
                    if (Guid.Empty.Equals(misesBtDetails.Id))
                    {
                        misesBtDetails.Id = Guid.NewGuid();
                    }

                    // Here and in the other insert and update helpers, an id equal to Guid.Empty
                    // is written as SQL NULL rather than as the all-zero Guid.
                    command.SetParam(ParametresSQLStock.MisesBtDetails.MisesBtDetailsId.ParameterName, Guid.Empty.Equals(misesBtDetails.Id) ? null : new Guid?(misesBtDetails.Id));
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, Guid.Empty.Equals(misesBtDetails.ProduitId) ? null : new Guid?(misesBtDetails.ProduitId));
                    command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, Guid.Empty.Equals(misesBtDetails.LotId) ? null : misesBtDetails.LotId);
                    command.SetParam(ParametresSQLStock.MisesBtDetails.EmballId.ParameterName, Guid.Empty.Equals(misesBtDetails.EmballageId) ? null : misesBtDetails.EmballageId);
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBtId) ? null : new Guid?(misesBtId));
                    command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, Guid.Empty.Equals(misesBtDetails.EmplacementId) ? null : misesBtDetails.EmplacementId);
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, misesBtDetails.UniteStockId);
                    command.SetParam(ParametresSQLStock.Nomenclatures.NomenclaturesId.ParameterName, Guid.Empty.Equals(misesBtDetails.NomenclatureId) ? null : misesBtDetails.NomenclatureId);  
                    command.SetParam(ParametresSQLStock.MisesBtDetails.Qt.ParameterName, misesBtDetails.Quantite);
                    command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, misesBtDetails.PrixUnitaire);
                    command.SetParam(ParametresSQLStock.MisesBtDetails.CondiId.ParameterName, Guid.Empty.Equals(misesBtDetails.CondiId) ? null : new Guid?(misesBtDetails.CondiId));
                    command.SetParam(ParametresSQLStock.MisesBtDetails.ClientId.ParameterName, misesBtDetails.ClientId);
                    command.SetParam(ParametresSQLStock.MisesBtDetails.CodeContenant.ParameterName, misesBtDetails.CodeContenant);
                    // MvtStockInstruction must not be null here, or the property access throws.
                    // Lines built by ChargerDetailsMise always carry one.
                    command.SetParam(ParametresSQLStock.MisesBtDetails.MvtStockInstructionId.ParameterName, Guid.Empty.Equals(misesBtDetails.MvtStockInstruction.Id) ? null : new Guid?(misesBtDetails.MvtStockInstruction.Id));
                    command.SetParam(ParametresSQLStock.MisesBtDetails.Qualite.ParameterName, misesBtDetails.Qualite);

                    command.ExecuteNonQuery();
                    #endregion




                }

                // Supplies are written inside the same session as their line, after the line row
                // exists, because they reference it through MiseBtDetailId.
                foreach (var fournitures in misesBtDetails.Fournitures)
                {
                    AjouterMisesBtFournitures(misesBtDetails.Id, fournitures, gestionErreurs);
                    // HasViolations is the stop test here, where the other loops test IsSuccess.
                    if (gestionErreurs.HasViolations()) break;
                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

        }

        /// <summary>
        /// Returns the liqueur tirage rows of many runs in one query, grouped by run id. Runs with
        /// no liqueur row get no key, and the caller must use TryGetValue.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<MisesBtLiqueur>>> ChargerMiseBtTirageDetailLiqueur(IEnumerable<Guid> listeMiseBtId)
        {
            var brResult = new BusinessResult<Dictionary<Guid, List<MisesBtLiqueur>>>
            {
                Value = new Dictionary<Guid, List<MisesBtLiqueur>>()
            };

            using (var gestionTransactionnelle = new GCDataAccessSession(brResult, typeof(MisesBtDAL)))
            {
                // The LEFT JOIN on container rows means a liqueur with several containers yields
                // one row per container. Each row becomes its own MisesBtLiqueur with the same Id
                // and a different ContenantId; one with no container yields a single entry with a
                // null ContenantId.
                using (var commmand = gestionTransactionnelle.CreateSqlCommand("SELECT d.Id, d.MiseBtId, d.Quantite, msmdc.ContenantId "
                    + "FROM GCGestCom.MiseBtTirageDetail d "
                    + "INNER JOIN @tMiseBtId t ON t.DomainId = d.DomaineId AND t.[Value] = d.MiseBtId "
                    //; Debut C130164 Tk134953
                    + "LEFT JOIN GCGestCom.MvtStockMetierDetailContenant msmdc ON msmdc.DomaineId = d.DomaineId AND msmdc.MvtStockMetierDetailId = d.Id "
                    //; Fin C130164 Tk134953
                    + "WHERE d.DomaineId = @DomaineId AND d.Type=@Type"))
                {
                    AlimenterParamChargerMiseBtTirageDetail(commmand, listeMiseBtId, TypeAdditionEnum.Liqueur);

                    using (var reader = commmand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The run id is read separately because the MisesBtLiqueur object has
                            // no field for it; it is used only as the dictionary key.
                            var miseBtId = reader.GetGuidValue("MiseBtId");
                            var mvtStockMetierDetailLiqueur = LireMiseBtLiqueurDepuisDataReader(reader);

                            List<MisesBtLiqueur> mvtStockMetierDetailsLiqueur;
                            // Creates the list for a run the first time one of its rows is seen,
                            // so each key holds every row of that run in reader order.
                            if (!brResult.Value.TryGetValue(miseBtId, out mvtStockMetierDetailsLiqueur))
                            {
                                mvtStockMetierDetailsLiqueur = new List<MisesBtLiqueur>();
                                brResult.Value.Add(miseBtId, mvtStockMetierDetailsLiqueur);
                            }

                            mvtStockMetierDetailsLiqueur.Add(mvtStockMetierDetailLiqueur);
                        }
                    }
                }

                if (brResult.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Maps one reader row to a liqueur. Quantite is read as a double and converted to decimal;
        /// the insert writes the decimal Volume back into the same column.
        /// </summary>
        private static MisesBtLiqueur LireMiseBtLiqueurDepuisDataReader(DataAccessReaderResult reader)
        {
            return new MisesBtLiqueur
            {
                Id = reader.GetGuidValue("Id"),
                Volume = Convert.ToDecimal(reader.GetValue<double>("Quantite")),
                ContenantId = reader.GetNullableValue<Guid>("ContenantId")
            };
        }

        /// <summary>
        /// Same grouping as the liqueur loader, filtered on the additional-product Type, and
        /// without the container join, so each tirage row gives exactly one entry.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<MisesBtProduitAdditionnel>>> ChargerMiseBtTirageDetailProduitAdditionnel(IEnumerable<Guid> listeMiseBtId)
        {
            var brResult = new BusinessResult<Dictionary<Guid, List<MisesBtProduitAdditionnel>>>
            {
                Value = new Dictionary<Guid, List<MisesBtProduitAdditionnel>>()
            };

            using (var gestionTransactionnelle = new GCDataAccessSession(brResult, typeof(MisesBtDAL)))
            {
                using (var commmand = gestionTransactionnelle.CreateSqlCommand("SELECT d.Id, d.MiseBtId, d.DepotId, d.Quantite, d.LotId, d.PdtAdditionnelId "
                    + "FROM GCGestCom.MiseBtTirageDetail d "
                    + "INNER JOIN @tMiseBtId t ON t.DomainId = d.DomaineId AND t.[Value] = d.MiseBtId WHERE d.DomaineId = @DomaineId AND d.Type=@Type"))
                {
                    AlimenterParamChargerMiseBtTirageDetail(commmand, listeMiseBtId, TypeAdditionEnum.ProduitAdditionnel);

                    using (var reader = commmand.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var miseBtId = reader.GetGuidValue("MiseBtId");
                            var mvtStockMetierDetailPdtAddit = LireMiseBtProduitAdditionnelDepuisDataReader(reader);

                            List<MisesBtProduitAdditionnel> mvtStockMetierDetailsProduitAdditionnel;
                            if (!brResult.Value.TryGetValue(miseBtId, out mvtStockMetierDetailsProduitAdditionnel))
                            {
                                mvtStockMetierDetailsProduitAdditionnel = new List<MisesBtProduitAdditionnel>();
                                brResult.Value.Add(miseBtId, mvtStockMetierDetailsProduitAdditionnel);
                            }

                            mvtStockMetierDetailsProduitAdditionnel.Add(mvtStockMetierDetailPdtAddit);
                        }
                    }
                }

                if (brResult.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// DepotId and LotId may be NULL, but PdtAdditionnelId is read as a required Guid. A row
        /// with NULL there would not map through GetGuidValue.
        /// </summary>
        private static MisesBtProduitAdditionnel LireMiseBtProduitAdditionnelDepuisDataReader(DataAccessReaderResult reader)
        {
            return new MisesBtProduitAdditionnel
            {
                Id = reader.GetGuidValue("Id"),
                DepotId = reader.GetNullableValue<Guid>("DepotId"),
                Volume = Convert.ToDecimal(reader.GetValue<double>("Quantite")),
                LotId = reader.GetNullableValue<Guid>("LotId"), 
                ProduitAdditionnelId = reader.GetGuidValue("PdtAdditionnelId")
            };
        }

        /// <summary>
        /// Sets the three parameters shared by both tirage loaders. The Type value separates
        /// liqueur rows from additional-product rows in the one MiseBtTirageDetail table.
        /// </summary>
        private static void AlimenterParamChargerMiseBtTirageDetail(DataAccessCommand commande, IEnumerable<Guid> listeMiseBtId, TypeAdditionEnum type)
        {
            commande.SetParam("DomaineId", GCService.RenvoyerDomaine());
            commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeMiseBtId, "tMiseBtId"));
            commande.SetParam("Type", type.GetDataValue());
        }

        /// <summary>
        /// Inserts one additional-product tirage row with an id chosen by the caller. The
        /// MisesBtProduitAdditionnel object's own Id is not used.
        /// </summary>
        internal static BusinessResult SauverMiseBtTirageDetail(Guid id, Guid miseBtId, MisesBtProduitAdditionnel detail)
        {
            var brResult = new BusinessResult();

            using (var gestionTransactionnelle = new GCDataAccessSession(brResult, typeof(MisesBtDAL)))
            {
                using (var commande = gestionTransactionnelle.CreateSqlCommand("INSERT INTO GCGestCom.MiseBtTirageDetail(DomaineId,Id,MiseBtId,LotId,PdtAdditionnelId,DepotId,Quantite,Type)"
                    + "VALUES(@DomaineId,@Id,@MiseBtId,@LotId,@ProduitAdditionnelId,@DepotId,@Quantite,@Type)"))
                {
                    AlimenterParamMiseBtTirageDetail(commande, id, miseBtId, detail);
                    commande.ExecuteNonQuery();
                }

                if (brResult.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
            return brResult;
        }

        /// <summary>
        /// Inserts one liqueur tirage row; only quantity and type are stored, so the lot, product
        /// and depot columns are left out of the insert.
        /// </summary>
        internal static BusinessResult SauverMiseBtTirageDetail(Guid id, Guid miseBtId, MisesBtLiqueur detail)
        {
            var brResult = new BusinessResult();

            using (var gestionTransactionnelle = new GCDataAccessSession(brResult, typeof(MisesBtDAL)))
            {
                // The column list is shorter than in the additional-product insert, so the
                // parameter filler for liqueurs must set exactly these five parameters.
                using (var commande = gestionTransactionnelle.CreateSqlCommand("INSERT INTO GCGestCom.MiseBtTirageDetail(DomaineId,Id,MiseBtId,Quantite,Type)"
                    + "VALUES(@DomaineId,@Id,@MiseBtId,@Quantite,@Type)"))
                {
                    AlimenterParamMiseBtTirageDetail(commande, id, miseBtId, detail);
                    commande.ExecuteNonQuery();
                }

                if (brResult.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
            return brResult;
        }

        /// <summary>
        /// Fills the liqueur insert; Type is fixed to the liqueur value rather than taken from the
        /// object.
        /// </summary>
        private static void AlimenterParamMiseBtTirageDetail(DataAccessCommand commande, Guid id, Guid miseBtId, MisesBtLiqueur detail)
        {
            commande.SetParam("DomaineId", GCService.RenvoyerDomaine());
            commande.SetParam("Id", id);
            commande.SetParam("MiseBtId", miseBtId);
            commande.SetParam("Quantite", detail.Volume);
            commande.SetParam("Type", TypeAdditionEnum.Liqueur.GetDataValue());
        }

        /// <summary>
        /// Fills the additional-product insert. DepotId and LotId are passed as they are, so a null
        /// becomes a NULL column without the Guid.Empty mapping used elsewhere.
        /// </summary>
        private static void AlimenterParamMiseBtTirageDetail(DataAccessCommand commande, Guid id, Guid miseBtId, MisesBtProduitAdditionnel detail)
        {
            commande.SetParam("DomaineId", GCService.RenvoyerDomaine());
            commande.SetParam("Id", id);
            commande.SetParam("MiseBtId", miseBtId);
            commande.SetParam("DepotId", detail.DepotId);
            commande.SetParam("Quantite", detail.Volume);
            commande.SetParam("ProduitAdditionnelId", detail.ProduitAdditionnelId);
            commande.SetParam("LotId", detail.LotId);
            commande.SetParam("Type", TypeAdditionEnum.ProduitAdditionnel.GetDataValue());
        }

        /// <summary>
        /// Inserts one supply under a line. A supply whose Id is Guid.Empty receives a new Guid,
        /// written back to the object, which MettreAJourSuiteValorisation later uses as a key.
        /// </summary>
        private static void AjouterMisesBtFournitures(Guid misesBtDetailsId, MisesBtFournitures misesBtFournitures, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand("INSERT INTO GcGestCom.MiseBtFourniture "
                    + "(DomaineId, Id, MiseBtDetailId, ProduitId,  DepotId, EmplacementId, LotId, UniteStockId, TiersId, Quantite, Pmpa, QuantiteDispo) "
                    + "VALUES (@DOMAINEID, @MISEBTFOURNITUREID, @MISEBTDETAILID, @PRODUITID,  @DEPOTID, @EMPLACEMENTID, @LOTID, @UNITESTOCKID, @TIERSID, @QT, @PMPA, @QTDISPO) "))
                {
                    if (Guid.Empty.Equals(misesBtFournitures.Id))
                    {
                        misesBtFournitures.Id = Guid.NewGuid();
                    }

                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBtFournitures.MisesBtFournituresId.ParameterName, Guid.Empty.Equals(misesBtFournitures.Id) ? null : new Guid?(misesBtFournitures.Id));
                    command.SetParam(ParametresSQLStock.MisesBtDetails.MisesBtDetailsId.ParameterName, Guid.Empty.Equals(misesBtDetailsId) ? null : new Guid?(misesBtDetailsId));
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, Guid.Empty.Equals(misesBtFournitures.ProduitId) ? null : new Guid?(misesBtFournitures.ProduitId));
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, Guid.Empty.Equals(misesBtFournitures.DepotId) ? null : new Guid?(misesBtFournitures.DepotId));
                    command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, Guid.Empty.Equals(misesBtFournitures.EmplacementId) ? null : misesBtFournitures.EmplacementId);
                    command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, Guid.Empty.Equals(misesBtFournitures.LotId) ? null : misesBtFournitures.LotId);
                    command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, misesBtFournitures.UniteStockId);
                    // The supplier id goes to the TiersId column; ChargerFournitures reads it back
                    // into FournisseurId.
                    command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, Guid.Empty.Equals(misesBtFournitures.FournisseurId) ? null : misesBtFournitures.FournisseurId);  
                    command.SetParam(ParametresSQLStock.MisesBtFournitures.Qt.ParameterName, misesBtFournitures.Qt);
                    command.SetParam(ParametresSQLStock.MisesBtFournitures.Pmpa.ParameterName, misesBtFournitures.Pmpa);
                    command.SetParam(ParametresSQLStock.MisesBtFournitures.QtDispo.ParameterName, misesBtFournitures.QtDispo);

                    command.ExecuteNonQuery();

                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts one gap row of a run and gives it a new Guid when its Id is Guid.Empty.
        /// </summary>
        private static void AjouterMisesBtEcarts(Guid misesBtId, MisesBtEcarts misesBtEcarts, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand("INSERT INTO GcGestCom.MiseBtEcart "
                    + "(Id, MiseBtId, MiseBtMotifEcartId, DomaineId, Volume) "
                    + "VALUES (@MISEBTECARTID, @MISEBTID, @MISEBTMOTIFECARTID, @DOMAINEID, @VOLUME) "))
                {
                    if (Guid.Empty.Equals(misesBtEcarts.Id))
                    {
                        misesBtEcarts.Id = Guid.NewGuid();
                    }

                    command.SetParam(ParametresSQLStock.MisesBtEcarts.MisesBtEcartsId.ParameterName, Guid.Empty.Equals(misesBtEcarts.Id) ? null : new Guid?(misesBtEcarts.Id));
                    // The reason is the string code stored in MiseBtMotifEcartId and is passed
                    // without any empty-to-null mapping.
                    command.SetParam(ParametresSQL.MisesBtMotifsEcarts.MisesBtMotifsEcartsId.ParameterName, misesBtEcarts.MotifEcartId);
                    command.SetParam(ParametresSQLStock.MisesBtEcarts.Volume.ParameterName, misesBtEcarts.Volume);
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBtId) ? null : new Guid?(misesBtId));

                    command.ExecuteNonQuery();
                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts the header row. It sets misesBt.Id when empty, and Ajouter relies on that to
        /// return the new id.
        /// </summary>
        private static void AjouterMisesBt(MisesBt misesBt, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                // DtSysteme is set by the server through CURRENT_TIMESTAMP, not from the object;
                // Modifier refreshes it the same way.
                using (var command = gestionTransactionnelle.CreateSqlCommand("INSERT INTO GcGestCom.MiseBt "
                    + "(Id, NrPiece, Dt, DtSysteme, Commentaire, TiersId, SocieteId, ProduitId, MillesimeId, ProduitUtiliseDepotId, EmplacementId, CuveeId,Degre, LotId, VolEnCave, VolUtilise, PuUtilise, ProduitObtenuDepotId, DomaineId, MvtStockId, MvtComptaMatId, DtDebut,ProduitObtenuId, MillesimeObtenuId, CuveeObtenueId) "
                    + "VALUES (@MISEBTID, @NRPIECE, @DATE, CURRENT_TIMESTAMP, @COMMENTAIRE, @TIERSID, @SOCIETEID, @PRODUITID, @MILLESIMEID, @PRODUITUTILISEDEPOTID, @EMPLACEMENTID, @CUVEEID, @DEGRE, @LOTID, @VOLENCAVE, @VOLUTILISE, @PUUTILISE, @PRODUITOBTENUDEPOTID, @DOMAINEID, @MVTSTOCKID, @MVTCOMPTAMATID, @DTDEBUT, @ProduitObtenuId, @MillesimeObtenuId, @CuveeObtenueId) "))
                {
                    // After this the Id is never empty, so the null branch on the next line is not
                    // reached.
                    if (Guid.Empty.Equals(misesBt.Id))
                    {
                        misesBt.Id = Guid.NewGuid();
                    }

                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBt.Id) ? null : new Guid?(misesBt.Id));
                    command.SetParam(ParametresSQLStock.MisesBt.NrPiece.ParameterName, misesBt.NrPiece);
                    command.SetParam(ParametresSQLStock.MisesBt.Dt.ParameterName, misesBt.Dt);
                    command.SetParam(ParametresSQLStock.MisesBt.Commentaire.ParameterName, misesBt.Commentaire);
                    command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, Guid.Empty.Equals(misesBt.EmbouteilleurId) ? null : misesBt.EmbouteilleurId);
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, Guid.Empty.Equals(misesBt.SocieteId) ? null : new Guid?(misesBt.SocieteId));
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, Guid.Empty.Equals(misesBt.ProduitUtiliseId) ? null : new Guid?(misesBt.ProduitUtiliseId));
                    command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, Guid.Empty.Equals(misesBt.MillesimeId) ? null : misesBt.MillesimeId);
                    command.SetParam(ParametresSQLStock.MisesBt.ProduitUtiliseDepotId.ParameterName, Guid.Empty.Equals(misesBt.ProduitUtiliseDepotId) ? null : new Guid?(misesBt.ProduitUtiliseDepotId));
                    command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, Guid.Empty.Equals(misesBt.EmplacementUtiliseId) ? null : misesBt.EmplacementUtiliseId);
                    command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, Guid.Empty.Equals(misesBt.CuveeUtiliseId) ? null : misesBt.CuveeUtiliseId);
                    command.SetParam(ParametresSQLStock.MisesBt.Degre.ParameterName, misesBt.Degre);
                    command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, Guid.Empty.Equals(misesBt.LotUtiliseId) ? null : misesBt.LotUtiliseId);
                    command.SetParam(ParametresSQLStock.MisesBt.VolEnCave.ParameterName, misesBt.VolEnCave);
                    command.SetParam(ParametresSQLStock.MisesBt.VolUtilise.ParameterName, misesBt.VolUtilise);
                    command.SetParam(ParametresSQLStock.MisesBt.PuUtilise.ParameterName, misesBt.PuUtilise);
                    command.SetParam(ParametresSQLStock.MisesBt.ProduitObtenuDepotId.ParameterName, Guid.Empty.Equals(misesBt.VinObtenuDepotId) ? null : new Guid?(misesBt.VinObtenuDepotId));
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, Guid.Empty.Equals(misesBt.MvtStockId) ? null : new Guid?(misesBt.MvtStockId));
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, Guid.Empty.Equals(misesBt.MvtComptaMatId) ? null : new Guid?(misesBt.MvtComptaMatId));
                    command.SetParam(ParametresSQLStock.MisesBt.DtDebut.ParameterName, misesBt.DtDebut);
                    command.SetParam(ParametresSQLStock.MisesBt.ProduitObtenuId.ParameterName, Guid.Empty.Equals(misesBt.ProduitObtenuId) ? null : misesBt.ProduitObtenuId);
                    command.SetParam(ParametresSQLStock.MisesBt.MillesimeObtenuId.ParameterName, Guid.Empty.Equals(misesBt.MillesimeObtenuId) ? null : misesBt.MillesimeObtenuId);
                    command.SetParam(ParametresSQLStock.MisesBt.CuveeObtenueId.ParameterName, Guid.Empty.Equals(misesBt.CuveeObtenueId) ? null : misesBt.CuveeObtenueId);

                    command.ExecuteNonQuery();
                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes every supply and then every line of one run. The order matters: the supply
        /// delete finds its rows through MiseBtDetail.MiseBtId, so deleting the lines first would
        /// leave the supplies behind.
        /// </summary>
        private static void SupprimerMisesBtDetails(Guid misesBtId, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {

                // The join restricts the delete to supplies whose line belongs to this run in this
                // domain.
                using (var command = gestionTransactionnelle.CreateSqlCommand("DELETE GcGestCom.MiseBtFourniture "
                    + "FROM GcGestCom.MiseBtFourniture F INNER JOIN GcGestCom.MiseBtDetail D ON D.DomaineId = F.DomaineId and D.Id = F.MiseBtDetailId " // ; Anomalie C GC Tk134167
                    + " WHERE F.DomaineId=@DOMAINEID AND D.MiseBtId=@MISEBTID"))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBtId) ? null : new Guid?(misesBtId));
                    command.ExecuteNonQuery();
                }

                // Line rows are removed only after their supplies are gone.
                using (var command = gestionTransactionnelle.CreateSqlCommand("DELETE GcGestCom.MiseBtDetail FROM "
                    + "GcGestCom.MiseBtDetail WHERE DomaineId=@DOMAINEID AND MiseBtId=@MISEBTID  "))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBtId) ? null : new Guid?(misesBtId));
                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

        }
        /// <summary>
        /// Deletes all gap rows of one run; both Modifier and Supprimer call it before reinserting
        /// or deleting the header.
        /// </summary>
        private static void SupprimerMisesBtEcarts(Guid misesBtId, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {

                using (var command = gestionTransactionnelle.CreateSqlCommand("DELETE FROM "
                    + "GcGestCom.MiseBtEcart "
                    + " WHERE DomaineId=@DOMAINEID " //; Anomalie F Tk134717
                    + " AND MiseBtId=@MISEBTID")) //; Anomalie F Tk134717
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBtId) ? null : new Guid?(misesBtId));
                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes the header row after removing its manufacturing-order link. The link delete
        /// reports into its own result, which is merged here, and the header delete still runs
        /// afterward.
        /// </summary>
        private static void SupprimerMisesBt(Guid misesBtId, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {
                //; C 134697 Gc V13.60.000 Gestion des mises en bouteilles et des BSO rattachés à un OF //; Début
                gestionErreurs.Merge(SupprimerMisesBtOrdreFabrication(misesBtId));
                //; C 134697 Gc V13.60.000 Gestion des mises en bouteilles et des BSO rattachés à un OF //; Fin

                using (var command = gestionTransactionnelle.CreateSqlCommand("DELETE FROM "
                    + "GcGestCom.MiseBt " //; Anomalie C Tk134167
                    + " WHERE  Id=@MISEBTID AND DomaineId = @DOMAINEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBtId) ? null : new Guid?(misesBtId));
                    command.ExecuteNonQuery();

                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

        }

        /// <summary>
        /// Removes the link between a run and its manufacturing order. A run without a link deletes
        /// nothing and still succeeds.
        /// </summary>
        private static BusinessResult SupprimerMisesBtOrdreFabrication(Guid misesBtId) //; C 134697 Gc V13.60.000 Gestion des mises en bouteilles et des BSO rattachés à un OF
        {
            var br = new BusinessResult();

            using (var gestionTransactionnelle = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {
                var query = new StringBuilder();
                query.Append("DELETE FROM GCGestCom.OrdreFabricationMiseBt ");
                query.Append("WHERE MiseBtId = @MISESBTID ");
                query.Append("AND DomaineId = @DOMAINEID ");

                using (var command = gestionTransactionnelle.CreateSqlCommand(query.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("MISESBTID", misesBtId));

                    command.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Rewrites every header column from the object, including NrPiece, and stamps DtSysteme
        /// with the server time. The row is matched by domain and Id, so an unknown Id updates
        /// nothing and reports no error here.
        /// </summary>
        private static void ModifierMisesBt(MisesBt misesBt, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {

                // The SET list mirrors the insert column list except Id, DomaineId and DtSysteme;
                // a new header column must be added to both statements and to the loader.
                using (var command = gestionTransactionnelle.CreateSqlCommand("UPDATE GcGestCom.MiseBt Set "
                    + "NrPiece=@NRPIECE, "
                    + "Dt=@DATE, "
                    + "DtDebut=@DTDEBUT, "
                    + "DtSysteme=CURRENT_TIMESTAMP, "
                    + "Commentaire=@COMMENTAIRE, "
                    + "TiersId=@TIERSID, "
                    + "SocieteId=@SOCIETEID, "
                    + "ProduitId=@PRODUITID, "
                    + "MillesimeId=@MILLESIMEID, "
                    + "ProduitUtiliseDepotId=@PRODUITUTILISEDEPOTID, "
                    + "EmplacementId=@EMPLACEMENTID, "
                    + "CuveeId=@CUVEEID, "
                    + "Degre=@DEGRE, "
                    + "LotId=@LOTID, "
                    + "VolEnCave=@VOLENCAVE, "
                    + "VolUtilise=@VOLUTILISE, "
                    + "PuUtilise=@PUUTILISE, "
                    + "ProduitObtenuDepotId=@PRODUITOBTENUDEPOTID, "
                    + "MvtStockId=@MVTSTOCKID, "
                    + "MvtComptaMatId=@MVTCOMPTAMATID, "
                    + "ProduitObtenuId = @ProduitObtenuId, "
                    + "MillesimeObtenuId = @MillesimeObtenuId, "
                    + "CuveeObtenueId = @CuveeObtenueId "
                    + " WHERE (DomaineId=@DOMAINEID) AND (Id=@MISEBTID)"))
                {
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBt.Id) ? null : new Guid?(misesBt.Id));
                    command.SetParam(ParametresSQLStock.MisesBt.NrPiece.ParameterName, misesBt.NrPiece);
                    command.SetParam(ParametresSQLStock.MisesBt.Dt.ParameterName, misesBt.Dt);
                    command.SetParam(ParametresSQLStock.MisesBt.DtDebut.ParameterName, misesBt.DtDebut);
                    command.SetParam(ParametresSQLStock.MisesBt.Commentaire.ParameterName, misesBt.Commentaire);
                    command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, Guid.Empty.Equals(misesBt.EmbouteilleurId) ? null : misesBt.EmbouteilleurId);
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, Guid.Empty.Equals(misesBt.SocieteId) ? null : new Guid?(misesBt.SocieteId));
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, Guid.Empty.Equals(misesBt.ProduitUtiliseId) ? null : new Guid?(misesBt.ProduitUtiliseId));
                    command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, Guid.Empty.Equals(misesBt.MillesimeId) ? null : misesBt.MillesimeId);
                    command.SetParam(ParametresSQLStock.MisesBt.ProduitUtiliseDepotId.ParameterName, Guid.Empty.Equals(misesBt.ProduitUtiliseDepotId) ? null : new Guid?(misesBt.ProduitUtiliseDepotId));
                    command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, Guid.Empty.Equals(misesBt.EmplacementUtiliseId) ? null : misesBt.EmplacementUtiliseId);
                    command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, Guid.Empty.Equals(misesBt.CuveeUtiliseId) ? null : misesBt.CuveeUtiliseId);
                    command.SetParam(ParametresSQLStock.MisesBt.Degre.ParameterName, misesBt.Degre);
                    command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, Guid.Empty.Equals(misesBt.LotUtiliseId) ? null : misesBt.LotUtiliseId);
                    command.SetParam(ParametresSQLStock.MisesBt.VolEnCave.ParameterName, misesBt.VolEnCave);
                    command.SetParam(ParametresSQLStock.MisesBt.VolUtilise.ParameterName, misesBt.VolUtilise);
                    command.SetParam(ParametresSQLStock.MisesBt.PuUtilise.ParameterName, misesBt.PuUtilise);
                    command.SetParam(ParametresSQLStock.MisesBt.ProduitObtenuDepotId.ParameterName, Guid.Empty.Equals(misesBt.VinObtenuDepotId) ? null : new Guid?(misesBt.VinObtenuDepotId));
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, Guid.Empty.Equals(misesBt.MvtStockId) ? null : new Guid?(misesBt.MvtStockId));
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, Guid.Empty.Equals(misesBt.MvtComptaMatId) ? null : new Guid?(misesBt.MvtComptaMatId));
                    command.SetParam(ParametresSQLStock.MisesBt.ProduitObtenuId.ParameterName, Guid.Empty.Equals(misesBt.ProduitObtenuId) ? null : misesBt.ProduitObtenuId);
                    command.SetParam(ParametresSQLStock.MisesBt.MillesimeObtenuId.ParameterName, Guid.Empty.Equals(misesBt.MillesimeObtenuId) ? null : misesBt.MillesimeObtenuId);
                    command.SetParam(ParametresSQLStock.MisesBt.CuveeObtenueId.ParameterName, Guid.Empty.Equals(misesBt.CuveeObtenueId) ? null : misesBt.CuveeObtenueId);

                    command.ExecuteNonQuery();
                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Writes the header row without changing it, before Supprimer deletes the children.
        /// </summary>
        private static void ReserverMisesBt(MisesBt misesBt, BusinessResult gestionErreurs)
        {
            using (var gestionTransactionnelle = new GCDataAccessSession(gestionErreurs, typeof(MisesBtDAL)))
            {

                // Id is set to its own value, so the statement changes no data and only updates
                // the matching row.
                using (var command = gestionTransactionnelle.CreateSqlCommand("UPDATE GcGestCom.MiseBt Set "
                    + "Id=@MISEBTID "
                    + " WHERE (DomaineId = @DOMAINEID) AND (Id=@MISEBTID)"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, Guid.Empty.Equals(misesBt.Id) ? null : new Guid?(misesBt.Id));

                    command.ExecuteNonQuery();
                }
                if (gestionErreurs.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode qu permet de vérifier si un enregistrement existe pour l'ID spécifié
        /// </summary>
        /// <param name="id">ID à valider</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        public static bool Exister(Guid id, BusinessResult gestionErreurs)
        {
            // The helper receives the MiseBtId parameter definition and fills it with id; the
            // domain parameter is filled by the helper.
            return AdministrationBDD.ExisterElementDansTable<Guid>(id,
                ParametresSQLStock.MisesBt.MiseBtId,
                "SELECT Id FROM GcGestCom.MiseBt WHERE DomaineId = @DOMAINEID AND Id=@MISEBTID",
                gestionErreurs);
        }

        /// <summary>
        /// Retourne True si le lot est utilisé
        /// </summary>
        /// <remarks>
        ///  Utilisé pour l'affichage d'un message
        /// </remarks>
        public static BusinessResult<bool> ExisterLotDansAutreMise(Guid miseBtId, Guid lotId, out int nrPiece)
        {
            // Reports whether a lot appears on a line of any other run, and gives one such run's
            // piece number through nrPiece, which stays 0 when the lot is not found elsewhere.
            var br = new BusinessResult<bool>();
            nrPiece = 0;

            using (var gestionTransactionnelle = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {
                // The IF EXISTS form always returns one row holding 1 or 0, so the cast to int on
                // the next read is safe for both answers.
                using (var command = gestionTransactionnelle.CreateSqlCommand("IF EXISTS (SELECT Id FROM GCGestCom.MiseBtDetail WHERE DomaineId = @DOMAINEID AND MiseBtId <> @MISEBTID AND LotId = @LOTID) SELECT 1 ELSE SELECT 0 "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, miseBtId);
                    command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, lotId);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            br.Value = (int)reader[0] == 1;
                        }
                    }
                }

                // The piece number is fetched only when the lot was found, which saves the join in
                // the common case.
                if (br.Value)
                {
                    // TOP 1 without ORDER BY, so when the lot is on several other runs, which
                    // run's number is returned is left to the server.
                    using (var command = gestionTransactionnelle.CreateSqlCommand("SELECT TOP 1 m.NrPiece "
                        + "FROM GCGestCom.MiseBt m "
                        + "INNER JOIN GCGestCom.MiseBtDetail md on md.DomaineId = m.DomaineId and md.MiseBtId = m.Id "
                        + "WHERE m.DomaineId = @DOMAINEID AND md.LotId = @LOTID AND md.MiseBtId <> @MISEBTID "))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, lotId);
                        command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, miseBtId);

                        using (var reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                nrPiece = (int)reader[0];
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Tells whether a container code is already used on another run. It returns that run's
        /// piece number, and in compteur the highest numeric suffix found on codes starting with
        /// the same text.
        /// </summary>
        public static BusinessResult<bool> ExisterCodeContenant(string codeContenant, Guid miseBtId, out int compteur, out int nrPiece)
        {
            var br = new BusinessResult<bool>();
            compteur = 0;
            nrPiece = 0;

            using (var gestionTransactionnelle = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {
                // The lookup excludes the current run (md.MiseBtId <> @MISEBTID), so re-saving a
                // run does not report its own codes.
                using (var command = gestionTransactionnelle.CreateSqlCommand("SELECT TOP 1 m.NrPiece "
                    + "FROM GCGestCom.MiseBt m "
                    + "INNER JOIN GCGestCom.MiseBtDetail md on md.DomaineId = m.DomaineId and md.MiseBtId = m.Id "
                    + "WHERE md.CodeContenant = @CODECONTENANT AND m.DomaineId = @DOMAINEID AND md.MiseBtId <> @MISEBTID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MisesBtDetails.CodeContenant.ParameterName, codeContenant);
                    command.SetParam(ParametresSQLStock.MisesBt.MiseBtId.ParameterName, miseBtId);

                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            nrPiece = (int)reader[0];
                            br.Value = true;
                        }
                    }
                }

                // The suffix scan runs only after a clash was found; otherwise compteur stays 0.
                if (br.Value)
                {
                    // The prefix query does not exclude the current run, so the current run's own
                    // codes also count toward the highest suffix.
                    using (var command = gestionTransactionnelle.CreateSqlCommand("SELECT CodeContenant FROM GCGestCom.MiseBtDetail WHERE DomaineId = @DOMAINEID AND CodeContenant Like @CODECONTENANT "))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLStock.MisesBtDetails.CodeContenant.ParameterName, codeContenant + "%");

                        using (var reader = command.ExecuteReader())
                        {
                            var listeCompteur = new List<int>();
                            while (reader.Read())
                            {
                                var comp = (string)reader[0];
                                // The suffix is the text after the last underscore. For the code
                                // "ABC": "ABC_3" gives 3, "ABC_12" gives 12, "ABC" has no
                                // underscore and is skipped, and "ABC_x" fails to parse and is
                                // skipped, so compteur ends at 12.
                                var index = comp.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
                                if (index != -1)
                                {
                                    comp = comp.Substring(index + 1);
                                    int test;
                                    if (Int32.TryParse(comp, out test))
                                    {
                                        listeCompteur.Add(test);
                                    }
                                }
                            }

                            // Max is taken only on a non-empty list, since Max on an empty
                            // sequence would throw; compteur keeps 0 when no suffix parsed.
                            if (!listeCompteur.IsNullOrEmpty())
                                compteur = listeCompteur.Max(); 
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Writes new prices after a valuation. It first pairs each line and supply with the
        /// stock-movement line it produced, then updates prices on the run tables and on the paired
        /// MvtStockDetail rows. Lines or supplies without a pair keep their stock line unchanged.
        /// </summary>
        public static void MettreAJourSuiteValorisation(MisesBt miseBt, BusinessResult br)
        {
            Requires.NotNull(br, "br");
            Requires.NotNull(miseBt, "miseBt");

            using (var transac = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {

                // The stock movement is loaded through the run's MvtStockId, so the run must
                // already have one.
                var mvtStock = MvtStockDAL.ChargerMvtStock(miseBt.MvtStockId, br);
                Dictionary<Guid, Guid?> dictionnaireDetailConsommationCorrespondante = new Dictionary<Guid, Guid?>();
                Dictionary<Guid, Guid?> dictionnaireFournitureConsommationCorrespondante = new Dictionary<Guid, Guid?>();

                foreach (var detail in miseBt.Details)
                {
                    // A line pairs with the first incoming stock line with the same product,
                    // packaging, lot and quantity. Quantities are compared as doubles with ==, so
                    // 120 matches only 120 exactly. Two lines with identical values pair with the
                    // same stock line.
                    var corresp = mvtStock.MvtStockDetail.FirstOrDefault(mvt => string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree)
                        && mvt.ProduitId.Equals(detail.ProduitId)
                        && mvt.CondiId.Equals(detail.CondiId)
                        && mvt.LotId.Equals(detail.LotId)
                        && mvt.Quantite == Convert.ToDouble(detail.Quantite)
                        );

                    if (corresp != null)
                    {
                        // Dictionary.Add throws if a line Id comes twice; line ids are unique
                        // within a run.
                        dictionnaireDetailConsommationCorrespondante.Add(detail.Id, corresp.Id);

                        // The candidate stock lines for a line's supplies are the outgoing stock
                        // lines whose parent is the line's paired incoming stock line.
                        var listeMvtFils = mvtStock.MvtStockDetail.FindAll(mvt => string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie) && mvt.ParentMvtStockDetailId.Equals(corresp.Id));

                        foreach (var fourniture in detail.Fournitures)
                        {
                            // A supply pairs on product, lot, stock unit and quantity. The static
                            // Equals keeps the unit comparison working when either unit is null.
                            var corrFourniture = listeMvtFils.FirstOrDefault(mvt =>
                                mvt.ProduitId.Equals(fourniture.ProduitId)
                                && mvt.LotId.Equals(fourniture.LotId)
                                //; F 136601 Missions hotline Manager V13.50.001
                                && Equals(mvt.UniteStockId, fourniture.UniteStockId)
                                && mvt.Quantite == Convert.ToDouble(fourniture.Qt)
                                );

                            if (corrFourniture != null)
                            {
                                dictionnaireFournitureConsommationCorrespondante.Add(fourniture.Id, corrFourniture.Id);
                            }
                        }
                    }
                }

                // The run's own price is updated first, without depending on any pairing.
                using (var cmd = transac.CreateSqlCommand("UPDATE GCGestCom.MiseBt SET PuUtilise=@PUUTILISE WHERE Id=@ID AND DomaineId = @DOMAINEID"))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, miseBt.Id);
                    cmd.SetParam(ParametresSQLStock.MisesBt.PuUtilise.ParameterName, miseBt.PuUtilise);
                    cmd.ExecuteNonQuery();
                }
                // Every line price is written to MiseBtDetail, paired or not.
                foreach (var detail in miseBt.Details)
                {
                    using (var cmd = transac.CreateSqlCommand("UPDATE GCGestCom.MiseBtDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE Id=@ID AND DomaineId = @DOMAINEID"))
                    {
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, detail.Id);
                        cmd.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, detail.PrixUnitaire);
                        cmd.ExecuteNonQuery();
                    }

                    // Only paired lines update a stock line. Their supplies are handled inside
                    // this block, so supplies of an unpaired line keep their old Pmpa in
                    // MiseBtFourniture.
                    if (dictionnaireDetailConsommationCorrespondante.ContainsKey(detail.Id))
                    {
                        using (var cmd = transac.CreateSqlCommand("UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE Id=@ID AND DomaineId = @DOMAINEID"))
                        {
                            cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, dictionnaireDetailConsommationCorrespondante[detail.Id].Value);
                            cmd.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, detail.PrixUnitaire);
                            cmd.ExecuteNonQuery();
                        }


                        // Each supply's Pmpa is stored on the supply row and, when the supply was
                        // paired, copied into PrixUnitaire of its outgoing stock line.
                        foreach (var fourniture in detail.Fournitures)
                        {
                            using (var cmd = transac.CreateSqlCommand("UPDATE GCGestCom.MiseBtFourniture SET Pmpa=@PMPA WHERE Id=@ID AND DomaineId = @DOMAINEID"))
                            {
                                cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, fourniture.Id);
                                cmd.SetParam(ParametresSQLStock.FabricationFourniture.Pmpa.ParameterName, fourniture.Pmpa);
                                cmd.ExecuteNonQuery();
                            }

                            // The paired stock line receives the supply's Pmpa as its unit price.
                            if (dictionnaireFournitureConsommationCorrespondante.ContainsKey(fourniture.Id))
                            {
                                using (var cmd = transac.CreateSqlCommand("UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE WHERE Id=@ID AND DomaineId = @DOMAINEID"))
                                {
                                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                    cmd.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, fourniture.Pmpa);
                                    cmd.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, dictionnaireFournitureConsommationCorrespondante[fourniture.Id].Value);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    transac.Complete();
                }
            }
        }

        /// <summary>
        /// Renvoyer l'Id des mvtStock et mvtCompta de la mise en bouteille  
        /// </summary>
        public static void RenvoyerIdMvt(Guid miseBtId, out Guid? mvtStockId, out Guid? mvtComptaMatId, Lanlavik.Data.BusinessResult gestionErreur)
        {
            // Each id comes from its own query on the same run row; a missing run or a NULL column
            // gives null for that id.
            mvtComptaMatId = AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(
                "SELECT MvtComptaMatId as Result FROM GCGestCom.MiseBt  WHERE DomaineId = @DOMAINEID AND Id = @ID",
                miseBtId, gestionErreur);

            mvtStockId = AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(
                "SELECT MvtStockId as Result FROM GCGestCom.MiseBt  WHERE DomaineId = @DOMAINEID AND Id = @ID",
                miseBtId, gestionErreur);
        }

        /// <summary>
        /// Retourne la liste des Id des mises en bouteille ayant un mouvement de stock sur le produit (et le lot) donné.
        /// </summary>
        /// <param name="fournitureId">Id du produit</param>
        /// <param name="lotId">Id du lot</param>
        public static BusinessResult<List<Guid>> DonnerMisesBtIdsParFournitureIdEtLotId(Guid fournitureId, Guid? lotId)
        {
            var retour = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                // The chain goes from a stock line to its movement and then to the run holding
                // that movement through MvtStockId. There is no DISTINCT, so a run with several
                // matching stock lines appears once per line.
                var cmdText =
                    @"SELECT mise.Id AS MiseBtId " +
                      "FROM GCGestCom.MvtStockDetail msd " +
                      "INNER JOIN GCGestCom.MvtStock ms ON (ms.DomaineId=msd.DomaineId) AND (ms.Id=msd.MvtStockId) " +
                      "INNER JOIN GCGestCom.MiseBt mise ON (mise.DomaineId=ms.DomaineId) AND (mise.MvtStockId=ms.Id) " +
                      "WHERE (msd.DomaineId=@DOMAINEID) AND (msd.ProduitId=@PRODUITID)";

                // With no lot given, the lot filter is left out and lines of any lot match,
                // including lines without a lot. The parameter is added under the same condition
                // as the SQL text.
                if (lotId.HasValue)
                {
                    cmdText += " AND (msd.LotId=@LOTID)";
                }

                using (var command = gestionTransactionnelle.CreateSqlCommand(cmdText))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@PRODUITID", fournitureId);
                    if (lotId.HasValue)
                    {
                        command.SetParam("@LOTID", lotId);
                    }

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            retour.Value.Add(reader.GetGuidValue("MiseBtId"));
                        }
                    }
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Retourner la liste des Id des contenants utiliser pour la Mise en Bouteille
        /// </summary>
        /// <param name="mvtComptaMatId"></param>
        public static BusinessResult<List<Guid>> ChargerContenantsIdParMvtComptaMatId(Guid mvtComptaMatId)
        {
            var retour = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                // Lists the container ids of every run tied to one regulatory-accounting movement.
                var cmdText = new StringBuilder();
                cmdText.Append("SELECT msmdc.ContenantId ");
                cmdText.Append("FROM GCGestCom.MiseBt m ");
                cmdText.Append("INNER JOIN GCGestCom.MiseBtDetail d ON d.DomaineId = m.DomaineId AND d.MiseBtId = m.Id ");
                // The stock business detail is joined on the same Id as the run line, so line ids
                // double as business-detail ids; lines without containers give no row.
                cmdText.Append("INNER JOIN GCGestCom.MvtStockMetierDetail msmd ON msmd.DomaineId = d.DomaineId AND msmd.Id = d.Id ");
                cmdText.Append("INNER JOIN GCGestCom.MvtStockMetierDetailContenant msmdc ON msmdc.DomaineId = msmd.DomaineId AND msmdc.MvtStockMetierDetailId = msmd.Id ");
                cmdText.Append("WHERE m.DomaineId = @DOMAINEID AND m.MvtComptaMatId = @MVTCOMPTAMATID ");

                using (var command = gestionTransactionnelle.CreateSqlCommand(cmdText.ToString()))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@MVTCOMPTAMATID", mvtComptaMatId);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            retour.Value.Add(reader.GetGuidValue("ContenantId"));
                        }
                    }
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Loads every run of the domain in two stages: one query for the ids, then a full
        /// ChargerParId for each one, which runs the dependent queries once per run.
        /// </summary>
        public static BusinessResult<List<MisesBt>> ChargerMisesBt()
        {
            var br = new BusinessResult<List<MisesBt>>();
            var brMiseBt = new BusinessResult();
            var retour = new List<MisesBt>();

            List<Guid> listId = new List<Guid>();

            using (var gestionTransactionnelle = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {
                string cmdText = "SELECT mb.Id "
                              + "FROM GCGestCom.MiseBt mb "
                              + "WHERE (mb.DomaineId = @DOMAINEID)";

                using (var command = gestionTransactionnelle.CreateSqlCommand(cmdText))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listId.Add(reader.GetValue<Guid>("Id"));
                        }
                    }
                }

                // All runs share brMiseBt, whose state is merged into br after each load. A run is
                // added only when brMiseBt reports success and the run was found.
                foreach (var Id in listId)
                {
                    var mbt = ChargerParId(Id, brMiseBt);
                    br.Merge(brMiseBt);

                    if (brMiseBt.IsSuccess && mbt != null)
                    {
                        retour.Add(mbt);
                    }
                }

                if (br.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            br.Value = retour;
            return br;
        }

        /// <summary>
        /// Loads fully every run whose used and obtained depots both belong to the run's company,
        /// optionally restricted to a tax warehouse and a date window.
        /// </summary>
        public static BusinessResult<List<MisesBt>> ChargerMisesBtParEntrFiscDate(Guid? entrFiscId, DateTime? dateMin, DateTime? dateMax)
        {
            var br = new BusinessResult<List<MisesBt>>();
            var brMiseBt = new BusinessResult();
            var retour = new List<MisesBt>();

            List<Guid> listId = new List<Guid>();
            // The two INNER JOINs on DepotSociete drop any run whose used depot or obtained depot
            // is not linked to the run's company.
            string cmdText = "SELECT mb.Id "
                           + "FROM GCGestCom.MiseBt mb "
                           + "INNER JOIN GCGestCom.DepotSociete ds ON ds.DomaineId = mb.DomaineId AND ds.SocieteId = mb.SocieteId AND ds.DepotId = mb.ProduitUtiliseDepotId "
                           + "INNER JOIN GCGestCom.DepotSociete ds2 ON ds2.DomaineId = mb.DomaineId AND ds2.SocieteId = mb.SocieteId AND ds2.DepotId = mb.ProduitObtenuDepotId "
                           + "WHERE mb.DomaineId = @DOMAINEID ";

            // The tax-warehouse filter applies to the used-product depot (ds) only.
            if (!GuidHelper.IsNullOrEmpty(entrFiscId))
            {
                cmdText += "AND ds.EntrFiscId = @ENTRFISCID ";
            }

            // The lower bound is exclusive and the upper bound inclusive: dateMin 1 March and
            // dateMax 31 March select Dt after 1 March and up to 31 March.
            if (dateMin.HasValue)
            {
                cmdText += "AND mb.Dt > @DATEMIN ";
            }

            if (dateMax.HasValue)
            {
                cmdText += "AND mb.Dt <= @DATEMAX";
            }

            // Each SQL condition above is paired below with its parameter under the same test, so
            // the text and the parameters must change together.
            using (var gestionTransactionnelle = new GCDataAccessSession(br, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand(cmdText))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

                    if (!GuidHelper.IsNullOrEmpty(entrFiscId))
                    {
                        command.SetParam("@ENTRFISCID", entrFiscId);
                    }

                    if (dateMin.HasValue)
                    {
                        command.SetParam("@DATEMIN", dateMin);
                    }

                    if (dateMax.HasValue)
                    {
                        command.SetParam("@DATEMAX", dateMax);
                    }

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listId.Add(reader.GetValue<Guid>("Id"));
                        }
                    }
                }

                foreach (var id in listId)
                {
                    var mbt = ChargerParId(id, brMiseBt);
                    br.Merge(brMiseBt);

                    if (brMiseBt.IsSuccess && mbt != null)
                    {
                        retour.Add(mbt);
                    }
                }

                if (br.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            br.Value = retour;
            return br;
        }

        /// <summary>
        /// Appends to the caller's lists the line ids, tirage ids and stock-movement ids of one
        /// company's runs dated on or before the cut-off. The lists are filled, not cleared.
        /// </summary>
        public static BusinessResult ChargerMisesBtDetailIdAPurger(DateTime dtSuppression, Guid societeId, List<Guid> listeDetailsId, List<Guid> listeMvtStockId)
        {
            Requires.NotNull(listeDetailsId, "listeDetailsId");
            Requires.NotNull(listeMvtStockId, "listeMvtStockId");
            var retour = new BusinessResult();

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                // Both child tables are INNER JOINed, so a run with no tirage row yields nothing,
                // and a run with 3 lines and 2 tirage rows yields 6 rows, each id being appended
                // several times.
                var cmdText = "SELECT mbd.Id AS MiseBtDetailId, mbtt.Id AS MiseBtTirageDetailId, mb.MvtStockId "
                    + "FROM GCGestCom.MiseBt mb "
                    + "INNER JOIN GCGestCom.MiseBtDetail mbd ON mbd.DomaineId = mb.DomaineId AND mbd.MiseBtId = mb.Id "
                    + "INNER JOIN GCGestCom.MiseBtTirageDetail mbtt ON mbtt.DomaineId = mb.DomaineId AND mbtt.MiseBtId = mb.Id "
                    + "WHERE mb.DomaineId = @DOMAINEID AND mb.SocieteId = @SOCIETEID AND mb.Dt <= @DTSUP";

                using (var command = gestionTransactionnelle.CreateSqlCommand(cmdText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);  
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Line ids and tirage ids go into the same list.
                            listeDetailsId.Add(reader.GetGuidValue("MiseBtDetailId"));
                            listeDetailsId.Add(reader.GetGuidValue("MiseBtTirageDetailId"));
                            listeMvtStockId.Add(reader.GetGuidValue("MvtStockId"));
                        }
                    }
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Deletes the tirage rows of runs in the purge range. It joins through MiseBt, so it must
        /// run before PurgerHistoriqueMisesBt removes those headers.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMisesBtTirageDetail(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                var commandeSql = "DELETE me FROM GCGestCom.MiseBtTirageDetail me "
                    + "INNER JOIN GCGestCom.MiseBt m ON m.DomaineId = me.DomaineId AND m.Id = me.MiseBtId "
                    + "WHERE me.DomaineId = @DOMAINEID AND m.SocieteId = @SOCIETEID AND m.Dt <= @DTSUP";

                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Deletes the gap rows of runs in the purge range. Like the tirage purge, it must run
        /// while the headers still exist.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMisesBtEcart(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                var commandeSql = "DELETE me FROM GCGestCom.MiseBtEcart me "
                    + "INNER JOIN GCGestCom.MiseBt m ON m.DomaineId = me.DomaineId AND m.Id = me.MiseBtId "
                    + "WHERE me.DomaineId = @DOMAINEID AND m.SocieteId = @SOCIETEID AND m.Dt <= @DTSUP";

                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Deletes the supplies of runs in the purge range by going through their line and then the
        /// header, so it must run before both the line purge and the header purge.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMisesBtFourniture(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                var commandeSql = "DELETE mf FROM GCGestCom.MiseBtFourniture mf "
                    + "INNER JOIN GCGestCom.MiseBtDetail md ON md.DomaineId = mf.DomaineId AND md.Id = mf.MiseBtDetailId "
                    + "INNER JOIN GCGestCom.MiseBt m ON m.DomaineId = md.DomaineId AND m.Id = md.MiseBtId "
                    + "WHERE mf.DomaineId = @DOMAINEID AND m.SocieteId = @SOCIETEID AND m.Dt <= @DTSUP";

                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Deletes the lines of runs in the purge range; run it after the supply purge and before
        /// the header purge.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMisesBtDetail(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult();
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                var commandeSql = "DELETE md FROM GCGestCom.MiseBtDetail md "
                    + "INNER JOIN GCGestCom.MiseBt m ON m.DomaineId = md.DomaineId AND m.Id = md.MiseBtId "
                    + "WHERE md.DomaineId = @DOMAINEID AND m.SocieteId = @SOCIETEID AND m.Dt <= @DTSUP";

                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Deletes the headers in the purge range and returns the number of rows removed. Run it
        /// last, since every child purge finds its rows by joining to these headers.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueMisesBt(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult<int>();
            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                var commandeSql = "DELETE FROM GCGestCom.MiseBt WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // CommandResult is the affected-row count of the DELETE.
                    retour.Value = command.ExecuteNonQuery()
                       .CommandResult;
                }

                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
        }
        /// <summary>
        /// Counts the headers that PurgerHistoriqueMisesBt would delete with the same arguments,
        /// since both use the same WHERE clause and parameters.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var retour = new BusinessResult<int>();

            var commandeSql = @"SELECT COUNT(1) FROM GCGestCom.MiseBt WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (var gestionTransactionnelle = new GCDataAccessSession(retour, typeof(MisesBtDAL)))
            {
                using (var command = gestionTransactionnelle.CreateSqlCommand(commandeSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // A NULL scalar result becomes 0 through GetValueOrDefault.
                    retour.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }
                if (retour.IsSuccess)
                {
                    gestionTransactionnelle.Complete();
                }
            }

            return retour;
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
