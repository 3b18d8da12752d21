/*
 * Persists and reads chaptalisation records, their detail lines and a per-domain parameter row in
 * the GCGestCom schema, always filtering on the current domain returned by
 * GCService.RenvoyerDomaine. Saving upserts the header, deletes its detail lines and re-adds each
 * line from the in-memory list, while loading reads headers through a shared column list and then
 * attaches their details with one extra query per header. Each public method opens its own
 * GCDataAccessSession bound to its result object, and detail helpers open further sessions inside
 * it. A session is completed only when the merged result is still a success. The purge methods
 * remove detail lines and headers dated on or before a given date for one company, and a count
 * query uses the same filter.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.SaisiesMetier;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Stateless data-access class: every method builds its own SQL text and session, so nothing is
    /// shared between calls except the domain read from GCService.RenvoyerDomaine at each call.
    /// </summary>
    public static class ChaptalisationDAL
    {
        #region Constantes

        /// <summary>
        /// Column list shared by ChargerParId and ChargerChaptalisationsAvecFiltre; it ends without
        /// a FROM clause, so each caller appends its own FROM, joins and WHERE, and
        /// RenvoyerChaptalisationAPartirDataReader reads these columns by name.
        /// </summary>
        private const string _selectChaptalisation = @"SELECT c.Id, c.DepotId, c.SocieteId, c.MvtStockId, c.MvtComptaMatId, c.ProduitId, c.MvtStockNatureId, 
                                                              c.Dt, c.NrPiece, c.DtSysteme, c.Commentaire, c.Quantite, c.ContenantAvantChaptalisationId, c.ContenantApresChaptalisationId, 
                                                              c.TavAvantChapta, c.TavApresChapta, c.ProduitManipuleId, c.VolumeAvantChapta, c.VolumeApresChapta, ProduitReferenceChaptalisationId, c.LotId, c.MillesimeId ";

        #endregion Constantes


        /// <summary>
        /// Writes the header and replaces its detail lines in a single session. The steps are
        /// strictly ordered: header upsert, deletion of all detail rows carrying this Id, then one
        /// AjouterChaptalisationDetail per entry of ListeChaptalisationDetail. When all of them
        /// succeed, the stored detail lines are exactly the current list.
        /// </summary>
        public static BusinessResult Sauver(Chaptalisation chaptalisation)
        {
            Requires.NotNull(chaptalisation, "chaptalisation");
            BusinessResult result = new BusinessResult();
            // Upsert in one batch: the UPDATE targets the row with this DomaineId and Id, and when
            // it touches nothing, @@ROWCOUNT is 0 and the INSERT creates the row with the same
            // values. A first save therefore takes the INSERT branch, and any later save takes the
            // UPDATE branch.
            string query = @"UPDATE GCGestCom.Chaptalisation SET DepotId = @DEPOTID, SocieteId = @SOCIETEID, MvtStockId = @MVTSTOCKID, MvtComptaMatId = @MVTCOMPTAMATID, ProduitId = @PRODUITID, 
                                                                 MvtStockNatureId = @MVTSTOCKNATUREID,  Dt = @DT, NrPiece = @NRPIECE, DtSysteme = @DTSYSTEME, Commentaire = @COMMENTAIRE, 
                                                                 Quantite = @QUANTITE, ContenantAvantChaptalisationId = @CONTENANTAVANTCHAPTALISATIONID, 
                                                                 ContenantApresChaptalisationId = @CONTENANTAPRESCHAPTALISATIONID, TavAvantChapta = @TAVAVANTCHAPTA, 
                                                                 TavApresChapta = @TAVAPRESCHAPTA, ProduitManipuleId = @ProduitManipuleId, VolumeAvantChapta = @VOLUMEAVANTCHAPTA, 
                                                                 VolumeApresChapta = @VOLUMEAPRESCHAPTA, ProduitReferenceChaptalisationId = @PRODUITREFERENCECHAPTALISATIONID, 
                                                                 MillesimeId = @MillesimeId, LotId = @LotId 
                                                            WHERE DomaineId = @DOMAINEID AND Id = @ID
                                                            IF @@ROWCOUNT=0 BEGIN	INSERT INTO GCGestCom.Chaptalisation(Id, DepotId, SocieteId, MvtStockId, DomaineId, MvtComptaMatId, ProduitId, MvtStockNatureId, 
                                                                                                                         Dt, NrPiece, DtSysteme, Commentaire, Quantite, ContenantAvantChaptalisationId, ContenantApresChaptalisationId, 
                                                                                                                         TavAvantChapta, TavApresChapta, ProduitManipuleId, VolumeAvantChapta, VolumeApresChapta, ProduitReferenceChaptalisationId, 
                                                                                                                         MillesimeId, LotId)
                                                                                                                VALUES(@ID,  @DEPOTID, @SOCIETEID, @MVTSTOCKID, @DOMAINEID, @MVTCOMPTAMATID, @PRODUITID, @MVTSTOCKNATUREID, 
                                                                                                                       @DT, @NRPIECE, @DTSYSTEME, @COMMENTAIRE, @QUANTITE, @CONTENANTAVANTCHAPTALISATIONID, @CONTENANTAPRESCHAPTALISATIONID, 
                                                                                                                       @TAVAVANTCHAPTA, @TAVAPRESCHAPTA, @ProduitManipuleId, @VOLUMEAVANTCHAPTA, @VOLUMEAPRESCHAPTA, @PRODUITREFERENCECHAPTALISATIONID, 
                                                                                                                       @MillesimeId, @LotId)
                                                                                        END";
            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    // Every @ placeholder in the batch must be set here, because the UPDATE and
                    // INSERT branches reuse the same parameters.
                    RenseignerParametresChaptalisation(chaptalisation, command);
                    command.ExecuteNonQuery();
                }

                // Old detail lines are removed only after the header write succeeded. A line
                // dropped from the in-memory list is therefore gone after the save, and is not
                // left over from an earlier one.
                if (result.IsSuccess)
                    result.Merge(SupprimerChaptalisationDetailParChaptalisationId(chaptalisation.Id));

                if (result.IsSuccess)
                {
                    foreach (var lot in chaptalisation.ListeChaptalisationDetail)
                    {
                        // Stops at the first detail that fails, so later lines are not attempted.
                        // The session is then left uncompleted.
                        if (!result.IsSuccess)
                            break;
                        result.Merge(AjouterChaptalisationDetail(lot, chaptalisation.Id));
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }


        /// <summary>
        /// Stores the last addition type chosen for the current domain. The table holds one row per
        /// DomaineId, which the UPDATE then INSERT batch updates or creates.
        /// </summary>
        public static BusinessResult SauverParamChaptalisation(ParamChaptalisation param)
        {
            Requires.NotNull(param, "param");
            BusinessResult result = new BusinessResult();
            string query = @"UPDATE GCGestCom.ParamChaptalisation 
                                SET DernierTypeAdditionId = @DERNIERTYPEADDITION
                              WHERE DomaineId = @DOMAINEID

                            IF @@ROWCOUNT=0 BEGIN INSERT INTO GCGestCom.ParamChaptalisation(DernierTypeAdditionId, DomaineId)
                                                        VALUES(@DERNIERTYPEADDITION, @DOMAINEID)
                                            END";

            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    // The enum is stored as its resource id. ChargerParamChaptalisation turns that
                    // string back into TypeAdditionEnum with EnumHelper.GetValueOfEnum, so the two
                    // conversions must stay paired.
                    command.SetParam("DERNIERTYPEADDITION", EnumHelper.GetResourceId(param.DernierTypeAddition));
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Reads the domain's parameter row. When the domain has no row yet, Value stays null while
        /// the result is still a success, so callers must handle a null Value.
        /// </summary>
        public static BusinessResult<ParamChaptalisation> ChargerParamChaptalisation()
        {
            BusinessResult<ParamChaptalisation> result = new BusinessResult<ParamChaptalisation>();
            string query = @"SELECT DernierTypeAdditionId FROM GCGestCom.ParamChaptalisation 
                              WHERE DomaineId = @DOMAINEID ";

            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is read, which matches the single row per domain that
                        // SauverParamChaptalisation maintains.
                        if (reader.Read())
                        {
                            result.Value = new ParamChaptalisation();
                            result.Value.DernierTypeAddition = EnumHelper.GetValueOfEnum<TypeAdditionEnum>(reader.GetStringValue("DernierTypeAdditionId"));
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        #region Sauvegarde détail

        /// <summary>
        /// Upserts one detail line keyed by its own Id within the domain and ties it to
        /// chaptalisationId. Sauver calls it once per line after clearing the existing lines. It is
        /// also public and can be called on its own, since it opens its own session.
        /// </summary>
        public static BusinessResult AjouterChaptalisationDetail(ChaptalisationDetail lot, Guid chaptalisationId)
        {
            BusinessResult result = new BusinessResult();
            // The UPDATE also rewrites ChaptalisationId. A row with the same Id is therefore
            // attached to the given chaptalisation whether it takes the UPDATE or the INSERT
            // branch.
            string query = @"UPDATE GCGestCom.ChaptalisationDetail SET DepotId = @DEPOTID, SocieteId = @SOCIETEID, LotId = @LOTID, FournisseurId = @FOURNISSEURID,
                                                                       Quantite = @QUANTITE, ChaptalisationId = @CHAPTALISATIONID 
                                                                 WHERE DomaineId = @DOMAINEID AND Id = @ID
                             IF @@ROWCOUNT=0 BEGIN INSERT INTO GCGestCom.ChaptalisationDetail(Id, DomaineId, SocieteId, DepotId, LotId, FournisseurId, Quantite, ChaptalisationId)
                                                     VALUES(@ID, @DOMAINEID, @SOCIETEID, @DEPOTID, @LOTID, @FOURNISSEURID, @QUANTITE, @CHAPTALISATIONID)
                             END";
            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    RenseignerParametresChaptalisationDetail(lot, chaptalisationId, command);
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps a detail line onto the parameters of AjouterChaptalisationDetail. The domain comes
        /// from the current service and not from the line, and EntrepriseFacturanteId is written to
        /// the SocieteId column.
        /// </summary>
        private static void RenseignerParametresChaptalisationDetail(ChaptalisationDetail lot, Guid chaptalisationId, DataAccessCommand command)
        {
            command.SetParam("ID", lot.Id);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            // RenvoyerChaptalisationDetailAPartirDataReader reads SocieteId back into
            // EntrepriseFacturanteId, so the two mappings must change together.
            command.SetParam("SOCIETEID", lot.EntrepriseFacturanteId);
            command.SetParam("DEPOTID", lot.DepotId);
            command.SetParam("LOTID", lot.LotId);
            command.SetParam("FOURNISSEURID", lot.FournisseurId);
            command.SetParam("QUANTITE", lot.Quantite);
            command.SetParam("CHAPTALISATIONID", chaptalisationId);
        }

        /// <summary>
        /// Sets one parameter per placeholder of the Sauver batch. The mixed-case names
        /// ProduitManipuleId, MillesimeId and LotId are written exactly as they appear in that SQL
        /// text.
        /// </summary>
        private static void RenseignerParametresChaptalisation(Chaptalisation chaptalisation, DataAccessCommand command)
        {
            command.SetParam("ID", chaptalisation.Id);
            command.SetParam("DEPOTID", chaptalisation.DepotId);
            command.SetParam("SOCIETEID", chaptalisation.SocieteId);
            command.SetParam("MVTSTOCKID", chaptalisation.MvtStockId);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("MVTCOMPTAMATID", chaptalisation.MvtComptaMatId);
            command.SetParam("PRODUITID", chaptalisation.ProduitId);
            command.SetParam("MVTSTOCKNATUREID", chaptalisation.MvtStockNatureId);
            command.SetParam("DT", chaptalisation.Dt);
            command.SetParam("NRPIECE", chaptalisation.NrPiece);
            command.SetParam("DTSYSTEME", chaptalisation.DtSysteme);
            command.SetParam("COMMENTAIRE", chaptalisation.Commentaire);
            command.SetParam("QUANTITE", chaptalisation.Quantite);
            command.SetParam("CONTENANTAVANTCHAPTALISATIONID", chaptalisation.ContenantAvantChaptaId);
            command.SetParam("CONTENANTAPRESCHAPTALISATIONID", chaptalisation.ContenantApresChaptaId);
            command.SetParam("TAVAVANTCHAPTA", chaptalisation.TavAvantChapta);
            command.SetParam("TAVAPRESCHAPTA", chaptalisation.TavApresChapta);
            command.SetParam("ProduitManipuleId", chaptalisation.ProduitManipuleId);
            command.SetParam("VOLUMEAVANTCHAPTA", chaptalisation.VolumeAvantChapta);
            command.SetParam("VOLUMEAPRESCHAPTA", chaptalisation.VolumeApresChapta);
            command.SetParam("PRODUITREFERENCECHAPTALISATIONID", chaptalisation.ProduitReferenceChaptalisationId);
            command.SetParam("MillesimeId", chaptalisation.MillesimeId);
            command.SetParam("LotId", chaptalisation.LotId);
        }

        #endregion Sauvegarde détail

        /// <summary>
        /// Loads one header and its detail lines. A missing Id gives a success with a null Value,
        /// and in that case the detail query is skipped.
        /// </summary>
        public static BusinessResult<Chaptalisation> ChargerParId(Guid chaptalisationId)
        {
            BusinessResult<Chaptalisation> result = new BusinessResult<Chaptalisation>();
            string query = _selectChaptalisation +
                           @" FROM GCGestCom.Chaptalisation c 
                               WHERE c.DomaineId = @DOMAINEID AND c.Id = @ID ";

            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", chaptalisationId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Id is filtered together with DomaineId, so at most one matching row is
                        // expected, and only the first one read is mapped.
                        if (reader.Read())
                            result.Value = RenvoyerChaptalisationAPartirDataReader(reader);
                    }
                }

                if (result.IsSuccess && result.Value != null)
                {
                    // The detail result is merged before its list is used. AddRange runs only when
                    // both header and detail reads succeeded, so a failed detail load leaves
                    // ListeChaptalisationDetail untouched.
                    var resultDetails = ChargerChaptalisationDetail(result.Value.Id);
                    result.Merge(resultDetails);
                    if (result.IsSuccess)
                        result.Value.ListeChaptalisationDetail.AddRange(resultDetails.Value);
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns every detail line of one chaptalisation in the current domain, in no stated
        /// order.
        /// </summary>
        private static BusinessResult<List<ChaptalisationDetail>> ChargerChaptalisationDetail(Guid chaptalisationId)
        {
            BusinessResult<List<ChaptalisationDetail>> result = new BusinessResult<List<ChaptalisationDetail>>();
            // Value is set before the query runs. A chaptalisation without lines, or a failed
            // read, therefore yields an empty list rather than null, and callers can pass it
            // straight to AddRange.
            result.Value = new List<ChaptalisationDetail>();
            string query = @"SELECT Id, SocieteId, DepotId, LotId, FournisseurId, Quantite 
                                    FROM GCGestCom.ChaptalisationDetail 
                              WHERE DomaineId = @DOMAINEID AND ChaptalisationId = @CHAPTALISATIONID ";

            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("CHAPTALISATIONID", chaptalisationId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            result.Value.Add(RenvoyerChaptalisationDetailAPartirDataReader(reader));
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Builds a detail line from one row. LotId and FournisseurId are read as nullable Guids,
        /// so a NULL column gives null instead of failing, while Id, DepotId, SocieteId and
        /// Quantite are read as non-nullable values.
        /// </summary>
        private static ChaptalisationDetail RenvoyerChaptalisationDetailAPartirDataReader(DataAccessReaderResult dataReader)
        {
            return new ChaptalisationDetail
            {
                Id = dataReader.GetValue<Guid>("Id"),
                DepotId = dataReader.GetValue<Guid>("DepotId"),
                EntrepriseFacturanteId = dataReader.GetValue<Guid>("SocieteId"),
                LotId = dataReader.GetNullableValue<Guid>("LotId"),
                Quantite = dataReader.GetValue<decimal>("Quantite"),
                FournisseurId = dataReader.GetNullableValue<Guid>("FournisseurId")
            };
        }

        /// <summary>
        /// Lists the headers matching the filter, each with its detail lines. Filter parts that are
        /// unset are left out of the SQL text entirely, so an empty filter returns every
        /// chaptalisation of the domain.
        /// </summary>
        public static BusinessResult<List<Chaptalisation>> ChargerChaptalisationsAvecFiltre(ChaptalisationFiltre filtre)
        {
            Requires.NotNull(filtre, "filtre");
            BusinessResult<List<Chaptalisation>> busRes = new BusinessResult<List<Chaptalisation>>();
            List<Chaptalisation> res = new List<Chaptalisation>();

            string querySelect = _selectChaptalisation +
                                  @" FROM GCGestCom.Chaptalisation c ";

            // Both date bounds are inclusive. For example, DtDebut and DtFin both set to the same
            // day keep only rows whose Dt equals that value.
            string queryWhere = @" WHERE c.DomaineId = @DOMAINEID ";
            if (filtre.DtDebut.HasValue)
                queryWhere += @" AND (c.Dt >= @DTDEBUT) ";
            if (filtre.DtFin.HasValue)
                queryWhere += @" AND (c.Dt <= @DTFIN) ";

            // The join text is added to querySelect before queryWhere is appended, which keeps it
            // ahead of the WHERE clause. A row passes when either its before or its after
            // container is in the table parameter. The join produces one output row per matching
            // entry in that table.
            if (!filtre.Contenants.IsNullOrEmpty())
                querySelect += @"INNER JOIN @CONTENANTS co ON  c.DomaineId = co.DomainId AND (c.ContenantAvantChaptalisationId = co.Value OR c.ContenantApresChaptalisationId = co.Value) ";

            querySelect += queryWhere;

            using (GCDataAccessSession session = new GCDataAccessSession(busRes, typeof(DegorgementDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(querySelect))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    // Each date parameter is set under the same condition that added its
                    // placeholder, so the text and the parameters stay in step.
                    if (filtre.DtDebut.HasValue)
                        command.SetParam("DTDEBUT", filtre.DtDebut);
                    if (filtre.DtFin.HasValue)
                        command.SetParam("DTFIN", filtre.DtFin);

                    if (!filtre.Contenants.IsNullOrEmpty())
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(filtre.Contenants, "@CONTENANTS", command);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            res.Add(RenvoyerChaptalisationAPartirDataReader(reader));
                        }
                    }
                }

                // One detail query runs per header, after the header reader has been disposed.
                // Once a merge fails, busRes stays failed, so the remaining headers get no details
                // attached, although their queries still run.
                foreach (var chaptalisation in res)
                {
                    var data = ChargerChaptalisationDetail(chaptalisation.Id);
                    busRes.Merge(data);
                    if (busRes.IsSuccess)
                        chaptalisation.ListeChaptalisationDetail.AddRange(data.Value);
                }

                if (busRes.IsSuccess)
                {
                    session.Complete();
                    // The list is published only on success. On failure, Value keeps its default
                    // and the headers read so far are not returned.
                    busRes.Value = res;
                }
            }

            return busRes;
        }

        /// <summary>
        /// Deletes one chaptalisation. The detail lines are removed first and the header
        /// afterwards, so the header delete never runs when the detail delete fails. An unknown Id
        /// deletes nothing and still succeeds.
        /// </summary>
        public static BusinessResult SupprimerParId(Guid chaptalisationId)
        {
            BusinessResult result = new BusinessResult();
            string query = @"DELETE FROM GCGestCom.Chaptalisation 
                              WHERE DomaineId = @DOMAINEID AND Id = @CHAPTALISATIONID ";

            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                result.Merge(SupprimerChaptalisationDetailParChaptalisationId(chaptalisationId));

                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(query))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("CHAPTALISATIONID", chaptalisationId);
                        command.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Deletes every detail line of one chaptalisation in the current domain. Sauver uses it
        /// before re-adding lines, and SupprimerParId uses it before deleting the header.
        /// </summary>
        private static BusinessResult SupprimerChaptalisationDetailParChaptalisationId(Guid chaptalisationId)
        {
            BusinessResult result = new BusinessResult();
            string query = @"DELETE FROM GCGestCom.ChaptalisationDetail 
                              WHERE DomaineId = @DOMAINEID AND ChaptalisationId = @CHAPTALISATIONID ";
            using (var session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.SetParam("CHAPTALISATIONID", chaptalisationId);
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the stock and material-accounting movement ids of one chaptalisation as a
        /// dictionary with at most one entry. An unknown Id gives an empty dictionary.
        /// </summary>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid chaptalisationId)
        {
            BusinessResult<Dictionary<Guid?, Guid?>> result = new BusinessResult<Dictionary<Guid?, Guid?>>();
            result.Value = new Dictionary<Guid?, Guid?>();

            using (var session = new GCDataAccessSession(result, typeof(DegustFamDAL)))
            {
                string query = @"SELECT MvtStockId, MvtComptaMatId FROM GCGestCom.Chaptalisation 
                                  WHERE DomaineId = @DOMAINEID AND Id = @CHAPTALISATIONID";
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.Chaptalisation.ChaptalisationId.ParameterName, chaptalisationId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A NULL MvtStockId becomes Guid.Empty because it is used as the key.
                            // MvtComptaMatId is kept as read and may be null, so a row with both
                            // columns NULL yields Guid.Empty mapped to null.
                            result.Value.Add(DataReaderHelper.GetNullableValue<Guid>(reader, "MvtStockId") ?? Guid.Empty, DataReaderHelper.GetNullableValue<Guid>(reader, "MvtComptaMatId"));
                        }
                    }
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Maps one header row. MvtStockDAL.LireDataReader runs first, and the assignments that
        /// follow take precedence over any value it set for the same properties.
        /// </summary>
        private static Chaptalisation RenvoyerChaptalisationAPartirDataReader(DataAccessReaderResult dataReader)
        {
            var chapta = new Chaptalisation();
            MvtStockDAL.LireDataReader(chapta, dataReader);
            chapta.Id = dataReader.GetValue<Guid>("Id");
            chapta.DepotId = dataReader.GetValue<Guid>("DepotId");
            chapta.SocieteId = dataReader.GetValue<Guid>("SocieteId");
            // MvtComptaMatId is read as a non-nullable Guid here, whereas
            // RenvoyerIdsMvtsStockMvtComptaMat reads the same column as nullable.
            chapta.MvtComptaMatId = dataReader.GetValue<Guid>("MvtComptaMatId");
            chapta.ProduitId = dataReader.GetValue<Guid>("ProduitId");
            chapta.MvtStockNatureId = dataReader.GetStringValue("MvtStockNatureId");
            chapta.DtSysteme = dataReader.GetValue<DateTime>("DtSysteme");
            chapta.Quantite = dataReader.GetValue<decimal>("Quantite");
            chapta.ContenantAvantChaptaId = dataReader.GetValue<Guid>("ContenantAvantChaptalisationId");
            chapta.ContenantApresChaptaId = dataReader.GetValue<Guid>("ContenantApresChaptalisationId");
            chapta.TavAvantChapta = dataReader.GetValue<decimal>("TavAvantChapta");
            chapta.TavApresChapta = dataReader.GetValue<decimal>("TavApresChapta");
            chapta.ProduitManipuleId = dataReader.GetValue<Guid>("ProduitManipuleId");
            chapta.VolumeAvantChapta = dataReader.GetNullableValue<decimal>("VolumeAvantChapta");
            chapta.VolumeApresChapta = dataReader.GetNullableValue<decimal>("VolumeApresChapta");
            // ProduitReferenceChaptalisationId is read as a string, unlike the other identifier
            // columns, which are read as Guids.
            chapta.ProduitReferenceChaptalisationId = dataReader.GetStringValue("ProduitReferenceChaptalisationId");
            chapta.MillesimeId = dataReader.GetNullableValue<Guid>("MillesimeId");
            chapta.LotId = dataReader.GetNullableValue<Guid>("LotId");
            // The origin is not read from the database: every header loaded through this method is
            // marked as entered in Gamma.
            chapta.AppliOrigineSaisie = ERPApplicationEnum.Gamma;
            return chapta;
        }

        #region Purge

        /// <summary>
        /// Suppression des détails de chaptalisation antérieurs ou égaux à la date souhaitée
        /// </summary>
        public static BusinessResult PurgerHistoriqueChaptalisationDetail(DateTime dtSuppression, Guid societeId)
        {
            // The DELETE joins each detail line to its header, because the date and the company
            // live only on the header. This method must therefore run before
            // PurgerHistoriqueChaptalisation: once the headers are gone, the join matches nothing
            // and their lines would remain.
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession daSession = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                string query = @"DELETE cd 
                                  FROM GCGestCom.ChaptalisationDetail cd
                                    INNER JOIN GCGestCom.Chaptalisation c ON c.DomaineId = cd.DomaineId AND c.Id = cd.ChaptalisationId
                                 WHERE cd.DomaineId = @DOMAINEID AND c.SocieteId = @SOCIETEID AND c.Dt <= @DTSUP";
                using (DataAccessCommand command = daSession.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                    daSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Deletes the headers of one company in the current domain dated on or before
        /// dtSuppression, the bound being inclusive. Value receives the number of rows affected as
        /// reported by ExecuteNonQuery.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueChaptalisation(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession daSession = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                string query = @"DELETE FROM GCGestCom.Chaptalisation WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand command = daSession.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);

                    // The returned count covers headers only. Detail lines removed by
                    // PurgerHistoriqueChaptalisationDetail are not included.
                    result.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (result.IsSuccess)
                    daSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Counts the headers that PurgerHistoriqueChaptalisation would delete, using the same
        /// three conditions and the same parameters, so the two figures match for identical
        /// arguments and unchanged data.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            string query = @"SELECT COUNT(1) FROM GCGestCom.Chaptalisation WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(query))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);

                    // GetValueOrDefault turns a missing scalar into 0.
                    result.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (result.IsSuccess)
                    session.Complete();
            }

            return result;
        }

        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

        #endregion Purge
    }
}
