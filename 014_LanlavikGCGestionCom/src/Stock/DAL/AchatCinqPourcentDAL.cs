/*
 * Reads and writes five-percent purchase records in SQL: a header row in
 * GCGestCom.AchatCinqPourcent and its detail rows in GCGestCom.AchatCinqPourcentDetail, each
 * filtered by the current domain from GCService.RenvoyerDomaine. Every public method opens a
 * GCDataAccessSession bound to its BusinessResult and calls Complete only when that result is
 * still successful. Write methods call the detail helpers inside their own session and merge each
 * nested result before going on. Loading reads the header, then groups the details by header Id.
 * The purge methods filter by company and an inclusive cut-off date, and details must be purged
 * before headers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Couche DAL pour les achats cinq pourcent
    /// </summary>
    public static class AchatCinqPourcentDAL
    {
        /// <summary>
        /// Methode ExisteAchatCinqPourcent
        /// </summary>
        /// <param name="achatCinqPourcentId">achatCinqPourcentId</param>
        /// <returns>retourne true si l'AchatCinqPourcent existe </returns>
        public static BusinessResult<bool> ExisteAchatCinqPourcent(Guid achatCinqPourcentId)
        {
            var res = new BusinessResult<bool>();
            // The domain-scoped query and the Id parameter descriptor go to
            // AdministrationBDD.ExisterElementDansTable, which records any error in res; Value is
            // its boolean answer.
            res.Value = AdministrationBDD.ExisterElementDansTable(achatCinqPourcentId,
                    ParametresSQLStock.AchatCinqPourcent.Id,
                    "SELECT Id"
                    + " FROM GCGestCom.AchatCinqPourcent"
                    + " WHERE DomaineId = @DomaineId AND Id = @Id",
                    res);
            return res;
        }

        /// <summary>
        /// Charger un achat cinq pourcent 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static BusinessResult<AchatCinqPourcent> ChargerParId(Guid id)
        {
            // Value starts as an empty AchatCinqPourcent, so when no header row matches, the
            // caller gets a blank object rather than null. A missing row does not mark the result
            // as failed in this method.
            var res = new BusinessResult<AchatCinqPourcent>()
                          {
                              Value = new AchatCinqPourcent()
                          };
            string select = "SELECT A.Id, A.NrPiece, A.Dt, A.DtSysteme, A.Commentaire, A.DepotId, A.SocieteId, A.UniteVolId, A.MillesimeId, A.TypeTitreMvtId, A.NrTitreMvt, A.MvtStockId, A.MvtComptaMatId ";
            select += "FROM GCGestCom.AchatCinqPourcent A ";
            select += "WHERE A.DomaineId = @DomaineId AND A.Id = @Id";

            // The detail load opens its own nested session, and its outcome is merged into res
            // before this session decides whether to complete.
            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(select))
                {
                    commande.SetParam("@Id", id);
                    commande.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // Only the first row is read, because Id together with DomaineId selects a
                        // single header.
                        if (reader.Read())
                        {
                            res.Value = ChargerAchatCinqPourcentDepuisDataReader(reader);
                        }
                    }
                }
                // Reuses the list-based detail loader with a one-element list; it returns a
                // dictionary keyed by header Id.
                var dicoAchatCinqPourcentDetail = ChargerListeAchatCinqPourcentDetail(new List<Guid> { id });
                res.Merge(dicoAchatCinqPourcentDetail);

                List<AchatCinqPourcentDetail> listeAchatCinqPourcentDetail;
                // TryGetValue is false when the header has no detail rows, since the dictionary
                // then has no key for id, and ListeDetails is left as it was.
                if (res.IsSuccess && dicoAchatCinqPourcentDetail.Value.TryGetValue(id, out listeAchatCinqPourcentDetail))
                {
                    res.Value.ListeDetails.AddRange(listeAchatCinqPourcentDetail);
                }

                // Complete is reached only if both the header read and the detail load succeeded;
                // otherwise the session is disposed without it.
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Loads the details of several headers in one query and groups them by header Id; a header
        /// with no detail rows gets no key at all.
        /// </summary>
        private static BusinessResult<Dictionary<Guid, List<AchatCinqPourcentDetail>>> ChargerListeAchatCinqPourcentDetail(List<Guid> listeAchatCinqPourcentId)
        {
            var res = new BusinessResult<Dictionary<Guid, List<AchatCinqPourcentDetail>>>()
                          {
                              Value = new Dictionary<Guid, List<AchatCinqPourcentDetail>>()
                          };
            string select = "SELECT A.Id AS DetailId, AchatCinqPourcentId, ProduitID, Volume, Lies, LotId, PrixUnitaire ";
            select += "FROM GCGestCom.AchatCinqPourcentDetail A ";
            // The Id list is sent as a table parameter and joined, so only detail rows whose
            // AchatCinqPourcentId is in the list come back; an empty list gives an empty
            // dictionary.
            select += "INNER JOIN @ListAchatId L ON L.Id = A.AchatCinqPourcentId ";
            select += "WHERE A.DomaineId = @DomaineId";
            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(select))
                {
                    //Ajout de la listeReference a la command
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeAchatCinqPourcentId, commande, "@ListAchatId", false);

                    //Ajout des parametres d'entrées 
                    commande.SetParam("DomaineId", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        // The grouping helper fills res.Value in place as it reads the rows.
                        ChargerDicoAchatCinqPourcentDetail(res.Value, reader);
                    }
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Supprimer un objet spécifique, en utilisant la GCDataAccessSesionDelete
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static BusinessResult SupprimerParId(Guid id)
        {
            var res = new BusinessResult();
            string sqlQuery = "DELETE ";
            sqlQuery += "FROM GCGestCom.AchatCinqPourcent ";
            sqlQuery += "WHERE Id = @ID ";
            sqlQuery += "AND DomaineId= @DOMAINEID";

            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                // Detail rows are deleted first, in their own nested session, so no detail row is
                // left pointing at this header. If that delete fails, the header delete is skipped
                // and the session is not completed.
                res.Merge(SupprimerDetailPourUnAchatCinqPourcent(id));
                if (res.IsSuccess)
                {
                    using (DataAccessCommand commande = session.CreateSqlCommand(sqlQuery))
                    {
                        // The header DELETE runs inside a GCDataAccessSessionDelete scope that
                        // gets the session, command, schema, table and id. The detail delete uses
                        // the same wrapping.
                        using (new GCDataAccessSessionDelete(session, commande, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.AchatCinqPourcent, id))
                        {
                            // Sets ID and DOMAINEID, which match @ID and @DOMAINEID in the query.
                            RenseignerParamAchatCinqPourcentBase(id, commande);
                            commande.ExecuteNonQuery();
                        }
                    }
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Suppression des détails d'un achat cinq pourcent avec la GCDataAccessSession qui assure la gestion transactionnelle
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static BusinessResult SupprimerDetailPourUnAchatCinqPourcent(Guid id)
        {
            var res = new BusinessResult();
            string sqlQuery = "DELETE ";
            sqlQuery += "FROM GCGestCom.AchatCinqPourcentDetail ";
            // Removes all details of one header in a single statement; this method does not treat
            // zero matching rows as an error.
            sqlQuery += "WHERE AchatCinqPourcentId = @ID ";
            sqlQuery += "AND DomaineId= @DOMAINEID ";

            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(sqlQuery))
                {
                    using (new GCDataAccessSessionDelete(session, commande, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.AchatCinqPourcentDetail, id))
                    {
                        RenseignerParamAchatCinqPourcentBase(id, commande);
                        commande.ExecuteNonQuery();
                    }
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Modifier un achat cinq pourcent dans la base de donnée 
        /// </summary>
        /// <param name="achatCinqPourcent">AchatCinqPourcent a modifier</param>
        /// <returns></returns>
        public static BusinessResult ModifierAchatCinqPourcent(AchatCinqPourcent achatCinqPourcent)
        {
            // Fails fast on a null argument before any session is opened.
            Requires.NotNull(achatCinqPourcent, "achatCinqPourcent");
            var res = new BusinessResult();
            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                string sqlQuery = "UPDATE GCGestCom.AchatCinqPourcent ";
                sqlQuery += "SET Dt = @Date, ";
                sqlQuery += "Commentaire = @Commentaire, ";
                sqlQuery += "DepotId = @DepotId, ";
                sqlQuery += "MillesimeId = @MillesimeId, ";
                sqlQuery += "NrPiece = @NrPiece, ";
                sqlQuery += "SocieteId = @SocieteId, ";
                sqlQuery += "UniteVolId = @UniteVolId, ";
                sqlQuery += "TypeTitreMvtId = @TypeTitreMvtId, ";
                sqlQuery += "MvtStockId = @MvtStockId, ";
                sqlQuery += "MvtComptaMatId = @MvtComptaMatId, ";
                sqlQuery += "NrTitreMvt = @NrTitreMvt, ";
                // DtSysteme is taken from the server clock on every update, not from the object.
                sqlQuery += "DtSysteme = CURRENT_TIMESTAMP ";
                sqlQuery += "WHERE DomaineId = @DOMAINEID AND Id = @Id ";

                using (DataAccessCommand commande = session.CreateSqlCommand(sqlQuery))
                {
                    // This is the same parameter filler the INSERT uses, so each name the UPDATE
                    // refers to must be one it sets.
                    RenseignerParamCreerModifierTableAchatCinqPourcent(achatCinqPourcent, commande);
                    commande.ExecuteNonQuery();
                }

				// Details are replaced, not compared: every stored row for the header is deleted,
				// then ListeDetails is inserted again. Example: stored d1, d2, d3 with
				// ListeDetails d1, d4 leaves exactly d1 and d4, keeping the Ids carried by the
				// objects.
				if(res.IsSuccess)
				{
					res.Merge(SupprimerDetailPourUnAchatCinqPourcent(achatCinqPourcent.Id));
				}

                if (res.IsSuccess)
                {
                    res.Merge(AjouterAchatCinqPourcentDetail(achatCinqPourcent));
                }

                // Header update, detail delete and detail insert must all succeed before this
                // session completes.
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// ajout d'un achat cinq pourcent dans la base de donnée
        /// </summary>
        /// <param name="achatCinqPourcent">AchatCinqPourcent à ajouter</param>
        /// <returns></returns>
        public static BusinessResult AjouterAchatCinqPourcent(AchatCinqPourcent achatCinqPourcent)
        {
            var res = new BusinessResult();
            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                // The caller supplies the Id, and DtSysteme comes from the server clock.
                string insertQuery = "INSERT INTO GCGestCom.AchatCinqPourcent (DomaineId, Id, Dt, Commentaire, UniteVolId, TypeTitreMvtId, NrTitreMvt, DepotId, SocieteId, MillesimeId, NrPiece, DtSysteme, MvtStockId, MvtComptaMatId) ";
                insertQuery += "VALUES (@DOMAINEID, @Id, @Date, @Commentaire, @UniteVolId, @TypeTitreMvtId, @NrTitreMvt, @DepotId, @SocieteId, @MillesimeId, @NrPiece, CURRENT_TIMESTAMP, @MvtStockId, @MvtComptaMatId) ";

                using (DataAccessCommand commande = session.CreateSqlCommand(insertQuery))
                {
                    RenseignerParamCreerModifierTableAchatCinqPourcent(achatCinqPourcent, commande);
                    commande.ExecuteNonQuery();
                }

                // If the header insert failed, the method returns early. The session is disposed
                // without Complete, and no detail insert is attempted.
                if (!res.IsSuccess)
                {
                    return res;
                }

                // Details are inserted under the header Id just written, inside a nested session
                // whose result is merged here.
                res.Merge(AjouterAchatCinqPourcentDetail(achatCinqPourcent));

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Inserts each item of ListeDetails under the header's Id. An empty list inserts nothing
        /// and the session still completes.
        /// </summary>
        private static BusinessResult AjouterAchatCinqPourcentDetail(AchatCinqPourcent achatCinqPourcent)
        {
            var res = new BusinessResult();
            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                string insertQuery = "INSERT INTO GCGestCom.AchatCinqPourcentDetail (DomaineId, Id, AchatCinqPourcentId, ProduitID, Volume, Lies, LotId, PrixUnitaire) VALUES(@DOMAINEID, @Id, @AchatCinqPourcentId,  @ProduitID, @Volume, @Lies, @LotId, @PrixUnitaire) ";

                // One command is created and executed once per detail, so its parameters are
                // rebuilt before each run.
                using (DataAccessCommand commande = session.CreateSqlCommand(insertQuery))
                {
                    foreach (var achatCinqPourcentDetail in achatCinqPourcent.ListeDetails)
                    {
                        // The header Id is passed separately because each detail is stored with
                        // the parent's Id, not one held on the detail.
                        RenseignerParamAchatCinqPourcentDetail(achatCinqPourcentDetail, achatCinqPourcent.Id, commande);
                        commande.ExecuteNonQuery();
                    }
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }
            return res;
        }

        /// <summary>
        /// Renseigne l'id du Domaine et l'id en paramettre de la commande
        /// </summary>
        /// <param name="id">Id de l objet </param>
        /// <param name="command"></param>
        private static void RenseignerParamAchatCinqPourcentBase(Guid id, DataAccessCommand command)
        {
            command.SetParam("ID", id);
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
        }

        /// <summary>
        /// Renseigner les parametres de la command pour la table AchatCinqPourcentDetail
        /// </summary>
        /// <param name="achatCinqPourcentDetail"></param>
        /// <param name="achatCinqPourcentId"></param>
        /// <param name="command"></param>
        private static void RenseignerParamAchatCinqPourcentDetail(AchatCinqPourcentDetail achatCinqPourcentDetail, Guid achatCinqPourcentId, DataAccessCommand command)
        {
            // The command is reused for every detail row, so the previous row's parameters are
            // cleared before the new ones are set.
            command.Parameters.Clear();
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ID", achatCinqPourcentDetail.Id);
            command.SetParam("ACHATCINQPOURCENTID", achatCinqPourcentId);
            command.SetParam("ProduitID", achatCinqPourcentDetail.ProduitId);
            command.SetParam("VOLUME", achatCinqPourcentDetail.Volume);
            command.SetParam("LIES", achatCinqPourcentDetail.Lies);
            command.SetParam("LotId", achatCinqPourcentDetail.LotId);
            command.SetParam("PRIXUNITAIRE", achatCinqPourcentDetail.PrixUnitaire);
        }

        /// <summary>
        /// Groups the reader rows by their AchatCinqPourcentId, keeping reader order within each
        /// list. Example: rows (A,d1), (A,d2), (B,d3) give {A: [d1, d2], B: [d3]}.
        /// </summary>
        private static void ChargerDicoAchatCinqPourcentDetail(Dictionary<Guid, List<AchatCinqPourcentDetail>> dicoAchatCinqPourcentDetail, DataAccessReaderResult reader)
        {
            while (reader.Read())
            {
                // Volume is read as non-null, while Lies, LotId and PrixUnitaire may be null in
                // the row.
                var achatCinqPourcentDetail = new AchatCinqPourcentDetail
                {
                    Id = reader.GetGuidValue("DetailId"),
                    ProduitId = reader.GetGuidValue("ProduitID"),
                    Volume = reader.GetValue<decimal>("Volume"),
                    Lies = reader.GetNullableValue<decimal>("Lies"),
                    LotId = reader.GetNullableValue<Guid>("lotId"),
                    PrixUnitaire = reader.GetNullableValue<double>("PrixUnitaire"),
                };
                Guid achatCinqPourcentId = reader.GetGuidValue("AchatCinqPourcentId");
                // The first row for a header creates its list; later rows for that header are
                // appended to it.
                if (dicoAchatCinqPourcentDetail.ContainsKey(achatCinqPourcentId))
                {
                    dicoAchatCinqPourcentDetail[achatCinqPourcentId].Add(achatCinqPourcentDetail);
                }
                else
                {
                    dicoAchatCinqPourcentDetail.Add(achatCinqPourcentId, new List<AchatCinqPourcentDetail> { achatCinqPourcentDetail });
                }
            }
        }

        /// <summary>
        /// Renseigner les parametres de la command pour les AchatCinqPourcent
        /// </summary>
        /// <param name="achatCinqPourcent"></param>
        /// <param name="command"></param>
        private static void RenseignerParamCreerModifierTableAchatCinqPourcent(AchatCinqPourcent achatCinqPourcent, DataAccessCommand command)
        {
            // Shared by the INSERT and the UPDATE. The names here must cover the placeholders of
            // both queries.
            command.SetParam("Id", achatCinqPourcent.Id);
            command.SetParam("Date", achatCinqPourcent.Dt);
            command.SetParam("Commentaire", achatCinqPourcent.Commentaire);
            // The enum is stored as its data value; ChargerAchatCinqPourcentDepuisDataReader maps
            // it back with GetValueOfEnum<StockCst.UnitesVolEnum>.
            command.SetParam("UniteVolId", EnumHelper.GetDataValue(achatCinqPourcent.UniteVolume));
            command.SetParam("DepotId", achatCinqPourcent.DepotId);
            command.SetParam("SocieteId", achatCinqPourcent.SocieteId);
            command.SetParam("MillesimeId", achatCinqPourcent.MillesimeId);
            command.SetParam("NrPiece", achatCinqPourcent.NrPiece);
            command.SetParam("DomaineId", GCService.RenvoyerDomaine());
            command.SetParam("TypeTitreMvtId", achatCinqPourcent.TypeTitreMvtId);
            command.SetParam("NrTitreMvt", achatCinqPourcent.NrTitreMvt);
            command.SetParam("MvtStockId", achatCinqPourcent.MvtStockId);
            command.SetParam("MvtComptaMatId", achatCinqPourcent.MvtComptaMatId);
        }

        private static AchatCinqPourcent ChargerAchatCinqPourcentDepuisDataReader(DataAccessReaderResult reader)
        {
            // Every column read here must be in the SELECT of ChargerParId.
            return new AchatCinqPourcent
            {
                NrPiece = reader.GetValue<int>("NrPiece"),
                Dt = reader.GetValue<DateTime>("Dt"),
                Id = reader.GetGuidValue("Id"),
                Commentaire = reader.GetStringValue("Commentaire"),
                MillesimeId = reader.GetGuidValue("MillesimeId"),
                DepotId = reader.GetGuidValue("DepotId"),
                SocieteId = reader.GetGuidValue("SocieteId"),
                UniteVolume = reader.GetStringValue("UniteVolId").GetValueOfEnum<StockCst.UnitesVolEnum>(),
                TypeTitreMvtId = reader.GetStringValue("TypeTitreMvtId"),
                NrTitreMvt = reader.GetStringValue("NrTitreMvt"),
                DtSysteme = reader.GetValue<DateTime>("DtSysteme"),
                MvtStockId = reader.GetGuidValue("MvtStockId"),
                MvtComptaMatId = reader.GetGuidValue("MvtComptaMatId")
            };
        }
        #region PurgeHisorique

        /// <summary>
        /// Purger les détails des achats cinq pourcent d'une société jusqu'à une date
        /// </summary>
        /// <param name="dtSuppression"></param>
        /// <param name="societeId"></param>
        public static BusinessResult PurgerHistoriqueAchatCinqPourcentDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult res = new BusinessResult();

            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))            
            {  
                // The company and date filter is applied through the joined header row. Dt <=
                // @DTSUP includes records dated exactly at the cut-off.
                string queryString =
                     "DELETE acpd FROM GCGestCom.AchatCinqPourcentDetail acpd "
                    + "INNER JOIN GCGestCom.AchatCinqPourcent acp ON acp.DomaineId = acpd.DomaineId AND acp.Id = acpd.AchatCinqPourcentId "
                    + "WHERE acpd.DomaineId = @DOMAINEID AND acp.SocieteId = @SOCIETEID AND acp.Dt <= @DTSUP";

                // Must run before PurgerHistoriqueAchatCinqPourcent: once the headers are gone,
                // this join matches nothing, and their details would remain.
                using (DataAccessCommand command = session.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if(res.IsSuccess)
                {
                    session.Complete();
                }
            }   

            return res;
        }

        public static BusinessResult<int> PurgerHistoriqueAchatCinqPourcent(DateTime dtSuppression, Guid societeId)
        {
            var res = new BusinessResult<int>();

            using (var session = new GCDataAccessSession(res, typeof(AchatCinqPourcentDAL)))
            {
                // Uses the same WHERE clause as CompterNombreEnregistrement, so both work on the
                // same set of headers.
                string queryString = "DELETE FROM GCGestCom.AchatCinqPourcent WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (DataAccessCommand commande = session.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // Value is the CommandResult reported by the delete.
                    res.Value = commande.ExecuteNonQuery().CommandResult;
                }

                if(res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var resultat = new BusinessResult<int>();

            // Counts the headers the header purge would remove for the same company and cut-off
            // date.
            string queryString =
                "SELECT COUNT(1) "
                + "FROM GCGestCom.AchatCinqPourcent "
                + "WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (var session = new GCDataAccessSession(resultat, typeof(AchatCinqPourcentDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(queryString))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // GetValueOrDefault turns a null scalar result into 0.
                    resultat.Value = commande.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Sets the three parameters shared by the detail purge, the header purge and the count
        /// query.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
    }
}
