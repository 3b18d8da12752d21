/*
 * Reads, writes, deletes and purges sale cellar register data across three tables: headers in
 * VenteRegistreCave, their lines in VenteRegistreCaveDetail and line-to-container links in
 * VenteRegistreCaveDetailContenant, every statement filtered by the domain from
 * GCService.RenvoyerDomaine(). Each method opens its own GCDataAccessSession bound to a
 * BusinessResult and calls Complete only while that result is still successful. ChargerParId loads
 * a header, then its lines through ChargerListeDetailParRegistreCaveVenteId, which attaches
 * container ids to each line. Container deletes and purges reach their rows by joining up through
 * the line (and header) tables, so they find rows only if run before the line and header rows are
 * removed.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.GestionCom.Produits;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Linq;

    /// <summary>
    /// Class RegistreCaveVenteDAL.
    /// </summary>
    public static class RegistreCaveVenteDAL
    {
        #region Méthode charger

        /// <summary>
        /// Charges the liste detail par registre cave vente identifier.
        /// </summary>
        /// <param name="registreCaveVenteId">The registre cave vente identifier.</param>
        /// <returns>BusinessResult&lt;List&lt;RegistreCaveVenteDetail&gt;&gt;.</returns>
        private static BusinessResult<List<RegistreCaveVenteDetail>> ChargerListeDetailParRegistreCaveVenteId(System.Guid registreCaveVenteId)
        {
            // Selects every line of one register in the current domain; the columns read here must
            // match those read by CreerRegistreCaveVenteDetailDepuisDataReader, and container ids
            // come from a second query below.
            string queryText =
                @" SELECT 
                    vrcd.Id,
                    vrcd.EmplacementId,
                    vrcd.CapsuleId,
                    vrcd.MillesimeId,
                    vrcd.LotId,
                    vrcd.ProduitId,
                    vrcd.DetentionDroitId,
                    vrcd.CuveeId,
                    vrcd.EtatFiscalLogeId,
                    vrcd.ConditionnementId,
                    vrcd.SocieteId,
                    vrcd.DepotId,
                    vrcd.Quantite,
                    vrcd.PrixUnitaire,
                    vrcd.Commentaire,
                    vrcd.UniteStockId,
                    vrcd.Degre 
                    FROM GCGestCom.VenteRegistreCaveDetail vrcd
                WHERE vrcd.DomaineId = @DOMAINEID  
                    AND vrcd.VenteRegistreCaveId=@ID 
                                  ";

            // Value starts as an empty list and rows are gathered in listeDetail, copied in only
            // on success, so on failure the caller still gets a non-null but empty list.
            var resultat = new BusinessResult<List<RegistreCaveVenteDetail>>();
            resultat.Value = new List<RegistreCaveVenteDetail>();
            var listeDetail = new List<RegistreCaveVenteDetail>();
            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var command = session.CreateSqlCommand(queryText))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", registreCaveVenteId);
                    using (var dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each row becomes one line with its own StockProduit; container ids
                            // are added to that product later, in the second pass.
                            listeDetail.Add(CreerRegistreCaveVenteDetailDepuisDataReader(dataReader));
                        }
                    }
                }

                // The container query runs only when the first read succeeded and found lines,
                // since with no lines there is nothing to attach containers to and the id table
                // parameter would be empty.
                if (resultat.IsSuccess && listeDetail.IsNotNullOrEmpty())
                {
                    // Fetches all container links for the loaded lines in one round trip, by
                    // joining against the @LISTEID table parameter on its DomainId and [Value]
                    // columns rather than querying once per line.
                    queryText =
                        @" SELECT 
                            v.VenteRegistreCaveDetailId,
                            v.ContenantId 
                            FROM GcGestCom.VenteRegistreCaveDetailContenant v
                            INNER JOIN @LISTEID LISTEID
                                ON LISTEID.DomainId=v.DomaineId AND LISTEID.[Value]=v.VenteRegistreCaveDetailId
                            WHERE v.DomaineId=@DOMAINEID ";

                    using (var command = session.CreateSqlCommand(queryText))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        // Builds the LISTEID table parameter from the ids of the lines just read,
                        // so the join keeps only links belonging to this register.
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeDetail.Select(r => r.Id), "LISTEID"));

                        using (var dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                Guid registreCaveVenteDetailId = dataReader.GetGuidValue("VenteRegistreCaveDetailId");
                                Guid contenantId = dataReader.GetGuidValue("ContenantId");

                                // Linear search for the line owning this container row; the break
                                // stops at the first line with a matching id. With 3 lines and 5
                                // container rows this is at most 15 comparisons.
                                foreach (var item in listeDetail)
                                {
                                    if (registreCaveVenteDetailId.IsEqual(item.Id))
                                    {
                                        item.ProduitDetail.ListeContenantId.Add(contenantId);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    // Complete and the copy into Value both happen only on success, so a failed
                    // container read leaves Value empty rather than holding lines with partial
                    // container lists.
                    session.Complete();
                    resultat.Value.AddRange(listeDetail);
                }
            }

            return resultat;
        }

        /// <summary>
        /// Charges the par identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>BusinessResult&lt;RegistreCaveVente&gt;.</returns>
        public static BusinessResult<RegistreCaveVente> ChargerParId(Guid id)
        {
            // Stays null when no header row matches the id, and that null is what the caller
            // receives in Value.
            RegistreCaveVente resultat = null;

            string queryText =
                @" SELECT 
                    vrc.TypeTitreMvtId,
                    vrc.Client,
                    vrc.MvtComptaMatNatureId,
                    vrc.EmplacementId,
                    vrc.MvtComptaMatId,
                    vrc.MvtStockId,
                    vrc.SocieteId,
                    vrc.DepotId,
                    vrc.NrPiece,
                    vrc.Dt,
                    vrc.DtSysteme,
                    vrc.NrTitreMvt,
                    vrc.Commentaire
                    FROM GCGestCom.VenteRegistreCave vrc
                WHERE vrc.DomaineId = @DOMAINEID  
                    AND vrc.Id=@ID 
                                  ";

            var listeResultat = new BusinessResult<RegistreCaveVente>();
            using (var session = new GCDataAccessSession(listeResultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var command = session.CreateSqlCommand(queryText))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ID", id);

                    using (var dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The query does not select Id, so the id passed in is reused; if
                            // several rows came back, the last one read would win.
                            resultat = CreerRegistreCaveVenteDepuisDataReader(dataReader, id);
                        }
                    }
                }

                // Lines are loaded only for a header that was found; a missing header yields a
                // successful result whose Value is null.
                if (listeResultat.IsSuccess && resultat != null)
                {
                    BusinessResult<List<RegistreCaveVenteDetail>> resultatLigneRegistreCaveVente = ChargerListeDetailParRegistreCaveVenteId(id);
                    // Merge carries any failure of the line load into this result, so the
                    // IsSuccess checks below also reflect the line load.
                    listeResultat.Merge(resultatLigneRegistreCaveVente);

                    if (listeResultat.IsSuccess && resultatLigneRegistreCaveVente.Value.IsNotNullOrEmpty())
                    {
                        resultat.ListeVenteRegistreCaveDetail.AddRange(resultatLigneRegistreCaveVente.Value);
                    }
                }

                // Complétion session
                if (listeResultat.IsSuccess)
                {
                    session.Complete();
                    listeResultat.Value = resultat;
                }
            }

            return listeResultat;
        }
        #endregion Méthode charger

        #region Méthode de sauvegarde

        /// <summary>
        /// Sauvers the specified registre cave.
        /// </summary>
        /// <param name="registreCaveVente">The registre cave.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult Sauver(RegistreCaveVente registreCaveVente)
        {
            #region Query

            // Upsert in one batch: the UPDATE runs first and the INSERT only when @@ROWCOUNT is 0.
            // For an existing Id one row is updated and the insert is skipped; for a new Id
            // nothing is updated and the row is inserted.
            const string queryText =
                @" UPDATE GCGestCom.VenteRegistreCave 
                    SET 
                    TypeTitreMvtId = @TYPETITREMVTID,
                    EmplacementId = @EMPLACEMENTID,
                    MvtComptaMatId = @MVTCOMPTAMATID,
                    MvtStockId = @MVTSTOCKID,
                    SocieteId = @SOCIETEID,
                    DepotId = @DEPOTID,
                    NrPiece = @NRPIECE,
                    Dt = @DT,
                    DtSysteme = @DTSYSTEME,
                    NrTitreMvt = @NRTITREMVT,
                    Commentaire = @COMMENTAIRE,
                    Client = @CLIENT,
                    MvtComptaMatNatureId = @MVTCOMPTAMATNATUREID
                WHERE DomaineId = @DOMAINEID AND Id = @ID
                    IF @@ROWCOUNT=0
                    INSERT GCGestCom.VenteRegistreCave
                    (DomaineId, Id, TypeTitreMvtId, EmplacementId, MvtComptaMatId, MvtStockId, SocieteId, DepotId, NrPiece, Dt, DtSysteme, NrTitreMvt, Commentaire,Client, MvtComptaMatNatureId)
                    VALUES
                    (@DOMAINEID,@ID,@TYPETITREMVTID,@EMPLACEMENTID,@MVTCOMPTAMATID,@MVTSTOCKID,@SOCIETEID,@DEPOTID,@NRPIECE,@DT,@DTSYSTEME,@NRTITREMVT,@COMMENTAIRE,@CLIENT,@MVTCOMPTAMATNATUREID )
                                  ";

            #endregion Query
            var listeResultat = new BusinessResult();
            using (var session = new GCDataAccessSession(listeResultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var command = session.CreateSqlCommand(queryText))
                {
                    // Binds every parameter used by both the UPDATE and the INSERT branch, since
                    // either may run.
                    RenseignerParamSauverRegistreCaveVente(command, registreCaveVente);
                    command.ExecuteNonQuery();
                }

                // Complétion session
                if (listeResultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeResultat;
        }

        /// <summary>
        /// Sauvers the liste detail.
        /// </summary>
        /// <param name="listeDetail">The liste detail.</param>
        /// <param name="registreCaveVenteId">The registre cave vente identifier.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult SauverListeDetail(List<RegistreCaveVenteDetail> listeDetail, Guid registreCaveVenteId)
        {
            Requires.NotNull(listeDetail, "listeDetail");
            var resultat = new BusinessResult();

            #region Query

            // Plain INSERT with no update branch, unlike Sauver, so each call adds one new row per
            // line.
            const string queryText =
                @" INSERT GCGestCom.VenteRegistreCaveDetail
                    (DomaineId, Id, EmplacementId, CapsuleId, MillesimeId, LotId, ProduitId, DetentionDroitId, VenteRegistreCaveId, CuveeId, EtatFiscalLogeId, ConditionnementId, 
                    SocieteId, DepotId, Quantite, PrixUnitaire,Commentaire,UniteStockId, Degre)
                    VALUES
                    (@DOMAINEID,@ID,@EMPLACEMENTID,@CAPSULEID,@MILLESIMEID,@LOTID,@PRODUITID,@DETENTIONDROITID,@VENTEREGISTRECAVEID,@CUVEEID,@ETATFISCALLOGEID,@CONDITIONNEMENTID, 
                    @SOCIETEID,@DEPOTID,@QUANTITE,@PRIXUNITAIRE,@COMMENTAIRE,@UNITESTOCKID, @DEGRE)
                                  ";

            #endregion Query

            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var query = session.CreateSqlCommand(queryText))
                {
                    // One command is reused for every line: parameters are set per item and
                    // cleared after each execution.
                    foreach (var item in listeDetail)
                    {
                        RenseignerParamSauverRegistreCaveVenteDetail(query, item, registreCaveVenteId);
                        // On a failed insert the method returns at once, leaving the session
                        // without Complete, so earlier inserts from this call are not completed
                        // either.
                        using (query.ExecuteNonQuery())
                        {
                            if (!resultat.IsSuccess)
                            {
                                return resultat;
                            }
                        }

                        // Clearing parameters keeps the next line's values from mixing with this
                        // one's.
                        query.ClearParams();
                    }
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Sauvers the liste contenant.
        /// </summary>
        /// <param name="listeDetail">The liste detail.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult SauverListeContenant(List<RegistreCaveVenteDetail> listeDetail)
        {
            Requires.NotNull(listeDetail, "listeDetail");
            var resultat = new BusinessResult();

            #region Query

            const string queryText =
                @" INSERT GCGestCom.VenteRegistreCaveDetailContenant
                    (DomaineId, VenteRegistreCaveDetailId, ContenantId)
                    VALUES
                    (@DOMAINEID,@VENTEREGISTRECAVEDETAILID,@CONTENANTID )
                                  ";

            #endregion Query

            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var query = session.CreateSqlCommand(queryText))
                {
                    foreach (var item in listeDetail)
                    {
                        // One insert per container id of each line. For two lines holding 3 and 0
                        // container ids, three rows are inserted and the second line adds nothing.
                        foreach (var idContenant in item.ProduitDetail.ListeContenantId)
                        {
                            query.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                            query.SetParam("@VENTEREGISTRECAVEDETAILID", item.Id);
                            query.SetParam("@CONTENANTID", idContenant);
                            query.ExecuteNonQuery();
                            // The inner break stops this line's containers, and the check after
                            // the inner loop stops the remaining lines, so no insert follows a
                            // failure.
                            if (!resultat.IsSuccess)
                            {
                                break;
                            }

                            // Reached only after a successful insert, so the next container starts
                            // from an empty parameter set.
                            query.ClearParams();
                        }

                        if (!resultat.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }
        #endregion Méthode de sauvegarde

        #region Méthode Supprimer

        /// <summary>
        /// Deletes the liste detail par registre cave vente identifier.
        /// </summary>
        /// <param name="registreCaveVenteId">The registre cave vente identifier.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult SupprimerListeDetailParRegistreCaveVenteId(Guid registreCaveVenteId)
        {
            #region Query

            // Removes every line of one register in the current domain; container links are not
            // deleted here, and SupprimerListeContenantParRegistreCaveVenteId finds them only
            // through these line rows, so it must run first.
            const string queryText =
                @" DELETE GCGestCom.VenteRegistreCaveDetail
                          WHERE DomaineId = @DOMAINEID AND VenteRegistreCaveId = @ID
                         ";

            #endregion Query

            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var command = session.CreateSqlCommand(queryText))
                {
                    // The delete runs inside a GCDataAccessSessionDelete scope created with the
                    // session, the command, the schema, the table constant and the register id.
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.VenteRegistreCaveDetail, registreCaveVenteId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", registreCaveVenteId);
                        command.ExecuteNonQuery();
                    }
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Supprimers the liste contenant par registre cave vente identifier.
        /// </summary>
        /// <param name="registreCaveVenteId">The registre cave vente identifier.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult SupprimerListeContenantParRegistreCaveVenteId(Guid registreCaveVenteId)
        {
            #region Query

            // Reaches container links only through their line rows with the given
            // VenteRegistreCaveId; once those lines are deleted this join matches nothing, so this
            // must run before SupprimerListeDetailParRegistreCaveVenteId.
            const string queryText =
                @" DELETE vrcfc FROM GCGestCom.VenteRegistreCaveDetailContenant vrcfc
                    INNER JOIN GCGestCom.VenteRegistreCaveDetail vrcd  ON vrcd.DomaineId = vrcfc.DomaineId AND vrcd.Id = vrcfc.VenteRegistreCaveDetailId
                    WHERE vrcd.DomaineId = @DOMAINEID AND vrcd.VenteRegistreCaveId = @ID";

            #endregion Query

            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var command = session.CreateSqlCommand(queryText))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.VenteRegistreCaveDetail, registreCaveVenteId))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", registreCaveVenteId);
                        command.ExecuteNonQuery();
                    }
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Deletes the par identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult SupprimerParId(Guid id)
        {
            #region Query

            // Deletes only the header row; lines and container links are removed by the two
            // methods above.
            const string queryText =
                @" DELETE FROM GCGestCom.VenteRegistreCave
                          WHERE DomaineId = @DOMAINEID AND Id = @ID
                         ";

            #endregion Query

            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var command = session.CreateSqlCommand(queryText))
                {
                    using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.VenteRegistreCave, id))
                    {
                        command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                        command.SetParam("ID", id);
                        command.ExecuteNonQuery();
                    }
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }
        #endregion Méthode Supprimer

        /// <summary>
        /// Mettres a jour ancien mvt compta mat identifier.
        /// </summary>
        /// <param name="ancienMvtComptaMatId">Arrivee mvt compta mat identifier .</param>
        /// <param name="nouveauMvtComptaMatId">Le nouveau mvt compta mat identifier.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult MettreAJourAncienMvtComptaMatId(System.Guid ancienMvtComptaMatId, System.Guid nouveauMvtComptaMatId)
        {
            var resultat = new BusinessResult();
            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveDAL)))
            {
                // Repoints every header in the current domain that references the old movement id
                // to the new one. If two headers share the old id both are updated, and if none
                // does the statement changes nothing and the result still succeeds.
                using (var command = session.CreateSqlCommand(" Update GCGestCom.VenteRegistreCave set MvtComptaMatId = @NVOMVTCOMPTAMATID WHERE MvtComptaMatId = @ANCMVTCOMPTAMATID AND DomaineId = @DOMAINEID"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@NVOMVTCOMPTAMATID", nouveauMvtComptaMatId);
                    command.SetParam("@ANCMVTCOMPTAMATID", ancienMvtComptaMatId);
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            return resultat;
        }

        #region Renseigner Param

        /// <summary>
        /// Renseigners the param sauver registre cave vente.
        /// </summary>
        /// <param name="commande">The commande.</param>
        /// <param name="registreCaveVente">Arrivee.</param>
        private static void RenseignerParamSauverRegistreCaveVente(DataAccessCommand commande, RegistreCaveVente registreCaveVente)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@ID", registreCaveVente.Id);
            // Both Aucun and null are stored as SQL NULL; CreerRegistreCaveVenteDepuisDataReader
            // maps NULL back to Aucun, so a saved null returns as Aucun when reloaded.
            if (registreCaveVente.TypeTitreMvtId == ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum.Aucun || registreCaveVente.TypeTitreMvtId == null)
            {
                commande.SetParam("TYPETITREMVTID", SqlString.Null);
            }
            else
            {
                commande.SetParam("TYPETITREMVTID", registreCaveVente.TypeTitreMvtId.GetDataValue());
            }

            commande.SetParam("@EMPLACEMENTID", registreCaveVente.EmplacementId);
            commande.SetParam("@MVTCOMPTAMATID", registreCaveVente.MvtComptaMatId);
            commande.SetParam("@MVTSTOCKID", registreCaveVente.MvtStockId);
            commande.SetParam("@SOCIETEID", registreCaveVente.SocieteId);
            commande.SetParam("@DEPOTID", registreCaveVente.DepotId);
            commande.SetParam("@NRPIECE", registreCaveVente.NrPiece);
            commande.SetParam("@DT", registreCaveVente.Dt);
            commande.SetParam("@DTSYSTEME", registreCaveVente.DtSysteme);
            commande.SetParam("@NRTITREMVT", registreCaveVente.NrTitreMvt);
            commande.SetParam("@COMMENTAIRE", registreCaveVente.Commentaire);
            commande.SetParam("@CLIENT", registreCaveVente.Client);
            // The nullable nature value is converted by GetDataValue and read back as a nullable
            // enum in CreerRegistreCaveVenteDepuisDataReader.
            commande.SetParam("MVTCOMPTAMATNATUREID", registreCaveVente.MvtComptaMatNatureId.GetDataValue());
        }

        /// <summary>
        /// Renseigners the param sauver registre cave vente detail.
        /// </summary>
        /// <param name="commande">The commande.</param>
        /// <param name="registreCaveVenteDetail">Arrivee registre cave vente detail.</param>
        /// <param name="idRegistreCaveVente">  Arrivee id registre cave vente.</param>
        private static void RenseignerParamSauverRegistreCaveVenteDetail(DataAccessCommand commande, RegistreCaveVenteDetail registreCaveVenteDetail, System.Guid idRegistreCaveVente)
        {
            // Product-related values come from ProduitDetail, so each line must carry a non-null
            // ProduitDetail or binding fails with a null reference.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@EMPLACEMENTID", registreCaveVenteDetail.EmplacementId);
            commande.SetParam("@VENTEREGISTRECAVEID", idRegistreCaveVente);
            commande.SetParam("@SOCIETEID", registreCaveVenteDetail.SocieteId);
            commande.SetParam("@DEPOTID", registreCaveVenteDetail.DepotId);
            commande.SetParam("@QUANTITE", registreCaveVenteDetail.Quantite);
            commande.SetParam("@PRIXUNITAIRE", registreCaveVenteDetail.PrixUnitaire);
            commande.SetParam("@CAPSULEID", registreCaveVenteDetail.CapsuleId);
            // The line's own Id is inserted as given, so ids are chosen by the caller, not
            // generated by the database.
            commande.SetParam("@ID", registreCaveVenteDetail.Id);
            commande.SetParam("@MILLESIMEID", registreCaveVenteDetail.ProduitDetail.MillesimeId);
            commande.SetParam("@LOTID", registreCaveVenteDetail.ProduitDetail.LotId);
            commande.SetParam("@PRODUITID", registreCaveVenteDetail.ProduitDetail.Id);
            commande.SetParam("@DETENTIONDROITID", registreCaveVenteDetail.ProduitDetail.DetentionDroitId);
            commande.SetParam("@CUVEEID", registreCaveVenteDetail.ProduitDetail.CuveeId);
            commande.SetParam("@ETATFISCALLOGEID", registreCaveVenteDetail.ProduitDetail.EtatFiscalId);
            commande.SetParam("@CONDITIONNEMENTID", registreCaveVenteDetail.ProduitDetail.CondiId);
            commande.SetParam("@COMMENTAIRE", registreCaveVenteDetail.Commentaire);
            commande.SetParam("UNITESTOCKID", registreCaveVenteDetail.ProduitDetail.UniteStockId);
            commande.SetParam("@DEGRE", registreCaveVenteDetail.ProduitDetail.Degre);
        }
        #endregion Renseigner Param

        #region Méthode instanciation
        /// <summary>
        /// Creers the registre cave vente depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="id">Arrivee signifiant registre cave ventes.</param>
        /// <returns>RegistreCaveVente.</returns>
        private static RegistreCaveVente CreerRegistreCaveVenteDepuisDataReader(DataAccessReaderResult dataReader, Guid id)
        {
            // Maps one header row; Id comes from the argument because the query does not select
            // it.
            return new RegistreCaveVente
            {
                Id = id,
                TypeTitreMvtId = dataReader.GetEnumValue<ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum?>("TypeTitreMvtId") ?? ComptaMat.Parametre.ParametreCst.TypeTitreMvtEnum.Aucun,
                MvtComptaMatNatureId = dataReader.GetEnumValue<ComptaMat.Parametre.ParametreCst.MvtComptaMatNature?>("MvtComptaMatNatureId"),
                Client = dataReader.GetStringValue("Client"),
                EmplacementId = dataReader.GetNullableValue<System.Guid>("EmplacementId"),
                MvtComptaMatId = dataReader.GetGuidValue("MvtComptaMatId"),
                MvtStockId = dataReader.GetGuidValue("MvtStockId"),
                SocieteId = dataReader.GetGuidValue("SocieteId"),
                DepotId = dataReader.GetGuidValue("DepotId"),
                NrPiece = dataReader.GetValue<int>("NrPiece"),
                Dt = dataReader.GetValue<System.DateTime>("Dt"),
                DtSysteme = dataReader.GetValue<System.DateTime>("DtSysteme"),
                NrTitreMvt = dataReader.GetStringValue("NrTitreMvt"),
                Commentaire = dataReader.GetStringValue("Commentaire"),
            };
        }

        /// <summary>
        /// Creers the registre cave vente detail depuis data reader.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>RegistreCaveVenteDetail.</returns>
        private static RegistreCaveVenteDetail CreerRegistreCaveVenteDetailDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Maps one line row: line-level columns go on the detail and product columns on a new
            // StockProduit, the reverse of RenseignerParamSauverRegistreCaveVenteDetail.
            return new RegistreCaveVenteDetail
            {
                Id = dataReader.GetGuidValue("Id"),
                EmplacementId = dataReader.GetNullableValue<System.Guid>("EmplacementId"),
                CapsuleId = dataReader.GetNullableValue<System.Guid>("CapsuleId"),
                SocieteId = dataReader.GetGuidValue("SocieteId"),
                DepotId = dataReader.GetGuidValue("DepotId"),
                Quantite = dataReader.GetValue<decimal>("Quantite"),
                PrixUnitaire = dataReader.GetNullableValue<double>("PrixUnitaire"),
                Commentaire = dataReader.GetStringValue("Commentaire"),
                ProduitDetail = new StockProduit
                {
                    Degre = dataReader.GetNullableValue<double>("Degre"),
                    MillesimeId = dataReader.GetNullableValue<System.Guid>("MillesimeId"),
                    LotId = dataReader.GetNullableValue<System.Guid>("LotId"),
                    Id = dataReader.GetGuidValue("ProduitId"),
                    DetentionDroitId = dataReader.GetStringValue("DetentionDroitId"),
                    CuveeId = dataReader.GetNullableValue<System.Guid>("CuveeId"),
                    EtatFiscalId = dataReader.GetStringValue("EtatFiscalLogeId"),
                    CondiId = dataReader.GetGuidValue("ConditionnementId"),
                    UniteStockId = dataReader.GetStringValue("UniteStockId")
                }
            };
        }
        #endregion Méthode instanciation

        #region Purge

        /// <summary>
        /// Purges the historique vente registre cave detail contenant.
        /// </summary>
        /// <param name="dtSuppression">The dt suppression.</param>
        /// <param name="entrepriseId">The entreprise identifier.</param>
        /// <returns>BusinessResult.</returns>
        internal static BusinessResult PurgerHistoriqueVenteRegistreCaveDetailContenant(DateTime dtSuppression, Guid entrepriseId)
        {
            // Deletes container links of lines whose header belongs to the given company and has
            // Dt on or before the cutoff; it joins up through lines and headers, so it must run
            // before the line and header purges.
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                const string queryText =
                    @"DELETE rdc
                      FROM GCGestCom.VenteRegistreCaveDetailContenant rdc
                      INNER JOIN GCGestCom.VenteRegistreCaveDetail rd ON rd.DomaineId=rdc.DomaineId AND rd.Id=rdc.VenteRegistreCaveDetailId
                      INNER JOIN GCGestCom.VenteRegistreCave r ON r.DomaineId = rd.DomaineId AND r.Id = rd.VenteRegistreCaveId
                      WHERE rdc.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";

                using (var query = session.CreateSqlCommand(queryText))
                {
                    // The entrepriseId argument is bound to @SOCIETEID and compared with the
                    // header's SocieteId.
                    RenseignerParametrePurge(dtSuppression, entrepriseId, query);
                    query.ExecuteNonQuery();
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Purgers the historique vente registre cave detail.
        /// </summary>
        /// <param name="dtSuppression">The dt suppression.</param>
        /// <param name="societeId">The societe identifier.</param>
        /// <returns>BusinessResult.</returns>
        public static BusinessResult PurgerHistoriqueVenteRegistreCaveDetail(DateTime dtSuppression, Guid societeId)
        {
            var resultat = new BusinessResult();

            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                // Deletes lines whose header matches the same company and cutoff; it must run
                // after the container purge, whose join needs these lines, and before the header
                // purge, since this join needs the headers.
                const string queryText =
                    @"DELETE rd
                      FROM GCGestCom.VenteRegistreCaveDetail rd
                      INNER JOIN GCGestCom.VenteRegistreCave r ON r.DomaineId = rd.DomaineId AND r.Id = rd.VenteRegistreCaveId
                      WHERE rd.DomaineId = @DOMAINEID AND r.SocieteId = @SOCIETEID AND r.Dt <= @DTSUP";

                using (var query = session.CreateSqlCommand(queryText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, query);
                    query.ExecuteNonQuery();
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Purgers the historique vente registre cave.
        /// </summary>
        /// <param name="dtSuppression">The dt suppression.</param>
        /// <param name="societeId">The societe identifier.</param>
        /// <returns>BusinessResult&lt;System.Int32&gt;.</returns>
        public static BusinessResult<int> PurgerHistoriqueVenteRegistreCave(DateTime dtSuppression, Guid societeId)
        {
            var resultat = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                // Removes headers last in the purge order; Value receives the count of affected
                // rows from CommandResult.
                const string queryText =
                    @"DELETE FROM GCGestCom.VenteRegistreCave WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (var query = session.CreateSqlCommand(queryText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, query);
                    resultat.Value = query.ExecuteNonQuery().CommandResult;
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Compters the nombre enregistrement.
        /// </summary>
        /// <param name="dtSuppression">The dt suppression.</param>
        /// <param name="societeId">The societe identifier.</param>
        /// <returns>BusinessResult&lt;System.Int32&gt;.</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var resultat = new BusinessResult<int>();
            // Uses the same filter as PurgerHistoriqueVenteRegistreCave, so the count equals the
            // number of headers that purge would remove at that moment; a null scalar becomes 0.
            const string queryText =
                @"SELECT COUNT(1) FROM GCGestCom.VenteRegistreCave WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (var session = new GCDataAccessSession(resultat, typeof(RegistreCaveVenteDAL)))
            {
                using (var query = session.CreateSqlCommand(queryText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, query);
                    resultat.Value = query.ExecuteScalar().CommandResultAsInt ?? 0;
                }

                // Complétion session
                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Renseigners the parametre purge.
        /// </summary>
        /// <param name="dtSuppression">The dt suppression.</param>
        /// <param name="societeId">The societe identifier.</param>
        /// <param name="commande">The commande.</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // Shared by the count and all three purges; the cutoff is inclusive because every
            // query compares with Dt <= @DTSUP.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

        #endregion
    }
}
