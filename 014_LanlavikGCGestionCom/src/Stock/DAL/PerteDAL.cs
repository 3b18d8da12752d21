/*
 * Reads and writes loss records for the current domain: GCGestCom.Perte headers, their PerteDetail
 * lines, and the MvtStockMetierDetail rows that share each line's id. It also provides lookups by
 * linked id and date-based purges built on the same tables. Each method that runs SQL itself opens
 * a GCDataAccessSession tied to a BusinessResult, and calls Complete only while that result still
 * shows success. Loading goes header, then detail lines, then container ids per line through
 * StockDAL. Writing goes header first, then each line through AjouterPerteDetail. Parameters are
 * filled by the two private RemplirParametreSql overloads and, for the purge queries, by
 * RenseignerParametrePurge.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL {
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.ComptaMat.Parametre.DAL;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.Web;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Classe d'accès à la BDD pour l'entité métier Perte
    /// </summary>
    public static class PerteDAL {

        #region IExisterTable
        /// <summary>
        /// Verification des existences de l'identifiant
        /// </summary>
        /// <param name="IdAVerifier">Identifiant de la perte dont on vérifie l'existence</param>
        /// <param name="gestionErreurs">Résultat métier</param>
        /// <returns>Vrai si la perte existe, faux sinon</returns>
        public static bool ExisterPerte(Guid IdAVerifier, BusinessResult gestionErreurs) {
            // Returns true only when a row with this id exists in the current domain. The query
            // filters on both domain and id, so an id stored under another domain counts as
            // absent.
            return AdministrationBDD.ExisterElementDansTable<Guid>(IdAVerifier, ParametresSQLStock.Perte.PerteId, "SELECT Id FROM GCGestCom.Perte WHERE DomaineId = @DOMAINEID AND Id = @PERTEID", gestionErreurs);
        }
        #endregion
        #region IChargerTable
        /// <summary>
        /// Chargement d'une Perte par l'id
        /// </summary>
        /// <param name="perteId">Identifiant de la perte souhaitée</param>
        /// <param name="gestionErreurs">Résultat métier</param>
        /// <returns>Perte demandée</returns>
        public static Perte ChargerParId(Guid perteId, BusinessResult gestionErreurs) {
            // Stays null when no header row matches. Null is then what the caller receives, and it
            // also skips the detail and container loading below.
            Perte perte = null;
            using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreurs, typeof(PerteDAL))) {

                // First read: the loss header. Only the first row is used, since the id is matched
                // exactly within the domain.
                string queryString = @"SELECT Id, SocieteId, DepotId, TypePerteId, MvtStockId, 
                                              NrPiece, Dt, Commentaire, NrProcesVerbal, MvtComptaMatId, MiseBtId, DegorgementId, Observations 
                                              FROM GCGestCom.Perte 
                                              WHERE DomaineId = @DOMAINEID AND Id = @PERTEID";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteId);
                    using (DataAccessReaderResult reader = command.ExecuteReader()) {
                        if (reader.Read()) {
                            perte = new Perte();
                            // DepotId is read before the shared MvtStockDAL.LireDataReader call
                            // fills the stock-movement fields from the same row. The fields
                            // assigned after that call take the value read here, even if the call
                            // had set them too.
                            perte.DepotId = reader.LitDataReader<Guid>("DepotId", Guid.Empty);
                            MvtStockDAL.LireDataReader(perte, reader);
                            // Id comes from the argument rather than the row; both are equal
                            // because the WHERE clause matched on it.
                            perte.Id = perteId;
                            perte.NrProcesVerbal = reader.LitDataReader<string>("NrProcesVerbal", string.Empty);
                            perte.SocieteId = reader.LitDataReader<Guid>("SocieteId", Guid.Empty);
                            // A NULL TypePerteId falls back to Casse rather than leaving the enum
                            // at an unmapped value.
                            perte.TypePerte = reader.LitDataReaderEnum<StockCst.TypePerteEnum>("TypePerteId", StockCst.TypePerteEnum.Casse);
                            // A NULL MvtComptaMatId comes back as Guid.Empty. This mirrors
                            // RemplirParametreSql, which writes Guid.Empty as null, so an unset id
                            // survives a save and reload unchanged.
                            perte.MvtComptaMatId = reader.LitDataReader<Guid>("MvtComptaMatId", Guid.Empty);
                            perte.MiseBtId = reader.GetGuidValue("MiseBtId");
                            perte.DegorgementId = reader.GetGuidValue("DegorgementId");
                            perte.ObservationsDRMDemat = reader.LitDataReader<string>("Observations", string.Empty);
                        }
                    }
                }

                // Details are read only once a header was found. A missing loss returns null
                // without querying PerteDetail.
                if (perte != null) {
                    queryString = @"SELECT Id, DetentionDroitId, EtatFiscalLogeId, ProduitId, CondiProduitId, 
                                           LotId, CuveeId, MillesimeId, UniteStockId, NbBouteilles, Volume, Degre, VolAlcPur, EmplacementId 
                                           FROM GCGestCom.PerteDetail
                                           WHERE DomaineId = @DOMAINEID AND PerteId = @PERTEID";
                    using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                        command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteId);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        using (DataAccessReaderResult reader = command.ExecuteReader()) {
                            // Each PerteDetail row becomes one line. Nullable columns such as
                            // Degre, NbBouteilles, VolAlcPur, CuveeId, LotId, MillesimeId and
                            // EmplacementId stay null. A NULL Volume reads as 0, and NULL string
                            // ids (DetentionDroitId, EtatFiscalLogeId, UniteStockId) read as an
                            // empty string.
                            while (reader.Read()) {
                                PerteDetail perteDetail = new PerteDetail();
                                perteDetail.ProduitDetail.Degre = reader.LitDataReader<Double?>("Degre", null);
                                perteDetail.Id = reader.LitDataReader<Guid>("Id", Guid.Empty);
                                perteDetail.NbBouteilles = reader.LitDataReader<Int32?>("NbBouteilles", null);
                                perteDetail.Volume = reader.LitDataReader<Decimal>("Volume", 0);
                                perteDetail.VolAlcPur = reader.LitDataReader<Decimal?>("VolAlcPur", null);
                                perteDetail.PerteId = perteId;
                                perteDetail.ProduitDetail.CondiId = reader.LitDataReader<Guid>("CondiProduitId", Guid.Empty);
                                perteDetail.ProduitDetail.CuveeId = reader.LitDataReader<Guid?>("CuveeId", null);
                                perteDetail.ProduitDetail.DetentionDroitId = reader.LitDataReader<String>("DetentionDroitId", "");
                                perteDetail.ProduitDetail.EtatFiscalId = reader.LitDataReader<String>("EtatFiscalLogeId", "");
                                perteDetail.ProduitDetail.Id = reader.LitDataReader<Guid>("ProduitId", Guid.Empty);
                                perteDetail.ProduitDetail.LotId = reader.LitDataReader<Guid?>("LotId", null);
                                perteDetail.ProduitDetail.MillesimeId = reader.LitDataReader<Guid?>("MillesimeId", null);
                                perteDetail.ProduitDetail.UniteStockId = reader.LitDataReader<String>("UniteStockId", "");
                                perteDetail.EmpltId = reader.LitDataReader<Guid?>("EmplacementId", null);

                                perte.Details.Add(perteDetail);
                            }
                        }
                    }
                    // Second pass over the lines: for each one, StockDAL loads the container rows
                    // keyed by the line's id, and their ContenantId values are appended to
                    // ProduitDetail.ListeContenantId. A line with no containers gets nothing
                    // added. Every call shares gestionErreurs, so an error from any line blocks
                    // Complete below.
                    if (perte.Details.Count > 0) {
                        foreach (PerteDetail perteDetail in perte.Details) {
                            List<MvtStockMetierDetailContenant> listeContenants = StockDAL.ChargerMvtStockMetierDetail(perteDetail.Id, gestionErreurs);
                            if (listeContenants.Count > 0) {
                                foreach (MvtStockMetierDetailContenant contenant in listeContenants) {
                                    perteDetail.ProduitDetail.ListeContenantId.Add(contenant.ContenantId);
                                }
                            }
                        }
                    }
                }

                // The session is completed even when no loss was found, as long as no error was
                // recorded along the way.
                if (gestionErreurs.IsSuccess) {
                    dataSession.Complete();
                }
            }

            return perte;
        }

        #endregion

        #region Methode d'écriture
        /// <summary>
        /// Ajout une Perte
        /// </summary>
        /// <param name="perteAAjouter">Perte à rajouter</param>
        /// <param name="gestionErreurs">Résultat métier</param>
        public static void Ajouter(Perte perteAAjouter, BusinessResult gestionErreurs) {

            // The header is inserted before its lines. DtSysteme is stamped by the server with
            // CURRENT_TIMESTAMP, while Dt comes from the loss itself.
            using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreurs, typeof(PerteDAL))) {

                string queryString = @"INSERT INTO GCGestCom.Perte (Id, SocieteId, DomaineId, DepotId, TypePerteId, MvtStockId, MvtComptaMatId, NrPiece, Dt, DtSysteme, Commentaire, NrProcesVerbal, MiseBtId, DegorgementId, Observations)
                                                 VALUES (@PERTEID, @SOCIETEID, @DOMAINEID, @DEPOTID, @TYPEPERTEID, @MVTSTOCKID, @MVTCOMPTAMATID, @NRPIECE, @DATE, CURRENT_TIMESTAMP, @COMMENTAIRE, @PROCESVERBAL, @MISEBTID, @DEGORGEMENTID, @OBSERVATIONS)";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    RemplirParametreSql(perteAAjouter, command);
                    command.ExecuteNonQuery();
                }

                // Each line is stamped with the header id before insertion, so callers need not
                // set PerteId on the details themselves. The line's own Id must already be set,
                // because AjouterPerteDetail inserts it as given.
                foreach (PerteDetail detailPerte in perteAAjouter.Details) {
                    detailPerte.PerteId = perteAAjouter.Id;
                    AjouterPerteDetail(detailPerte, gestionErreurs);
                }


                // AjouterPerteDetail writes into the same gestionErreurs. A failed line insert
                // therefore also keeps this outer session from completing.
                if (gestionErreurs.IsSuccess) {
                    dataSession.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie une Perte
        /// </summary>
        /// <param name="perteAModifier">Perte à modifier</param>
        /// <param name="gestionErreurs">Résultat métier</param>
        public static void Modifier(Perte perteAModifier, BusinessResult gestionErreurs) {
            // The stored detail ids are read before this method's session opens, through
            // ChargerParId's own session. The comparison therefore sees the lines as they were
            // before this update.
            var degustFamDetailOriginios = ChargerParId(perteAModifier.Id, gestionErreurs).Details
                                                                    .Select(degustFamDetailOrigine => degustFamDetailOrigine.Id)
                                                                    .ToList();
            var degustFamDetailNouveaux = perteAModifier.Details
                                                                    .Select(degustFamDetailModifie => degustFamDetailModifie.Id)
                                                                    .ToList();
            // Ids that were saved but are absent from the new list. Example: stored {A, B, C} and
            // new {B, D} give {A, C}. Except is evaluated lazily, but both inputs are already
            // materialised lists, so the result is fixed when the loop below enumerates it.
            var differenceDetailsIds = degustFamDetailOriginios.Except(degustFamDetailNouveaux);

            using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreurs, typeof(PerteDAL))) {
                // MiseBtId and DegorgementId are not in the SET list. An update therefore keeps
                // the values written at insertion, even though RemplirParametreSql still supplies
                // both parameters.
                string queryString = @"UPDATE GCGestCom.Perte 
                                          SET NrPiece = @NRPIECE,
                                              Commentaire = @COMMENTAIRE,
                                              DtSysteme = CURRENT_TIMESTAMP,
                                              Dt = @DATE,
                                              MvtStockId = @MVTSTOCKID,
                                              SocieteId = @SOCIETEID,
                                              DepotId = @DEPOTID,
                                              NrProcesVerbal = @PROCESVERBAL,
                                              TypePerteId = @TYPEPERTEID,
                                              MvtComptaMatId = @MVTCOMPTAMATID,
                                              Observations = @OBSERVATIONS
                                        WHERE DomaineId = @DOMAINEID AND Id = @PERTEID";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    RemplirParametreSql(perteAModifier, command);

                    command.ExecuteNonQuery();
                }

                // All PerteDetail rows of the loss are removed, including lines that survive,
                // because every line in Details is inserted again below. Continuing the example,
                // A, B and C are deleted here, and B and D come back afterwards.
                queryString = @"DELETE FROM GCGestCom.PerteDetail 
                                       WHERE DomaineId = @DOMAINEID AND PerteId = @PERTEID";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteAModifier.Id);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }

                // Only the MvtStockMetierDetail rows of dropped lines are deleted, here A and C. B
                // keeps its row, and the IF NOT EXISTS in AjouterPerteDetail then skips B while
                // creating a row for D.
                queryString = @"DELETE FROM GCGestCom.MvtStockMetierDetail
                                       WHERE DomaineId = @DOMAINEID AND Id=@PERTEID";
                using (var command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The parameter is built once with the PerteId name, but it carries a detail
                    // id matched against MvtStockMetierDetail.Id. Its Value is swapped per dropped
                    // id, so the command runs once per dropped line, and not at all when none was
                    // dropped.
                    var parameterIn = new System.Data.SqlClient.SqlParameter(ParametresSQLStock.Perte.PerteId.ParameterName, System.Data.SqlDbType.UniqueIdentifier);
                    command.Parameters.Add(parameterIn);
                    foreach (var id in differenceDetailsIds) {

                        parameterIn.Value = id;
                        command.ExecuteNonQuery();
                    }
                }

                // Lines are reinserted with the header id stamped on them. Each keeps its own Id,
                // which is what lets a surviving line reuse its existing MvtStockMetierDetail row.
                foreach (PerteDetail detailperte in perteAModifier.Details) {
                    detailperte.PerteId = perteAModifier.Id;
                    AjouterPerteDetail(detailperte, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess) {
                    dataSession.Complete();
                }
            }
        }

        /// <summary>
        /// Ajoute un détail de perte en BDD
        /// </summary>
        /// <param name="perteDetail">Le détail de perte DAL à ajouter</param>
        /// <param name="gestionErreurs">Résultat métier</param>
        private static void AjouterPerteDetail(PerteDetail perteDetail, BusinessResult gestionErreurs) {
            // Opens its own session on the caller's gestionErreurs. Within Ajouter and Modifier it
            // runs nested inside their open session's using block, and it completes only while the
            // shared result is still successful.
            using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreurs, typeof(PerteDAL))) {
                // The line's Id is supplied by the caller, not generated here. Reinserting an id
                // that is still present in PerteDetail would be rejected only if the table
                // enforces uniqueness, so Modifier deletes all lines first.
                string queryString = @"INSERT INTO GCGestCom.PerteDetail(Id,EtatFiscalLogeId, DomaineId, PerteId, ProduitId, MillesimeId, CuveeId, 
                                                                         CondiProduitId, DetentionDroitId, LotId, UniteStockId,
                                                                         NbBouteilles, Volume, Degre, VolAlcPur, EmplacementId)
                                             VALUES(@PERTEDETAILID, @ETATFISCALLOGEID, @DOMAINEID, @PERTEID, @PRODUITID, @MILLESIMEID, @CUVEEID, 
                                                    @CONDIPRODUITID, @DETENTIONDROITID, @LOTID, @UNITESTOCKID, 
                                                    @NBBOUTEILLE, @VOLUME, @DEGRE, @VOLALCPUR, @EMPLACEMENTID)";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    RemplirParametreSql(perteDetail, command);

                    command.ExecuteNonQuery();
                }

                // Creates the MvtStockMetierDetail row sharing the line's id unless one already
                // exists, so reinserting a kept line does not duplicate it. The existence check
                // matches on Id alone, not on domain.
                queryString = @"IF NOT EXISTS ( SELECT Id FROM GCGestCom.MvtStockMetierDetail WHERE Id = @Id) INSERT INTO GCGestCom.MvtStockMetierDetail (Id,DomaineId) VALUES (@Id,@DOMAINEID) ";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLStock.MvtStockMetierDetail.MvtStockMetierDetailId.ParameterName, perteDetail.Id);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess) {
                    dataSession.Complete();
                }
            }
        }

        /// <summary>
        /// Renvoie les Ids des Mvts en fct de l'Id perte
        /// </summary>
        /// <param name="perteId">Id de la perte</param>
        /// <returns>Dictionnaire avec en cle le MvtStockId, en valeur le MvtComptaMatId</returns>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid perteId) {
            // The dictionary holds at most one entry, and is empty when the loss is not found. The
            // value is null when its column is NULL; a NULL MvtStockId is keyed as Guid.Empty,
            // since a dictionary key cannot be null.
            var resultBusiness = new BusinessResult<Dictionary<Guid?, Guid?>>();
            resultBusiness.Value = new Dictionary<Guid?, Guid?>();
            using (var dataSession = new GCDataAccessSession(resultBusiness,
                                                                              typeof(DegustFamDAL))) {
                string queryString = @"SELECT MvtStockId, MvtComptaMatId FROM GCGestCom.Perte 
                                              WHERE DomaineId = @DOMAINEID AND Id = @PERTEID";
                using (var command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                                       GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName,
                                      perteId);

                    using (DataAccessReaderResult reader = command.ExecuteReader()) {
                        if (reader.Read()) {
                            resultBusiness.Value.Add(reader.GetNullableValue<Guid>("MvtStockId") ?? Guid.Empty
                                , reader.GetNullableValue<Guid>("MvtComptaMatId"));
                        }
                    }
                }

                if (resultBusiness.IsSuccess) {
                    dataSession.Complete();
                }
            }

            return resultBusiness;
        }

        /// <summary>
        /// Supprime la Perte
        /// </summary>
        /// <param name="perteIdASupprimer">Id de la Perte à supprimer</param>
        /// <param name="gestionErreurs">Résultat métier</param>
        public static void SupprimerParId(Guid perteIdASupprimer, BusinessResult gestionErreurs) {
            // Runs three statements in order: the in-place update for history, then the detail
            // delete, then the header delete. An id that does not exist simply matches no row in
            // any of them.
            using (GCDataAccessSession dataSession = new GCDataAccessSession(gestionErreurs, typeof(PerteDAL))) {

                //Met à jour le commentaire, pour avoir les infos dans l'historique
                string queryString = @"UPDATE GCGestCom.Perte 
                                       SET Commentaire = Commentaire 
                                       WHERE DomaineId = @DOMAINEID AND Id = @PERTEID";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteIdASupprimer);

                    command.ExecuteNonQuery();
                }

                // Lines go before the header so that no PerteDetail row is left pointing at a
                // missing loss. MvtStockMetierDetail rows of these lines are not deleted by this
                // method.
                queryString = @"DELETE FROM GCGestCom.PerteDetail 
                                       WHERE DomaineId = @DOMAINEID 
                                         AND PerteId = @PERTEID";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteIdASupprimer);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }

                queryString = @"DELETE FROM GCGestCom.Perte 
                                       WHERE DomaineId = @DOMAINEID AND Id = @PERTEID";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString)) {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteIdASupprimer);

                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess) {
                    dataSession.Complete();
                }
            }
        }

        /// <summary>
        /// Donne les ids de perte en fonction d'une mise Bt
        /// </summary>
        /// <param name="miseBtId">L'id de la mise Bt</param>
        /// <returns>Les ids des pertes</returns>
        public static BusinessResult<List<Guid>> DonnerPerteIdPourMiseBtId(Guid miseBtId) {
            // Returns every loss linked to the given MiseBtId. The list is empty, never null, when
            // none matches.
            var resultBusiness = new BusinessResult<List<Guid>>();
            resultBusiness.Value = new List<Guid>();
            using (var dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL))) {
                string queryString = @"SELECT Id FROM GCGestCom.Perte 
                                       WHERE DomaineId = @DOMAINEID AND MiseBtId = @MISEBTID";

                using (var command = dataSession.CreateSqlCommand(queryString)) {
                    // The domain is bound here through SqlParameterHelper as an int?, while most
                    // other methods in this class bind it with SetParam.
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (int?)GCService.RenvoyerDomaine()));
                    command.SetParam("MISEBTID", miseBtId);
                    using (var reader = command.ExecuteReader()) {
                        while (reader.Read()) {
                            resultBusiness.Value.Add(reader.GetGuidValue("Id"));
                        }
                    }
                }

                if (resultBusiness.IsSuccess) {
                    dataSession.Complete();
                }
            }
            return resultBusiness;
        }

        /// <summary>
        /// Donne les ids de perte en fonction d'un degorgement
        /// </summary>
        /// <param name="degorgementId">L'id du degorgement</param>
        /// <returns>Les ids des pertes</returns>
        public static BusinessResult<List<Guid>> DonnerPerteIdPourDegorgementId(Guid degorgementId) {
            var resultBusiness = new BusinessResult<List<Guid>>();
            resultBusiness.Value = new List<Guid>();
            // Same shape as the MiseBt lookup, but the query is run as a scalar.
            using (var dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL))) {
                string queryString = @"SELECT Id FROM GCGestCom.Perte 
                                       WHERE DomaineId = @DOMAINEID AND DegorgementId = @DEGORGEMENTID";

                using (var command = dataSession.CreateSqlCommand(queryString)) {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (int?)GCService.RenvoyerDomaine()));
                    command.SetParam("DEGORGEMENTID", degorgementId);

                    // Only a single value is read, so the returned list holds at most one id. It
                    // gets that id only when the scalar has a value, and stays empty otherwise.
                    Guid? result = command.ExecuteScalar().CommandResultAsGuid;

                    if (result.HasValue) {
                        resultBusiness.Value.Add(result.Value);
                    }
                }

                if (resultBusiness.IsSuccess) {
                    dataSession.Complete();
                }
            }
            return resultBusiness;
        }
        #endregion


        /// <summary>
        /// Remplit les paramètres objet sql à partir d'une Perte
        /// </summary>
        /// <param name="perte">La perte à renseigner</param>
        /// <param name="command">L'objet sql à renseigner</param>
        private static void RemplirParametreSql(Perte perte, DataAccessCommand command) {
            // Only MvtStockDAL.RemplirParametreSql runs before these calls. The piece number,
            // date, comment, stock movement and domain parameters used by the INSERT and UPDATE
            // are therefore not set in this method.
            MvtStockDAL.RemplirParametreSql(perte, command);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, perte.DepotId);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, perte.SocieteId);
            command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perte.Id);
            command.SetParam(ParametresSQLStock.TypePerte.TypePerteId.ParameterName, perte.TypePerte.GetDataValue());
            command.SetParam(ParametresSQLStock.Perte.ProcesVerbal.ParameterName, perte.NrProcesVerbal);
            // Guid.Empty is sent as null, so an unset accounting movement is stored as NULL rather
            // than as an all-zero id. ChargerParId turns that NULL back into Guid.Empty.
            command.SetParam(ParametresSQLStock.MvtDivers.MvtComptaMatId.ParameterName, perte.MvtComptaMatId.IsNullOrEmpty() ? (Guid?)null : perte.MvtComptaMatId);
            // Both branches set the parameter, so it is always declared. When there is no linked
            // id, a typed null Guid is passed instead of the property value. DegorgementId below
            // follows the same pattern.
            if (perte.MiseBtId != null) {
                command.SetParam(ParametresSQLStock.Perte.MiseBtId.ParameterName, perte.MiseBtId);
            }
            else {
                command.SetParam(ParametresSQLStock.Perte.MiseBtId.ParameterName, (Guid?)null);
            }
            if (perte.DegorgementId != null) {
                command.SetParam(ParametresSQLStock.Perte.DegorgementId.ParameterName, perte.DegorgementId);
            }
            else {
                command.SetParam(ParametresSQLStock.Perte.DegorgementId.ParameterName, (Guid?)null);
            }
            // The Observations column takes ObservationsDRMDemat, the same property that
            // ChargerParId fills from it.
            command.SetParam(ParametresSQLStock.Perte.Observations.ParameterName, perte.ObservationsDRMDemat);

        }


        /// <summary>
        /// Remplit les paramètres objet sql à partir d'un détail de perte
        /// </summary>
        /// <param name="perteDetail">Le détail de perte à renseigner</param>
        /// <param name="command">L'objet sql à renseigner</param>
        private static void RemplirParametreSql(PerteDetail perteDetail, DataAccessCommand command) {
            // Serves only the detail INSERT. It also sets the domain, so AjouterPerteDetail needs
            // no other parameter before executing.
            command.SetParam(ParametresSQLStock.PerteDetail.PerteDetailId.ParameterName, perteDetail.Id);
            command.SetParam(ParametresSQLStock.Perte.PerteId.ParameterName, perteDetail.PerteId);
            command.SetParam(ParametresSQLStock.PerteDetail.NbBouteilles.ParameterName, perteDetail.NbBouteilles);
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, perteDetail.Volume);
            command.SetParam(ParametresSQLCommun.Commun.VolumeAlcPur.ParameterName, perteDetail.VolAlcPur);
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, perteDetail.ProduitDetail.Degre);
            // Guid ids that are null or Guid.Empty are sent as null. An unset CondiId, product Id,
            // CuveeId, MillesimeId or LotId, and EmpltId below, is therefore stored as NULL
            // instead of an all-zero id.
            command.SetParam(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, perteDetail.ProduitDetail.CondiId.IsNullOrEmpty() ? (Guid?)null : perteDetail.ProduitDetail.CondiId);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, perteDetail.ProduitDetail.Id.IsNullOrEmpty() ? (Guid?)null : perteDetail.ProduitDetail.Id);
            command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, perteDetail.ProduitDetail.CuveeId.IsNullOrEmpty() ? (Guid?)null : perteDetail.ProduitDetail.CuveeId);
            command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, perteDetail.ProduitDetail.MillesimeId.IsNullOrEmpty() ? (Guid?)null : perteDetail.ProduitDetail.MillesimeId);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, perteDetail.ProduitDetail.LotId.IsNullOrEmpty() ? (Guid?)null : perteDetail.ProduitDetail.LotId);
            // String ids are passed unchanged, so an empty string is written as an empty string.
            // ChargerParId reads NULL as an empty string too, so both cases reload the same way.
            command.SetParam(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, perteDetail.ProduitDetail.DetentionDroitId);
            command.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, perteDetail.ProduitDetail.EtatFiscalId);
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, perteDetail.ProduitDetail.UniteStockId);
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, perteDetail.EmpltId.IsNullOrEmpty() ? (Guid?)null : perteDetail.EmpltId);
        }

        /// <summary>
        /// chargement des pertes
        /// </summary>
        /// <returns>listePertes</returns>
        public static BusinessResult<List<Perte>> ChargerPertes() {

            // Loads every loss of the domain in two phases: ids first, then a full ChargerParId
            // per id, each with its own header, detail and container queries. For n losses this is
            // one id query plus n complete loads.
            var resultBusiness = new BusinessResult<List<Perte>>();
            // Separate result handed to each ChargerParId call. Its content is merged into the
            // returned result after every call.
            var resultBusinessInternal = new BusinessResult();
            List<Perte> elements = new List<Perte>();
            List<Guid> listeIds = new List<Guid>();
            using (var dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL))) {

                string queryString = @"SELECT p.Id FROM GCGestCom.Perte p WHERE (p.DomaineId = @DOMAINEID)";
                using (DataAccessCommand commandGet = dataSession.CreateSqlCommand(queryString))
                {
                    commandGet.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = commandGet.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            listeIds.Add(reader.GetValue<Guid>("Id"));

                        }
                    }
                }

                // The id reader is already disposed here, so each ChargerParId runs with no reader
                // open on this session.
                foreach (Guid id in listeIds)
                {
                    Perte Interne = ChargerParId(id, resultBusinessInternal);
                    resultBusiness.Merge(resultBusinessInternal);
                    // A loss is kept only when its load reported success and returned a row. A
                    // loss deleted between the two phases comes back null and is skipped.
                    if (resultBusinessInternal.IsSuccess && Interne != null)
                    {
                        elements.Add(Interne);
                    }
                }
                if (resultBusiness.IsSuccess)
                {
                    dataSession.Complete();
                }
            }
            // Value is assigned after the session closes, so the list collected so far is returned
            // even when Complete was skipped.
            resultBusiness.Value = elements;
            return resultBusiness;
        }

        /// <summary>
        /// Sets only MvtComptaMatId on one loss; every other column is left as it is.
        /// </summary>
        public static BusinessResult MajMvtComptaMatIdPerte(Guid perteId, Guid mvtComptaMatId)
        {
            BusinessResult resultMvtMetier = new BusinessResult();

            using (GCDataAccessSession dataSession = new GCDataAccessSession(resultMvtMetier, typeof(PerteDAL)))
            {
                string queryString = @" UPDATE GCGestCom.Perte
                                           SET MvtComptaMatId = @MVTCOMPTAMATID
                                         WHERE DomaineId = @DomaineID AND Id = @PERTEID "
                                         ;

                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString))
                {
                    // An SqlException is not rethrown. GcSqlExceptionHandler analyses it into
                    // resultMvtMetier, so the failure reaches the caller through the returned
                    // result, and Complete runs only if that result still shows success.
                    try
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("MVTCOMPTAMATID", mvtComptaMatId);
                        command.SetParam("PERTEID", perteId);
                        command.ExecuteNonQuery();
                    }
                    catch (System.Data.SqlClient.SqlException sqlEx)
                    {
                        GcSqlExceptionHandler.Analyze(typeof(PerteDAL), sqlEx, resultMvtMetier);
                    }
                }

                if (resultMvtMetier.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return resultMvtMetier;
        }

        /// <summary>
        /// Lists the ids of detail lines whose loss belongs to the company and is dated on or
        /// before dtSuppression. This is the same filter the purge deletes use, and Dt &lt;=
        /// includes the cut-off date itself.
        /// </summary>
        public static BusinessResult<List<Guid>> ChargerPerteDetailIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            var resultBusiness = new BusinessResult<List<Guid>>();
            resultBusiness.Value = new List<Guid>();
            using (var dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL)))
            {
                // The join matches on both domain and loss id, so lines are only paired with their
                // own header inside the same domain.
                string queryString = @"SELECT pod.Id 
                                            FROM GCGestCom.Perte po 
                                                INNER JOIN GCGestCom.PerteDetail pod ON pod.DomaineId = po.DomaineId AND pod.PerteId = po.Id 
                                            WHERE po.DomaineId = @DOMAINEID 
                                            AND po.SocieteId = @SOCIETEID 
                                            AND po.Dt <= @DTSUP";

                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            resultBusiness.Value.Add(reader.GetGuidValue("Id"));;
                        }
                    }
                }

                if (resultBusiness.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return resultBusiness;
        }


        /// <summary>
        /// Deletes the detail lines of the losses selected by the purge filter. It must run before
        /// PurgerHistoriquePerte: once the headers are gone, this join can no longer find their
        /// lines.
        /// </summary>
        public static BusinessResult PurgerHistoriquePerteDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultBusiness = new BusinessResult();
            using (GCDataAccessSession dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL)))
            {
                string queryString = @"DELETE pd 
                                           FROM GCGestCom.PerteDetail pd 
                                           INNER JOIN GCGestCom.Perte p 
                                           ON p.DomaineId = pd.DomaineId AND p.Id = pd.PerteId 
                                           WHERE pd.DomaineId = @DOMAINEID 
                                           AND p.SocieteId = @SOCIETEID 
                                           AND p.Dt <= @DTSUP";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (resultBusiness.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return resultBusiness;
        }


        /// <summary>
        /// Deletes the loss headers matched by domain, company and date, and returns how many rows
        /// were removed.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriquePerte(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultBusiness = new BusinessResult<int>();
            using (GCDataAccessSession dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL)))
            {
                string queryString = @"DELETE FROM GCGestCom.Perte 
                                       WHERE DomaineId = @DOMAINEID 
                                       AND SocieteId = @SOCIETEID 
                                       AND Dt <= @DTSUP";
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // CommandResult carries the affected row count. For example, it is 12 when
                    // twelve losses of the company are dated on or before the cut-off.
                    resultBusiness.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (resultBusiness.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return resultBusiness;
        }

        /// <summary>
        /// Counts the headers the purge would remove, using the same filter. It counts losses, not
        /// their detail lines.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultBusiness = new BusinessResult<int>();
            string queryString = @"SELECT COUNT(1) 
                                       FROM GCGestCom.Perte 
                                       WHERE DomaineId = @DOMAINEID 
                                       AND SocieteId = @SOCIETEID 
                                       AND Dt <= @DTSUP"; ;

            using (GCDataAccessSession dataSession = new GCDataAccessSession(resultBusiness, typeof(PerteDAL)))
            {
                using (DataAccessCommand command = dataSession.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // A missing scalar becomes 0 through GetValueOrDefault.
                    resultBusiness.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (resultBusiness.IsSuccess)
                {
                    dataSession.Complete();
                }
            }

            return resultBusiness;
        }

        /// <summary>
        /// Shared by the four purge-related methods, so their id lists, counts and deletes are all
        /// bound with the same domain, company and cut-off date.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
    }
}
