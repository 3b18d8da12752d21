/*
 * Stores, loads, changes and deletes miscellaneous stock movements: header rows in
 * GCGestCom.MvtDivers and their line rows in GCGestCom.MvtDiversDetail, with every query scoped to
 * the domain returned by GCService.RenvoyerDomaine. Most public methods open a GCDataAccessSession
 * bound to a BusinessResult, run one or more commands and call Complete only when that result
 * still reports success; ExisterMvtDivers and RenvoyerInfosMvtDivers instead hand their query to
 * AdministrationBDD helpers. Writes go through two RemplirParametreSql overloads, one for the
 * header and one for a line, which turn empty ids into NULL parameters. Ajouter and Modifier write
 * the header first and then insert each line through AjouterMvtDiversDetail, stamping the header
 * Id on it beforehand. The purge methods share RenseignerParametrePurge, and the line purge has to
 * run before the header purge.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data.Internals;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Static data-access class with no fields: every call builds its own session and commands, so
    /// nothing is carried over from one call to the next.
    /// </summary>
    public static class MvtDiversDAL
    {
        /// <summary>
        /// Reports whether a header with this Id exists in the current domain; the query text and
        /// the MvtDiversId parameter descriptor are passed to
        /// AdministrationBDD.ExisterElementDansTable, which runs them and records failures in
        /// gestionErreurs.
        /// </summary>
        public static bool ExisterMvtDivers(Guid IdAVerifier, BusinessResult gestionErreurs)
        {
            return AdministrationBDD.ExisterElementDansTable(IdAVerifier, ParametresSQLStock.MvtDivers.MvtDiversId, 
                            "SELECT Id FROM GCGestCom.MvtDivers " +
                            "WHERE DomaineId = @DOMAINEID " +
                            "AND Id = @MVTDIVERSID", gestionErreurs);
        }

        /// <summary>
        /// Inserts a header and then one row per entry of its DiversDetail collection, returning
        /// through mvtDiversId the Id actually used; when the collection is empty only the header
        /// row is written.
        /// </summary>
        public static void Ajouter(Divers mvtDiversAAjouter, out Guid? mvtDiversId, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            Requires.NotNull(mvtDiversAAjouter, "mvtDiversAAjouter");
            // The out parameter starts as null and only takes a value once the insert command has
            // been created below.
            mvtDiversId = null;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversDAL)))
            {
                using (DataAccessCommand ajoutCommand = dataAccessSession.CreateSqlCommand(
                                                        "INSERT INTO GCGestCom.MvtDivers (Id, SocieteId," +
                                                        " DomaineId, DepotId, MvtStockId, NrPiece, Dt, DtSysteme," +
                                                        " Commentaire, EstMvterComptaMat, TypeTitreMvtId, MvtComptaMatId, NrTitreMvt, Conversion, InterventionId, Observations) " +
                                                        "VALUES (@MVTDIVERSID, @SOCIETEID, @DOMAINEID, @DEPOTID, " +
                                                        " @MVTSTOCKID, @NRPIECE, @DATE, CURRENT_TIMESTAMP, @COMMENTAIRE," +
                                                        " @ESTMVTERCOMPTAMAT, @TYPETITREMVTSID, @MVTCOMPTAMATID, @NRTITREMVT, @CONVERSION, @INTERVENTIONID, @OBSERVATIONS)"))
                {
                    // The Id has to be settled before RemplirParametreSql runs, because that
                    // overload turns an empty Id into a NULL @MVTDIVERSID; writing the new Guid
                    // back onto the object also lets the line loop and the caller reuse it. An Id
                    // the caller already set is kept as is.
                    if (mvtDiversAAjouter.Id.IsNullOrEmpty())
                    {
                        mvtDiversId = Guid.NewGuid();
                        mvtDiversAAjouter.Id = mvtDiversId.Value;
                    }
                    else
                    {
                        mvtDiversId = mvtDiversAAjouter.Id;
                    }

                    // DtSysteme is not a parameter: the INSERT text fills it with the server's
                    // CURRENT_TIMESTAMP, so it reflects the database clock and not the caller's.
                    RemplirParametreSql(mvtDiversAAjouter, ajoutCommand);

                    ajoutCommand.ExecuteNonQuery();
                }

                // Each line gets the header Id as MvtDiversId before its insert so the
                // @MVTDIVERSID of the line matches the header just written; every line insert
                // opens its own session inside AjouterMvtDiversDetail and reports into the same
                // gestionErreurs.
                foreach (DiversDetail mvtDiversDetail in mvtDiversAAjouter.DiversDetail)
                {
                    mvtDiversDetail.MvtDiversId = mvtDiversAAjouter.Id;
                    AjouterMvtDiversDetail(mvtDiversDetail, gestionErreurs);
                }

                // Complete is reached only when the header insert and all line inserts have left
                // gestionErreurs successful, so one failing line is enough to keep this session
                // from completing.
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Loads a header by Id in the current domain and then its lines; it returns null when no
        /// header row is found, and the line query is not run in that case.
        /// </summary>
        public static Divers ChargerParId(Guid mvtDiversId, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            Divers mvtDivers = null;
            // Both SELECTs run inside this one session, and it is completed at the end when no
            // error has been recorded.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversDAL)))
            {
                const string qMvtDiv = "SELECT Id, MvtStockId, DepotId, DomaineId, SocieteId, NrPiece, Dt, Commentaire, EstMvterComptaMat, TypeTitreMvtId, MvtComptaMatId, NrTitreMvt, Conversion, InterventionId, Observations " +
                                       " FROM GCGestCom.MvtDivers" +
                                       " WHERE DomaineId = @DOMAINEID" +
                                       " AND Id = @MVTDIVERSID";

                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(qMvtDiv))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, mvtDiversId);

                    using (DataAccessReaderResult lecteurResultats = cmd.ExecuteReader())
                    {
                        // Only one row is read; if the query returns none, mvtDivers stays null
                        // and everything after the reader, except Complete, is skipped.
                        if (lecteurResultats.Read())
                        {
                            mvtDivers = new Divers();
                            // Fields shared with stock movements are read by
                            // MvtStockDAL.LireDataReader; the MvtDivers-specific columns follow,
                            // each call passing a fallback value, for example true for
                            // EstMvterComptaMat and false for Conversion.
                            MvtStockDAL.LireDataReader(mvtDivers, lecteurResultats);

                            // The Id comes from the argument rather than from the Id column; the
                            // WHERE clause makes both the same value.
                            mvtDivers.Id = mvtDiversId;
                            mvtDivers.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "DepotId", Guid.Empty);
                            mvtDivers.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "SocieteId", Guid.Empty);
                            mvtDivers.EstMvterComptaMat = LectureEtConversionDonnees.LitDataReader<bool>(lecteurResultats, "EstMvterComptaMat", true);
                            mvtDivers.TypeTitreMvtsId = LectureEtConversionDonnees.LitDataReaderString(lecteurResultats, "TypeTitreMvtId", String.Empty);
                            mvtDivers.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "MvtComptaMatId", Guid.Empty);
                            mvtDivers.NrTitreMvt = LectureEtConversionDonnees.LitDataReaderString(lecteurResultats, "NrTitreMvt", String.Empty);
                            mvtDivers.Conversion = LectureEtConversionDonnees.LitDataReader<bool>(lecteurResultats, "Conversion", false);
                            mvtDivers.InterventionId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "InterventionId", Guid.Empty);
                            // The Observations column is stored in ObservationsDRMDemat, the same
                            // property the header overload of RemplirParametreSql writes back to
                            // @OBSERVATIONS.
                            mvtDivers.ObservationsDRMDemat = LectureEtConversionDonnees.LitDataReader<string>(lecteurResultats, "Observations", String.Empty);
                        }
                    }
                }

                // The INNER JOIN on Produit means a line whose ProduitId has no Produit row in the
                // same domain is not returned and so is missing from the loaded DiversDetail
                // collection; P.LibelleCourt is aliased LibCourt and becomes DesignationCourte.
                const string qryMvtDetail = "SELECT MDD.Id, MDD.MvtComptaMatNatureId, MDD.ProduitId, MDD.MillesimeId," +
                                            "        MDD.CuveeId, MDD.SocieteId, MDD.LotId, MDD.MvtDiversId," +
                                            "        MDD.DetentionDroitId, MDD.DepotId, MDD.EmplacementId, MDD.CondiProduitId," +
                                            "        MDD.EtatFiscalLogeId, MDD.UniteStockId, MDD.DomaineId," +
                                            "        MDD.EstMvterComptaMat, MDD.EstPaiementDroit, MDD.QuantiteEntree, MDD.QuantiteSortie," +
                                            "        MDD.Commentaire, MDD.Volume, MDD.Degre, MDD.PrixUnitaireEntree," +
                                            "        P.LibelleCourt as LibCourt," +
                                            "        MDD.CapsuleId" +
                                            " FROM GCGestCom.MvtDiversDetail MDD" +
                                            " INNER JOIN GCGestCom.Produit P ON MDD.DomaineId=P.DomaineId" +
                                            " AND MDD.ProduitId = P.Id" +
                                            " WHERE MDD.DomaineId = @DOMAINEID" +
                                            " AND MDD.MvtDiversId = @MVTDIVERSID";

                // Skipped when the header was not found, which is why a missing Id yields null
                // rather than an empty header.
                if (mvtDivers != null)
                {
                    using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(qryMvtDetail))
                    {
                        cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        cmd.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, mvtDiversId);

                        using (DataAccessReaderResult lecteurResultats = cmd.ExecuteReader())
                        {
                            while (lecteurResultats.Read())
                            {
                                DiversDetail diversDetail = new DiversDetail();
                                diversDetail.Id = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "Id", Guid.Empty);
                                // MvtDiversId is taken from the argument, which the WHERE clause
                                // guarantees equals the column value.
                                diversDetail.MvtDiversId = mvtDiversId;
                                diversDetail.Commentaire = LectureEtConversionDonnees.LitDataReaderString(lecteurResultats, "Commentaire", String.Empty);
                                diversDetail.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "DepotId", Guid.Empty);
                                diversDetail.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "SocieteId", Guid.Empty);
                                diversDetail.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "EmplacementId", Guid.Empty);
                                diversDetail.EstMvterComptaMat = LectureEtConversionDonnees.LitDataReader<bool>(lecteurResultats, "EstMvterComptaMat", true);
                                diversDetail.EstPaiementDroit = LectureEtConversionDonnees.LitDataReader<bool>(lecteurResultats, "EstPaiementDroit", true);
                                diversDetail.MvtComptaMatNatureId = LectureEtConversionDonnees.LitDataReaderString(lecteurResultats, "MvtComptaMatNatureId", string.Empty);
                                diversDetail.Volume = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<decimal>(lecteurResultats, "Volume", Decimal.Zero));
                                // Quantities are read as nullable doubles, so a line with only an
                                // entry or only an exit quantity keeps the other one null rather
                                // than 0.
                                diversDetail.QteEntree = LectureEtConversionDonnees.LitDataReader<double?>(lecteurResultats, "QuantiteEntree", null);
                                diversDetail.QteSortie = LectureEtConversionDonnees.LitDataReader<double?>(lecteurResultats, "QuantiteSortie", null);
                                diversDetail.PrixUnitaireEntree = LectureEtConversionDonnees.LitDataReader<double>(lecteurResultats, "PrixUnitaireEntree", 0d);
                                diversDetail.CapsuleId = LectureEtConversionDonnees.LitDataReader<Guid?>(lecteurResultats, "CapsuleId", null);

                                // Product-related columns are stored on ProduitDetail, the same
                                // object RemplirParametreSql(DiversDetail) reads them from when
                                // the line is written again.
                                diversDetail.ProduitDetail.CondiId = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "CondiProduitId", Guid.Empty);
                                diversDetail.ProduitDetail.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(lecteurResultats, "CuveeId", null);
                                diversDetail.ProduitDetail.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<String>(lecteurResultats, "DetentionDroitId", "");
                                diversDetail.ProduitDetail.EtatFiscalId = LectureEtConversionDonnees.LitDataReader<String>(lecteurResultats, "EtatFiscalLogeId", "");
                                diversDetail.ProduitDetail.Id = LectureEtConversionDonnees.LitDataReader<Guid>(lecteurResultats, "ProduitId", Guid.Empty);
                                diversDetail.ProduitDetail.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(lecteurResultats, "LotId", null);
                                diversDetail.ProduitDetail.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(lecteurResultats, "MillesimeId", null);
                                diversDetail.ProduitDetail.UniteStockId = LectureEtConversionDonnees.LitDataReader<String>(lecteurResultats, "UniteStockId", string.Empty);
                                diversDetail.DesignationCourte = LectureEtConversionDonnees.LitDataReaderString(lecteurResultats, "LibCourt", String.Empty);
                                diversDetail.ProduitDetail.Degre = Convert.ToDouble(LectureEtConversionDonnees.LitDataReader<double>(lecteurResultats, "Degre", 0d));

                                mvtDivers.DiversDetail.Add(diversDetail);
                            }
                        }
                    }
                }
                // A read-only session is still completed on success, in the same way as the write
                // methods.
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return mvtDivers;
        }

        /// <summary>
        /// Inserts one line in its own session; the caller must set MvtDiversId first, as Ajouter
        /// and Modifier do. An empty line Id is replaced by a new Guid written back onto the
        /// object, so the caller sees the Id that was stored.
        /// </summary>
        private static void AjouterMvtDiversDetail(DiversDetail mvtDiversDetail, BusinessResult gestionErreurs)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversDAL)))
            {
                const string qceAjoutMvtDetail = "INSERT INTO GCGestCom.MvtDiversDetail" +
                                                        "(Id, MvtComptaMatNatureId, ProduitId, MillesimeId," +
                                                        " CuveeId, SocieteId, LotId, MvtDiversId," +
                                                        " DetentionDroitId, DepotId, EmplacementId, CondiProduitId," +
                                                        " EtatFiscalLogeId, UniteStockId," +
                                                        " DomaineId, EstMvterComptaMat, EstPaiementDroit, QuantiteEntree, QuantiteSortie," +
                                                        " Commentaire, Volume, Degre, PrixUnitaireEntree, CapsuleId)" +
                                                        " VALUES" +
                                                        "(@MVTDIVERSDETAILID, @MVTCOMPTAMATNATUREID, @PRODUITID, @MILLESIMEID," +
                                                        " @CUVEEID, @SOCIETEID, @LOTID, @MVTDIVERSID," +
                                                        " @DETENTIONDROITID, @DEPOTID, @EMPLACEMENTID, @CONDIPRODUITID," +
                                                        " @ETATFISCALLOGEID, @UNITESTOCKID," +
                                                        " @DOMAINEID, @ESTMVTERCOMPTAMATDETAIL, @ESTPAIEMENTDROIT, @QTEENTREE, @QTESORTIE," +
                                                        " @COMMENTAIRE, @VOLUME, @DEGRE, @PRIXUNITAIRE, @CAPSULEID)";

                using (DataAccessCommand cmdDiversDetail = dataAccessSession.CreateSqlCommand(qceAjoutMvtDetail))
                {
                    if (mvtDiversDetail.Id.IsNullOrEmpty())
                    {
                        mvtDiversDetail.Id = Guid.NewGuid();
                    }
                    // The call resolves to the DiversDetail overload because of the argument's
                    // static type; passing a Divers would fill the header parameters instead.
                    RemplirParametreSql(mvtDiversDetail, cmdDiversDetail);
                    cmdDiversDetail.ExecuteNonQuery();
                }
                // Completion depends on the shared gestionErreurs, so an error recorded before
                // this call, for instance by an earlier line, also keeps this line's session from
                // completing.
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes a header and all its lines in the current domain; an Id with no rows deletes
        /// nothing.
        /// </summary>
        public static void SupprimerParId(Guid mvtDiversIdASupprimer, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversDAL)))
            {
                // Lines are removed before the header, so no line row is left referring to a
                // header that no longer exists.
                const string qSup = "DELETE FROM GCGestCom.MvtDiversDetail " +
                                    " WHERE DomaineId = @DOMAINEID" +
                                    " AND MvtDiversId = @MVTDIVERSID";

                using (DataAccessCommand qSupCmd = dataAccessSession.CreateSqlCommand(qSup))
                {
                    qSupCmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    qSupCmd.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, mvtDiversIdASupprimer);
                    qSupCmd.ExecuteNonQuery();
                }

                // If the line delete recorded an error, the method leaves before deleting the
                // header and without calling Complete.
                if (!gestionErreurs.IsSuccess)
                {
                    return;
                }

                const string qSupMT = "DELETE FROM GCGestCom.MvtDivers " +
                                      " WHERE DomaineId = @DOMAINEID" +
                                      " AND Id = @MVTDIVERSID";

                using (DataAccessCommand qSupCmd = dataAccessSession.CreateSqlCommand(qSupMT))
                {
                    qSupCmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    qSupCmd.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, mvtDiversIdASupprimer);
                    qSupCmd.ExecuteNonQuery();

                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Updates the header and then replaces its whole set of lines with the DiversDetail
        /// collection of the object.
        /// </summary>
        public static void Modifier(Divers mvtDiversAModifier, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            Requires.NotNull(mvtDiversAModifier, "mvtDiversAModifier");

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(MvtDiversDAL)))
            {
                // The SET list covers the header fields written here; Conversion and
                // InterventionId are not in it, so those columns keep their stored values through
                // a Modifier call. DtSysteme is refreshed from the server clock.
                const string qModif = "UPDATE GCGestCom.MvtDivers" +
                                      " SET NrPiece = @NRPIECE," +
                                      " Commentaire = @COMMENTAIRE," +
                                      " DtSysteme = CURRENT_TIMESTAMP," +
                                      " Dt = @DATE," +
                                      " MvtStockId = @MVTSTOCKID, " +
                                      " MvtComptaMatId = @MVTCOMPTAMATID," +
                                      " SocieteId = @SOCIETEID," +
                                      " DepotId = @DEPOTID," +
                                      " EstMvterComptaMat = @ESTMVTERCOMPTAMAT," +
                                      " TypeTitreMvtId = @TYPETITREMVTSID," +
                                      " NrTitreMvt = @NRTITREMVT," +
                                      " Observations = @OBSERVATIONS" +
                                      " WHERE DomaineId = @DOMAINEID" +
                                      " AND Id = @MVTDIVERSID";

                using (DataAccessCommand modifCommand = dataAccessSession.CreateSqlCommand(qModif))
                {
                    RemplirParametreSql(mvtDiversAModifier, modifCommand);
                    modifCommand.ExecuteNonQuery();
                }

                // Every stored line of the header is deleted and the collection is inserted again.
                // Example: three stored lines and an object holding two leave two rows; a line
                // whose Id was already set keeps it, an empty one gets a new Guid.
                const string qSup = "DELETE FROM GCGestCom.MvtDiversDetail " +
                                    " WHERE DomaineId = @DOMAINEID" +
                                    " AND MvtDiversId = @MVTDIVERSID";

                using (DataAccessCommand qSupCmd = dataAccessSession.CreateSqlCommand(qSup))
                {
                    qSupCmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // An empty header Id becomes NULL; under standard SQL an equality test against
                    // NULL matches no row, so nothing is deleted in that case.
                    qSupCmd.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, (mvtDiversAModifier.Id.IsNullOrEmpty() ? (Guid?)null : mvtDiversAModifier.Id));
                    qSupCmd.ExecuteNonQuery();
                }

                // Each line is re-linked to the header Id before insert, the same step Ajouter
                // performs.
                foreach (DiversDetail mvtDiversDetail in mvtDiversAModifier.DiversDetail)
                {
                    mvtDiversDetail.MvtDiversId = mvtDiversAModifier.Id;
                    AjouterMvtDiversDetail(mvtDiversDetail, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Remplir les paramètres SQL utilisés pour un ajout / modification / suppression de
        /// mouvement divers detail
        /// </summary>
        /// <param name="mvtDiversDetail">
        /// Le objet d'un mouvement divers detail à ajouter, modifier ou supprimer
        /// </param>
        /// <param name="command">
        /// La commande SQL
        /// </param>
        private static void RemplirParametreSql(DiversDetail mvtDiversDetail, DataAccessCommand command)
        {
            // Line overload: each Guid id that IsNullOrEmpty reports as empty is sent as a NULL
            // parameter, so the column stores NULL instead of an empty Guid. The domain always
            // comes from GCService, not from the object.
            command.SetParam(ParametresSQLStock.MvtDiversDetail.MvtDiversDetailId.ParameterName, (mvtDiversDetail.Id.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.Id));
            command.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, (mvtDiversDetail.MvtDiversId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.MvtDiversId));
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, (mvtDiversDetail.DepotId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.DepotId));
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, (mvtDiversDetail.SocieteId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.SocieteId));
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, (mvtDiversDetail.EmplacementId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.EmplacementId.Value));
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, (mvtDiversDetail.ProduitDetail.Id.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.ProduitDetail.Id));
            command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, (mvtDiversDetail.ProduitDetail.MillesimeId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.ProduitDetail.MillesimeId.Value));
            command.SetParam(ParametresSQLProduit.Lot.LotId.ParameterName, (mvtDiversDetail.ProduitDetail.LotId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.ProduitDetail.LotId.Value));
            command.SetParam(ParametresSQLStock.Stock.CondiProduitId.ParameterName, (mvtDiversDetail.ProduitDetail.CondiId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.ProduitDetail.CondiId));
            // DetentionDroitId, EtatFiscalId and UniteStockId are passed unchanged, so an empty
            // string is stored as such, unlike MvtComptaMatNatureId, which is turned into NULL
            // when empty.
            command.SetParam(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, mvtDiversDetail.ProduitDetail.DetentionDroitId);
            command.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, mvtDiversDetail.ProduitDetail.EtatFiscalId);
            command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, (mvtDiversDetail.ProduitDetail.CuveeId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.ProduitDetail.CuveeId));
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, mvtDiversDetail.ProduitDetail.UniteStockId);
            command.SetParam(ParametresSQLCommun.Commun.Commentaire.ParameterName, mvtDiversDetail.Commentaire);
            command.SetParam(ParametresSQLStock.MvtDiversDetail.EstMvterComptaMatDetail.ParameterName, mvtDiversDetail.EstMvterComptaMat);
            command.SetParam(ParametresSQLStock.MvtDiversDetail.EstPaiementDroit.ParameterName, mvtDiversDetail.EstPaiementDroit);
            command.SetParam(ParametresSQL.MvtComptaMatNature.MvtComptaMatNatureId.ParameterName, (string.IsNullOrEmpty(mvtDiversDetail.MvtComptaMatNatureId) ? null : mvtDiversDetail.MvtComptaMatNatureId));
            // Volume, quantities, degree and unit price are sent as held on the object; QteEntree
            // and QteSortie may be null.
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, mvtDiversDetail.Volume);
            command.SetParam(ParametresSQLStock.MvtDiversDetail.QteEntree.ParameterName, mvtDiversDetail.QteEntree);
            command.SetParam(ParametresSQLStock.MvtDiversDetail.QteSortie.ParameterName, mvtDiversDetail.QteSortie);
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, mvtDiversDetail.ProduitDetail.Degre);
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, mvtDiversDetail.PrixUnitaireEntree);
            // The capsule parameter is set by its literal name, matching @CAPSULEID in the INSERT
            // text.
            command.SetParam("@CAPSULEID", (mvtDiversDetail.CapsuleId.IsNullOrEmpty() ? (Guid?)null : mvtDiversDetail.CapsuleId));
        }

        /// <summary>
        /// Remplir les paramètres SQL utilisés pour un ajout / modification / suppression de
        /// mouvement divers
        /// </summary>
        /// <param name="mvtDiversAAjouter">
        /// le objet d'un mouvement divers à ajouter, modifier ou supprimer
        /// </param>
        /// <param name="command">
        /// La commande SQL
        /// </param>
        private static void RemplirParametreSql(Divers mvtDiversAAjouter, DataAccessCommand command)
        {
            // Header overload: the fields handled by MvtStockDAL.RemplirParametreSql are filled
            // first, then the MvtDivers-specific ones, using the same empty-to-NULL rule for Guid
            // ids and for TypeTitreMvtsId.
            MvtStockDAL.RemplirParametreSql(mvtDiversAAjouter, command);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, (mvtDiversAAjouter.DepotId.IsNullOrEmpty() ? (Guid?)null : mvtDiversAAjouter.DepotId));
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, (mvtDiversAAjouter.SocieteId.IsNullOrEmpty() ? (Guid?)null : mvtDiversAAjouter.SocieteId));
            // Sending NULL for an empty Id is why Ajouter assigns a Guid before calling this
            // method.
            command.SetParam(ParametresSQLStock.MvtDivers.MvtDiversId.ParameterName, (mvtDiversAAjouter.Id.IsNullOrEmpty() ? (Guid?)null : mvtDiversAAjouter.Id));
            command.SetParam(ParametresSQLStock.MvtDivers.EstMvterComptaMat.ParameterName, mvtDiversAAjouter.EstMvterComptaMat);
            command.SetParam(ParametresSQLStock.MvtDivers.TypeTitreMvtsId.ParameterName, (string.IsNullOrEmpty(mvtDiversAAjouter.TypeTitreMvtsId) ? null : mvtDiversAAjouter.TypeTitreMvtsId));
            command.SetParam(ParametresSQLStock.MvtDivers.MvtComptaMatId.ParameterName, (mvtDiversAAjouter.MvtComptaMatId.IsNullOrEmpty() ? (Guid?)null : mvtDiversAAjouter.MvtComptaMatId));
            // NrTitreMvt is passed unchanged, so an empty string is stored as such.
            command.SetParam(ParametresSQLStock.MvtDivers.NrTitreMvt.ParameterName, mvtDiversAAjouter.NrTitreMvt);
            command.SetParam(ParametresSQLStock.MvtDivers.Conversion.ParameterName, mvtDiversAAjouter.Conversion);
            command.SetParam(ParametresSQLStock.MvtDivers.InterventionId.ParameterName, (mvtDiversAAjouter.InterventionId.IsNullOrEmpty() ? (Guid?)null : mvtDiversAAjouter.InterventionId.Value));
            // Observations is added through SQLParameterHelper.SqlParameterAjouter rather than
            // SetParam, using ObservationsDRMDemat.
            SQLParameterHelper.SqlParameterAjouter("@OBSERVATIONS", mvtDiversAAjouter.ObservationsDRMDemat, command);
        }

        /// <summary>
        /// Methode pour renvoyer l'id d'un MvtDivers correspondant à une intervention
        /// </summary>
        /// <param name="interventionId">
        /// ID intervention
        /// </param>
        /// <param name="gestionErreur">
        /// Gestion erreur
        /// </param>
        /// <returns>
        /// Un id de mvt divers
        /// </returns>
        public static Guid? RenvoyerInfosMvtDivers(Guid interventionId, BusinessResult gestionErreur)
        {
            // The query selects the header Id aliased as Result for rows whose InterventionId
            // equals @ID; AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete receives the query
            // and interventionId and records failures in gestionErreur.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT Id as Result" +
                                      " FROM GCGestCom.MvtDivers " +
                                      " WHERE DomaineId = @DOMAINEID " +
                                      " AND InterventionId = @ID ", interventionId, gestionErreur);
        }

        /// <summary>
        /// Builds its own BusinessResult, starting with an empty dictionary, and adds at most one
        /// entry mapping a MvtStockId to a MvtComptaMatId; the dictionary stays empty when the
        /// query finds no row.
        /// </summary>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid interventionId)
        {
            BusinessResult<Dictionary<Guid?, Guid?>> r = new BusinessResult<Dictionary<Guid?, Guid?>>();

            r.Value = new Dictionary<Guid?, Guid?>();

            using (var session = new GCDataAccessSession(r, typeof(DegustFamDAL)))
            {
                string qry = "SELECT MvtStockId, MvtComptaMatId " +
                                      " FROM GCGestCom.MvtDivers " +
                                      " WHERE DomaineId = @DOMAINEID " +
                                      " AND Id = @INTERVENTIONID";

                using (var cmd = session.CreateSqlCommand(qry))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam(ParametresSQLStock.MvtDivers.InterventionId.ParameterName, interventionId);

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The value may be null and a null key is stored as Guid.Empty; only
                            // the first row read is used.
                            r.Value.Add(reader.GetNullableValue<Guid>("MvtStockId") ?? Guid.Empty, reader.GetNullableValue<Guid>("MvtComptaMatId"));
                        }
                    }
                }

                // r is the result the session was bound to, so errors raised while running the
                // query keep Complete from being called.
                if (r.IsSuccess)
                {
                    session.Complete();
                }
            }

            return r;
        }

        /// <summary>
        /// Charger un mouvement divers correspondant à une activation en démat
        /// </summary>
        /// <param name="entrFiscId">
        /// ID de l'entreprise fiscale du mvt divers
        /// </param>
        /// <returns>
        /// BusinessResult
        /// </returns>
        public static BusinessResult<Guid?> ChargerMvtRegulActivationDemat(Guid entrFiscId, DateTime dateMin)
        {
            BusinessResult<Guid?> r = new BusinessResult<Guid?>();
            r.Value = null;

            // DepotSociete links the header to EntrFiscId, and MvtComptaMatDetail is joined
            // through MvtComptaMatId, so a header with no MvtComptaMatId never matches; GROUP BY
            // md.Id gives one row per header even when several lines match.
            string query = "SELECT md.Id " +
                            "FROM GCGestCom.MvtDivers md " +
                            "INNER JOIN GCGestCom.DepotSociete ds " +
                            "   ON ds.DomaineId = md.DomaineId " +
                            "   AND ds.DepotId = md.DepotId " +
                            "   AND ds.SocieteId = md.SocieteId " +
                            "INNER JOIN GCComptaMat.MvtComptaMatDetail mcmd " +
                            "   ON mcmd.DomaineId = md.DomaineId " +
                            "   AND mcmd.MvtComptaMatId = md.MvtComptaMatId " +
                            "WHERE md.DomaineId = @DOMAINEID AND ds.EntrFiscId = @ENTRFISCID " +
                            "   AND md.Dt > @DATEMIN " +
                            "   AND (mcmd.MvtComptaMatNatureId = @NATURE_EMBOU OR mcmd.MvtComptaMatNatureId = @NATURE_DECBT) " +
                            "GROUP BY md.Id";

            using (var session = new GCDataAccessSession(r, typeof(MvtDiversDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("@ENTRFISCID", entrFiscId);
                    cmd.SetParam("@DATEMIN", dateMin);
                    // The two nature codes come from ParametreCst through GetDataValue, so the
                    // query follows those constants rather than literal codes.
                    cmd.SetParam("@NATURE_EMBOU", ParametreCst.MvtComptaMatNature.MiseEmboutDeclaree.GetDataValue());
                    cmd.SetParam("@NATURE_DECBT", ParametreCst.MvtComptaMatNature.DeclarationEnBtl.GetDataValue());

                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, and with no ORDER BY the header returned is
                        // not fixed when several match.
                        if (reader.Read())
                        {
                            r.Value = reader.GetGuidValue("Id");
                        }
                    }
                }

                if (r.IsSuccess)
                {
                    session.Complete();
                }
            }

            return r;
        }

        /// <summary>
        /// Méthode qui détache le mouvement de comptabilité matière du mouvement divers dont l'id est passé en paramètre
        /// </summary>
        public static BusinessResult DetacherMvtComptaMatMvtDivers(Guid mvtDiversId)
        {
            BusinessResult r = new BusinessResult();

            string query = "UPDATE GCGestCom.MvtDivers " +
                            " SET MvtComptaMatId = @MVTCOMPTAMATID, " +
                            " DtSysteme = CURRENT_TIMESTAMP " +
                            " WHERE DomaineId = @DOMAINEID AND Id = @Id";

            using (var session = new GCDataAccessSession(r, typeof(MvtDiversDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    cmd.SetParam("@Id", mvtDiversId);
                    // The value is cast to Guid? so SetParam receives a typed null and the column
                    // is written as NULL.
                    cmd.SetParam("@MVTCOMPTAMATID", (Guid?)null);
                    cmd.ExecuteNonQuery();
                }

                if (r.IsSuccess)
                {
                    session.Complete();
                }
            }

            return r;
        }

        /// <summary>
        /// Méthode qui vérifie que le mouvement divers est lié à un écriture stock qui correspond à une DRM comptabilisée
        /// </summary>
        /// <param name="mvtDiversId">Id du mouvement divers à vérifier</param>
        public static BusinessResult<bool> MvtDiversCorrespondDRMComptabilise(Guid mvtDiversId)
        {
            BusinessResult<bool> br = new BusinessResult<bool>();

            using (var session = new GCDataAccessSession(br, typeof(NotificationExterneDAL)))
            {
                string query = "SELECT D.Id FROM GCGestCom.MvtDivers D " +
                            "INNER JOIN GCComptaMat.MvtComptaMatDetail CD ON D.DomaineId = CD.DomaineId " +
                            "   AND CD.MvtcomptaMatId = D.MvtComptaMAtId " +
                            "WHERE CD.DrmId IS NOT NULL AND D.Id = @MvtDiversId AND D.DomaineId = @DomaineId ";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    cmd.SetParam("@MvtDiversId", mvtDiversId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Read returns false when the header does not exist, has no
                        // MvtComptaMatId, or when none of the joined lines has a DrmId, so each of
                        // these cases gives false.
                        br.Value = reader.Read();
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Deletes the lines of every header of the given company dated on or before dtSuppression;
        /// it has to run before PurgerHistoriqueMvtDivers, since it finds lines through the join on
        /// the header's SocieteId and Dt, and once those headers are gone the join finds nothing
        /// and the lines stay.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMvtDiversDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult br = new BusinessResult();

            using (var session = new GCDataAccessSession(br, typeof(MvtDiversDAL)))
            {
                // The date test is inclusive: with dtSuppression equal to a header's Dt, that
                // header's lines are deleted.
                string query = "DELETE mdd " +
                            "FROM GCGestCom.MvtDiversDetail mdd " +
                            "INNER JOIN GCGestCom.MvtDivers md ON md.DomaineId = mdd.DomaineId AND md.Id = mdd.MvtDiversId " +
                            "WHERE mdd.DomaineId = @DOMAINEID AND md.SocieteId = @SOCIETEID AND md.Dt <= @DTSUP";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, cmd);
                    cmd.ExecuteNonQuery();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Deletes the headers of the given company dated on or before dtSuppression and returns in
        /// Value the CommandResult of the delete; lines should be purged first through
        /// PurgerHistoriqueMvtDiversDetail.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueMvtDivers(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> br = new BusinessResult<int>();

            using (var session = new GCDataAccessSession(br, typeof(MvtDiversDAL)))
            {
                string query = "DELETE FROM GCGestCom.MvtDivers WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (var cmd = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, cmd);
                    br.Value = cmd.ExecuteNonQuery().CommandResult;
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Counts headers with the same filter as PurgerHistoriqueMvtDivers, so with the same
        /// arguments it gives the number of headers that purge would target.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> br = new BusinessResult<int>();
            string query = "SELECT COUNT(1) FROM GCGestCom.MvtDivers WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (var session = new GCDataAccessSession(br, typeof(MvtDiversDAL)))
            {
                using (var cmd = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, cmd);
                    // GetValueOrDefault turns a null scalar into 0.
                    br.Value = cmd.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Sets the three parameters used by both purges and the count, so all of them apply the
        /// same domain, company and cut-off date.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
    }
}
