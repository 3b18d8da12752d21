/*
 * Stores and loads a coupage record as three kinds of SQL rows, all scoped by the domain returned
 * by GCService.RenvoyerDomaine: one header row in Coupage, detail lines in CoupageDetail keyed by
 * CoupageId, and at most one comment row in CoupageCommentaire. Create, update and delete run as
 * chains of private helpers: header, then comment, then lines on insert, and the same order in
 * reverse on delete. Each method opens its own GCDataAccessSession bound to its BusinessResult and
 * calls Complete only while that result is still successful. Loading rebuilds the header, its
 * lines and their container ids with several queries that reuse one command. The purge methods
 * select, delete and count history rows by company and a cut-off date.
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
    using System.Linq;
    using System.Text;

    /// <summary>
    /// DAL de la gestion des coupages
    /// </summary>
    public static class CoupageDAL
    {
        #region <Exister>

        /// <summary>
        /// Retourner vrai si le coupage existe.
        /// </summary>
        /// <param name="idAVerifier">Id a récupérer.</param>
        /// <returns>Retourne si le coupage a été trouvé.</returns>
        public static BusinessResult<bool> ExisterCoupage(Guid idAVerifier)
        {
            // The helper receives the result so it can record a failure there; the query checks
            // both the current domain and the id, so a coupage from another domain counts as
            // absent.
            BusinessResult<bool> resultat = new BusinessResult<bool>();
            resultat.Value = AdministrationBDD.ExisterElementDansTable(idAVerifier, ParametresSQLStock.Coupage.CoupageId, "SELECT Id FROM GCGestCom.Coupage WHERE DomaineId = @DOMAINEID AND Id = @COUPAGEID", resultat);

            return resultat;
        }

        #endregion </Exister>

        #region <Ajouter>

        /// <summary>
        /// Créer le coupage
        /// </summary>
        /// <param name="coupage">coupage</param>
        /// <returns>Résulat de l'opération</returns>
        public static BusinessResult Ajouter(Coupage coupage)
        {
            // Header and lines are written by separate helpers, each with its own session; their
            // outcomes are merged into this single result.
            BusinessResult resultat = new BusinessResult();
            // The header insert also writes the comment row, so when this step succeeds the header
            // and its comment already exist.
            resultat.Merge(AJouterCoupageEntete(coupage));

            if (resultat.IsSuccess)
            {
                // Lines are inserted only after a successful header insert; if the header fails,
                // no CoupageDetail row is written for this coupage.
                resultat.Merge(AjouterCoupageDetail(coupage));
            }

            return resultat;
        }

        #endregion <Ajouter>

        #region <Supprimer>

        /// <summary>
        /// Supprimer le coupage correspondant
        /// </summary>
        /// <param name="coupageId">id du coupage</param>
        /// <returns>Résulat de l'opération</returns>
        public static BusinessResult SupprimerCoupage(Guid coupageId)
        {            
            // Deletion runs from the child rows to the header: lines first, then the comment, then
            // the Coupage row itself.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession Session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // The lines are removed by the same helper that ModifierEntete uses, inside this
                // method's open session, and its outcome is merged into this result.
                resultat.Merge(SupprimerCoupageDetail(coupageId));

                string requeteSql = string.Empty;
                // One command is created with empty text; its two parameters are set once and
                // reused by both DELETE statements below, which only swap CommandText.
                using (DataAccessCommand commande = Session.CreateSqlCommand(string.Empty))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@COUPAGEID", coupageId);
                 
                    // Zero rows affected is not an error here, since a coupage with an empty
                    // comment has no CoupageCommentaire row.
                    requeteSql = "DELETE FROM GcGestCom.CoupageCommentaire  WHERE DomaineId=@DOMAINEID AND CoupageId=@COUPAGEID";
                    commande.CommandText = requeteSql;
                    commande.ExecuteNonQuery();

                    // The header goes last, after every row keyed by its CoupageId has been
                    // deleted.
                    requeteSql = "DELETE FROM GcGestCom.Coupage  WHERE DomaineId=@DOMAINEID AND Id=@COUPAGEID";
                    commande.CommandText = requeteSql;
                    commande.ExecuteNonQuery();
                }
                
                // Complete is skipped when any merged step failed.
                if (resultat.IsSuccess)
                {
                    Session.Complete();
                }
            }

            return resultat;
        }

        #endregion <Supprimer>

        #region <Creer>

        /// <summary>
        /// Créer le coupage détail
        /// </summary>
        /// <param name="coupage">Le coupage contenant les détails</param>        
        /// <returns>Résulat de l'opération</returns>
        private static BusinessResult AjouterCoupageDetail(Coupage coupage)
        {
            // Inserts one CoupageDetail row per entry in coupage.Lignes, using coupage.Id as the
            // CoupageId of every row.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession Session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // The INSERT text is built once, outside the loop; only the parameter values
                // change from one line to the next.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("INSERT INTO GcGestCom.CoupageDetail ");
                sbSQL.AppendLine("(DomaineId, Id, CoupageId, DepotId, EmplacementId, ProduitId, MillesimeId, CuveeId, CondiProduitId, UniteStockId, LotId, Quantite, Degre, PrixUnitaire) ");
                sbSQL.AppendLine(" VALUES ");
                sbSQL.AppendLine("(" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ", @COUPAGEDETAILID, @COUPAGEID, @DepotId, @EmplacementId, @ProduitId, @MillesimeId, @CuveeId, @CondiProduitId, @UniteStockId, @LotId, @Quantite, @Degre, @PrixUnitaire) ");

                using (DataAccessCommand commande = Session.CreateSqlCommand(sbSQL.ToString()))
                {
                    // When Lignes is empty the loop does nothing, no row is written, and the
                    // session is still completed as a success.
                    foreach (CoupageDetail coupageDetail in coupage.Lignes)
                    {
                        // The parameters are cleared on every pass so the previous line's values
                        // are not carried over and no parameter name is added twice.
                        commande.Parameters.Clear();
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.SetParam("@COUPAGEDETAILID", coupageDetail.Id);
                        commande.SetParam("@COUPAGEID", coupage.Id);
                        commande.SetParam("@DepotId", coupageDetail.DepotId);
                        commande.SetParam("@EmplacementId", coupageDetail.EmplacementId);
                        // Product, vintage, cuvée, packaging, stock unit, lot and degree are taken
                        // from the line's ProduitDetail, while quantity and unit price come from
                        // the line itself.
                        commande.SetParam("@ProduitId", coupageDetail.ProduitDetail.Id);
                        commande.SetParam("@MillesimeId", coupageDetail.ProduitDetail.MillesimeId);
                        commande.SetParam("@CuveeId", coupageDetail.ProduitDetail.CuveeId);
                        commande.SetParam("@CondiProduitId", coupageDetail.ProduitDetail.CondiId);
                        commande.SetParam("@UniteStockId", coupageDetail.ProduitDetail.UniteStockId);
                        commande.SetParam("@LotId", coupageDetail.ProduitDetail.LotId);
                        commande.SetParam("@Quantite", coupageDetail.Quantite);
                        commande.SetParam("@Degre", coupageDetail.ProduitDetail.Degre);
                        commande.SetParam("@PrixUnitaire", coupageDetail.PrixUnitaire);

                        commande.ExecuteNonQuery();
                    }
                }

                if (resultat.IsSuccess)
                {
                    Session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Créer le coupage entete
        /// </summary>
        /// <param name="coupage">coupage</param>
        /// <returns>Résulat de l'opération</returns>
        private static BusinessResult AJouterCoupageEntete(Coupage coupage)
        {
            // Inserts the header row and then writes the comment row in the same session.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession Session = new GCDataAccessSession(resultat, typeof(CoupageDAL))) 
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("INSERT INTO GcGestCom.Coupage");
                sbSQL.AppendLine("(DomaineId, Id, NrPiece, SocieteId, DepotId, EmplacementId, ProduitId, CondiProduitId, MillesimeId, CuveeId, UniteStockId, LotId, MvtComptaMatId, MvtStockId, Dt, Degre, Quantite, DtSysteme, PrixUnitaire) ");
                sbSQL.AppendLine(" VALUES");
                // DtSysteme is not sent as a parameter; the database sets it with
                // CURRENT_TIMESTAMP when the row is inserted.
                sbSQL.AppendLine("(" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ", @COUPAGEID , @NrPiece, @SocieteId, @DepotId, @EmplacementId, @ProduitId, @CondiProduitId, @MillesimeId, @CuveeId, @UniteStockId, @LotId, @MvtComptaMatId, @MvtStockId, @Dt, @Degre, @Quantite, CURRENT_TIMESTAMP, @PrixUnitaire) ");
                using (var commande = Session.CreateSqlCommand(sbSQL.ToString()))
                {
                    // The same parameter helper fills both this INSERT and the UPDATE built in
                    // ModifierEntete, so a new header column has to be added in both SQL texts and
                    // in that helper.
                    RenseignerParamCreerModifierTableCoupage(commande, coupage);
                    commande.ExecuteNonQuery();
                }

                // The comment step runs after the header row exists; when Commentaire is null or
                // empty it only issues a DELETE, which has no row to remove here.
                resultat.Merge(ModifierCoupageCommentaire(coupage));

                if (resultat.IsSuccess)
                {
                    Session.Complete();
                }
            }

            return resultat;
        }

        #endregion <Creer>

        #region <Charger>
        /// <summary>
        /// Recherche l'objet coupage correspandant à l'id passé en paramètre
        /// </summary>
        /// <param name="coupageId">Id</param>
        /// <returns>Le coupage</returns>
        public static BusinessResult<Coupage> ChargerCoupageParId(Guid coupageId)
        {
            // The result's Value stays null when no header matches the id in the current domain;
            // that case is not reported as a failure.
            BusinessResult<Coupage> resultat = new BusinessResult<Coupage>();
            
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                Coupage coupage = null;
                // Collects the header id and every line id so the container rows for all of them
                // can be fetched with a single query at the end.
                List<Guid> listeIdNecessitantContenantId = new List<Guid>();
                StringBuilder sbSQL = new StringBuilder();

                sbSQL.Append("SELECT Coupage.DomaineId, Coupage.Id, Coupage.NrPiece, Coupage.SocieteId, Coupage.DepotId, Coupage.EmplacementId, ");
                sbSQL.Append("Coupage.ProduitId, Coupage.CondiProduitId, Coupage.MillesimeId, Coupage.CuveeId, Coupage.UniteStockId, Coupage.LotId, Coupage.MvtComptaMatId, ");
                sbSQL.AppendLine(" Coupage.MvtStockId, Coupage.Dt, Coupage.Degre, Coupage.Quantite, Coupage.DtSysteme, Coupage.PrixUnitaire, CoupageCommentaire.Commentaire ");
                sbSQL.AppendLine(" FROM GcGestCom.Coupage ");
                // LEFT OUTER JOIN keeps the header row even when it has no CoupageCommentaire row,
                // in which case the Commentaire column comes back NULL.
                sbSQL.AppendLine(" LEFT OUTER JOIN GcGestCom.CoupageCommentaire ON  CoupageCommentaire.DomaineId = Coupage.DomaineId AND CoupageCommentaire.CoupageId = Coupage.Id ");
                sbSQL.AppendLine(" WHERE Coupage.DomaineId=@DOMAINEID AND Coupage.Id=@COUPAGEID");
                using (DataAccessCommand commande = session.CreateSqlCommand(sbSQL.ToString()))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@COUPAGEID", coupageId);
                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        // Only the first row is read; the WHERE clause on domain and Id targets a
                        // single header.
                        if (dataReader.Read())
                        {
                            coupage = new Coupage();
                            coupage.ProduitDetail = new StockProduit();
                            // Holding rights and fiscal state are not columns of the Coupage
                            // table; every loaded header is given fixed defaults, Suspendu and
                            // Aucun.
                            coupage.ProduitDetail.DetentionDroitId = ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                            coupage.ProduitDetail.EtatFiscalId = ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;

                            coupage.Id = DataReaderHelper.GetGuidValue(dataReader, "Id");
                            coupage.NrPiece = DataReaderHelper.GetValue<int>(dataReader, "NrPiece");
                            coupage.SocieteId = DataReaderHelper.GetGuidValue(dataReader, "SocieteId");
                            // The header's DepotId, EmplacementId, Degre, Quantite and
                            // PrixUnitaire columns fill the Obtenu properties, the mirror of the
                            // mapping in RenseignerParamCreerModifierTableCoupage.
                            coupage.DepotObtenuId = DataReaderHelper.GetGuidValue(dataReader, "DepotId");
                            coupage.EmplacementObtenuId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "EmplacementId");
                            coupage.ProduitDetail.Id = DataReaderHelper.GetGuidValue(dataReader, "ProduitId");
                            coupage.ProduitDetail.CondiId = DataReaderHelper.GetGuidValue(dataReader, "CondiProduitId");
                            coupage.ProduitDetail.MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId");
                            coupage.ProduitDetail.CuveeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveeId");
                            coupage.ProduitDetail.UniteStockId = DataReaderHelper.GetStringValue(dataReader, "UniteStockId");
                            coupage.ProduitDetail.LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId");
                            coupage.MvtComptaMatId = DataReaderHelper.GetGuidValue(dataReader, "MvtComptaMatId");
                            coupage.MvtStockId = DataReaderHelper.GetGuidValue(dataReader, "MvtStockId");
                            coupage.Dt = DataReaderHelper.GetValue<DateTime>(dataReader, "Dt");
                            coupage.DegreObtenu = DataReaderHelper.GetValue<double>(dataReader, "Degre");
                            coupage.QtObtenue = DataReaderHelper.GetValue<double>(dataReader, "Quantite");
                            coupage.DtSysteme = DataReaderHelper.GetValue<DateTime>(dataReader, "DtSysteme");
                            coupage.PUObtenu = DataReaderHelper.GetValue<double>(dataReader, "PrixUnitaire");
                            coupage.Commentaire = DataReaderHelper.GetStringValue(dataReader, "Commentaire");

                            // The header id goes into the list because container rows are keyed
                            // either by a header id or by a line id.
                            listeIdNecessitantContenantId.Add(coupage.Id);
                        }
                    }

                    // Vérifier si le coupage est synchronisé.
                    if(coupage != null)
                    {
                        // The same StringBuilder and command are reused for every later query; the
                        // text and the parameters are replaced each time.
                        sbSQL.Clear();
                        // TOP 1 is enough, since only the existence of a matching row is needed
                        // and not its content.
                        sbSQL.AppendLine("SELECT TOP 1 Id FROM GCGestCom.MvtStockDetail ");
                        sbSQL.AppendLine(" WHERE DomaineId=@DomaineId AND MvtStockId=@MvtStockId AND EtatSynchronisationId=@EtatSynchronisationId");

                        commande.CommandText = sbSQL.ToString();
                        commande.Parameters.Clear();
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.SetParam("MvtStockId", coupage.MvtStockId);
                        // A row counts only when its stock movement is the coupage's MvtStockId
                        // and its synchronisation state is Sync.
                        commande.SetParam("EtatSynchronisationId", StockCst.EtatSynchroMvtStock.Sync);

                        using (var reader = commande.ExecuteReader())
                        {
                            // Si le coupage dispose d'un MvtStockDetail synchronisé
                            coupage.EstSynchoniseIsacuve = reader.Read();
                        }
                    }
                                        
                    // The lines query runs whether or not a header was found; every row it returns
                    // is appended to coupage.Lignes.
                    sbSQL.Clear();
                    sbSQL.AppendLine("SELECT Id, DepotId, EmplacementId, ProduitId, MillesimeId, CuveeId, CondiProduitId, UniteStockId, LotId, Quantite, Degre, PrixUnitaire ");
                    sbSQL.AppendLine(" FROM GcGestCom.CoupageDetail ");
                    sbSQL.AppendLine(" WHERE DomaineId=@DomaineId AND CoupageId=@CoupageId ");

                    commande.CommandText = sbSQL.ToString();
                    // Clearing the parameters removes those of the synchronisation query before
                    // the lines query is given its own.
                    commande.Parameters.Clear();
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("CoupageId", coupageId);

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            CoupageDetail ligneCoupage = new CoupageDetail();
                            ligneCoupage.ProduitDetail = new StockProduit();
                            // Each line's ProduitDetail gets the same fixed rights and fiscal
                            // defaults as the header.
                            ligneCoupage.ProduitDetail.DetentionDroitId = ComptaMat.Parametre.ParametreCst.DetentionDroitCode.Suspendu;
                            ligneCoupage.ProduitDetail.EtatFiscalId = ComptaMat.Parametre.ParametreCst.EtatFiscalLogeCode.Aucun;

                            ligneCoupage.Id = DataReaderHelper.GetGuidValue(dataReader, "Id");
                            ligneCoupage.DepotId = DataReaderHelper.GetGuidValue(dataReader, "DepotId");
                            ligneCoupage.EmplacementId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "EmplacementId");
                            ligneCoupage.ProduitDetail.Id = DataReaderHelper.GetGuidValue(dataReader, "ProduitId");
                            ligneCoupage.ProduitDetail.MillesimeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "MillesimeId");
                            ligneCoupage.ProduitDetail.CuveeId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "CuveeId");
                            ligneCoupage.ProduitDetail.CondiId = DataReaderHelper.GetValue<Guid>(dataReader, "CondiProduitId");
                            ligneCoupage.ProduitDetail.UniteStockId = DataReaderHelper.GetStringValue(dataReader, "UniteStockId");
                            ligneCoupage.ProduitDetail.LotId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "LotId"); 
                            ligneCoupage.Quantite = DataReaderHelper.GetValue<double>(dataReader, "Quantite");
                            ligneCoupage.ProduitDetail.Degre = DataReaderHelper.GetValue<double>(dataReader, "Degre");
                            ligneCoupage.PrixUnitaire = DataReaderHelper.GetValue<double>(dataReader, "PrixUnitaire");

                            coupage.Lignes.Add(ligneCoupage);

                            // Each line id is added as well, so its containers are loaded by the
                            // same query.
                            listeIdNecessitantContenantId.Add(ligneCoupage.Id); 
                        }
                    }

                    // Charger les contenants
                    if(listeIdNecessitantContenantId.Count > 0)
                    {
                        sbSQL.Clear();
                        sbSQL.AppendLine("SELECT  MvtStockMetierDetailContenant.MvtStockMetierDetailId, MvtStockMetierDetailContenant.ContenantId ");
                        sbSQL.AppendLine("FROM GcGestCom.MvtStockMetierDetailContenant ");
                        // The id list is sent as a table parameter named LISTEID and joined on its
                        // DomainId and Value columns, so the ids are not pasted into the SQL text.
                        sbSQL.AppendLine("INNER JOIN @LISTEID LISTEID ON LISTEID.DomainId=MvtStockMetierDetailContenant.DomaineId AND LISTEID.[Value]=MvtStockMetierDetailContenant.MvtStockMetierDetailId ");
                        sbSQL.AppendLine("WHERE MvtStockMetierDetailContenant.DomaineId=@DOMAINEID ");

                        commande.CommandText = sbSQL.ToString();
                        commande.Parameters.Clear();
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // The helper builds that table parameter from the collected ids; it takes
                        // the place of the lines query's parameters, which were cleared above.
                        commande.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIdNecessitantContenantId, "LISTEID"));

                        using (var reader = commande.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                Guid coupageOuDetailId = DataReaderHelper.GetGuidValue(reader, "MvtStockMetierDetailId");
                                Guid contenantId = DataReaderHelper.GetGuidValue(reader, "ContenantId");

                                // A container row whose id equals the header id goes to the
                                // header's ProduitDetail; any other id is searched among the
                                // lines.
                                if (GuidHelper.IsEqual(coupage.Id, coupageOuDetailId))
                                {
                                    // Si c'est le coupage, Ajouter le contenant à la liste des contenant.
                                    coupage.ProduitDetail.ListeContenantId.Add(contenantId);
                                }
                                else
                                {
                                    // Linear search through the lines. For example, with lines L1
                                    // and L2 and a row (L2, C7), L1 does not match, L2 does, C7 is
                                    // added to L2's container list and the loop stops.
                                    foreach (CoupageDetail item in coupage.Lignes)
                                    {
                                        if (GuidHelper.IsEqual(coupageOuDetailId, item.Id))
                                        {
                                            item.ProduitDetail.ListeContenantId.Add(contenantId);
                                            // Break ends the search at the first matching line; an
                                            // id matching no line leaves every list unchanged.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Value is assigned even when coupage is still null, so a caller checks Value and
                // not only IsSuccess.
                resultat.Value = coupage;

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }  
        #endregion <Charger>      

        #region <Modifier>

        /// <summary>
        /// Modifier le coupage correspondant
        /// </summary>
        /// <param name="coupage">Coupage</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult ModifierEntete(Coupage coupage)
        {
            // Rejects a null coupage before any session is opened.
            Requires.NotNull(coupage, nameof(coupage));            

            BusinessResult resultat = new BusinessResult();
            
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // RenseignerSetModifierTableCoupage returns the SET list ending with a space,
                // which separates it from the WHERE keyword appended here.
                string requete = "UPDATE GCGestCom.Coupage SET " + RenseignerSetModifierTableCoupage() + "WHERE DomaineId = @DOMAINEID AND Id = @COUPAGEID";
                using (var commande = session.CreateSqlCommand(requete))
                {
                    // The INSERT's parameter helper is reused, so the SET list and the parameter
                    // names it sets have to stay in step.
                    RenseignerParamCreerModifierTableCoupage(commande, coupage);

                    commande.ExecuteNonQuery();
                    // The parameters are cleared once the UPDATE has run; this command is not used
                    // again.
                    commande.ClearParams();
                }

                if (resultat.IsSuccess)
                {
                    // Each later step runs only while the result is still successful, so the first
                    // failure stops the chain.
                    resultat.Merge(ModifierCoupageCommentaire(coupage));
                }

                if (resultat.IsSuccess)
                {
                    // The lines are replaced as a whole: every existing CoupageDetail row of this
                    // coupage is deleted, and the current Lignes are then inserted again with
                    // their own ids.
                    resultat.Merge(SupprimerCoupageDetail(coupage.Id));
                }

                if (resultat.IsSuccess)
                {
                    // Lines are re-inserted only after the delete succeeded, so the same line ids
                    // cannot be inserted a second time over rows that still exist.
                    resultat.Merge(AjouterCoupageDetail(coupage));
                }

                if (resultat.IsSuccess)
                {
                    // Complete is called only when the header, the comment and both line steps all
                    // succeeded.
                    session.Complete();
                }
            }
            return resultat;
        }

        /// <summary>
        /// Modifier le commentaire du coupage
        /// </summary>
        /// <param name="coupage">coupage</param>
        /// <returns>Résulat de l'opération</returns>
        private static BusinessResult ModifierCoupageCommentaire(Coupage coupage)
        {
            // Keeps at most one CoupageCommentaire row per coupage and domain, removing it when
            // the text is empty and creating or updating it otherwise.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                StringBuilder sbSQL = new StringBuilder();
                using (var commande = session.CreateSqlCommand(string.Empty))
                {
                    // Null and empty text are handled the same way: the comment row is deleted, so
                    // an empty comment is never stored.
                    if (String.IsNullOrEmpty(coupage.Commentaire))
                    {
                        sbSQL.AppendLine("DELETE GcGestCom.CoupageCommentaire ");
                        sbSQL.AppendLine(" WHERE DomaineId=@DOMAINEID AND CoupageId=@COUPAGEID ");
                    }
                    else
                    {
                        // UPDATE first, then INSERT only when @@ROWCOUNT reports that no row was
                        // updated; both statements are sent as one batch.
                        sbSQL.AppendLine("UPDATE GcGestCom.CoupageCommentaire ");
                        sbSQL.AppendLine("SET Commentaire = @Commentaire ");
                        sbSQL.AppendLine(" WHERE DomaineId=@DOMAINEID AND CoupageId=@COUPAGEID ");
                        // @@ROWCOUNT has to be read directly after the UPDATE, since any statement
                        // placed between them would reset it.
                        sbSQL.AppendLine("IF @@ROWCOUNT=0 ");
                        sbSQL.AppendLine("BEGIN ");
                        sbSQL.AppendLine("INSERT INTO GcGestCom.CoupageCommentaire ");
                        sbSQL.AppendLine("(DomaineId, CoupageId, Commentaire) ");
                        sbSQL.AppendLine("VALUES ");

                        sbSQL.AppendLine("(" + ParametresSQLCommun.Domaine.DomaineId.ParameterName + ", @COUPAGEID, @Commentaire) ");
                        sbSQL.AppendLine("END ");
                    }

                    commande.CommandText = sbSQL.ToString();
                    commande.Parameters.Clear();
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@CoupageId", coupage.Id);
                    // @Commentaire is set in both branches, even though the DELETE text does not
                    // use it.
                    commande.SetParam("@Commentaire", coupage.Commentaire);

                    commande.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Supprimer les coupages détails
        /// </summary>
        /// <param name="coupageId">id du coupage</param>
        /// <returns>Résulat de l'opération</returns>
        private static BusinessResult SupprimerCoupageDetail(Guid coupageId)
        {            
            // Deletes every line of the given coupage in the current domain; when there are none
            // the DELETE affects no row and the result stays successful.
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                using (var commande = session.CreateSqlCommand("DELETE FROM GcGestCom.CoupageDetail  WHERE DomaineId=@DOMAINEID AND CoupageId=@COUPAGEID "))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam("@CoupageId", coupageId);
                    commande.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Renseigner la clause SET de la requete d'update
        /// </summary>
        /// <returns>Clause SET de la requete</returns>
        private static string RenseignerSetModifierTableCoupage()
        {
            // DtSysteme is reset to the server's CURRENT_TIMESTAMP on every update instead of
            // being taken from the object. The trailing space is needed because the caller appends
            // WHERE directly after this string.
            return "NrPiece = @NRPIECE, SocieteId = @SOCIETEID, DepotId = @DEPOTID, EmplacementId = @EMPLACEMENTID, ProduitId = @PRODUITID, CondiProduitId = @CONDIPRODUITID, MillesimeId = @MILLESIMEID, CuveeId = @CUVEEID, UniteStockId = @UNITESTOCKID, LotId = @LOTID, DtSysteme = CURRENT_TIMESTAMP, Dt = @DT, Degre = @DEGRE, Quantite = @QUANTITE, MvtStockId = @MVTSTOCKID, MvtComptaMatId = @MVTCOMPTAMATID,  PrixUnitaire = @PRIXUNITAIRE ";
        }

        /// <summary>
        /// Renseigner les param de la requete d'update et de create
        /// </summary>
        /// <param name="commande">commande</param>
        /// <param name="coupage">coupage</param>
        private static void RenseignerParamCreerModifierTableCoupage(DataAccessCommand commande, Coupage coupage)
        {
            // Shared by the header INSERT and the UPDATE, so every parameter set here must match a
            // name used in both SQL texts.
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam("@CoupageId", coupage.Id);
            commande.SetParam("@NRPIECE", coupage.NrPiece);
            commande.SetParam("@SOCIETEID", coupage.SocieteId);
            // The Obtenu properties of the object are written into the header's DepotId,
            // EmplacementId, Degre, Quantite and PrixUnitaire columns.
            commande.SetParam("@DEPOTID", coupage.DepotObtenuId);
            commande.SetParam("@EMPLACEMENTID", coupage.EmplacementObtenuId);
            commande.SetParam("@PRODUITID", coupage.ProduitDetail.Id);
            commande.SetParam("@CONDIPRODUITID", coupage.ProduitDetail.CondiId);
            commande.SetParam("@MILLESIMEID", coupage.ProduitDetail.MillesimeId);
            commande.SetParam("@CUVEEID", coupage.ProduitDetail.CuveeId);
            commande.SetParam("@UNITESTOCKID", coupage.ProduitDetail.UniteStockId);
            commande.SetParam("@LOTID", coupage.ProduitDetail.LotId);
            commande.SetParam("@DT", coupage.Dt);
            commande.SetParam("@DEGRE", coupage.DegreObtenu);
            commande.SetParam("@QUANTITE", coupage.QtObtenue);
            commande.SetParam("@MVTSTOCKID", coupage.MvtStockId);
            commande.SetParam("@MVTCOMPTAMATID", coupage.MvtComptaMatId);
            commande.SetParam("@PRIXUNITAIRE", coupage.PUObtenu);
        }
        #endregion <Modifier>

        #region <CompteRendu>

        /// <summary>
        /// Charges les coupages detail à purger 
        /// </summary>
        /// <param name="dtSuppression">Date de supprimer</param>
        /// <param name="societeId">Id de la societe</param>
        /// <returns>Liste d'id coupage detail et coupage </returns>
        public static BusinessResult<List<Guid>> ChargerCoupageDetailIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            // Value starts as an empty list, so when nothing matches the caller gets an empty list
            // and not null.
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();
            resultat.Value = new List<Guid>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // The INNER JOIN returns one row per line, so a coupage with no lines adds
                // nothing; Dt <= @DTSUP includes the cut-off date itself.
                string sql = "SELECT cd.Id as CoupageDetailId, c.Id as CoupageId " +
                    "FROM GCGestCom.Coupage c " +
                    "INNER JOIN GCGestCom.CoupageDetail cd ON cd.DomaineId = c.DomaineId AND cd.CoupageId = c.Id " +
                    "WHERE c.DomaineId = @DOMAINEID AND c.SocieteId = @SOCIETEID AND c.Dt <= @DTSUP";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Line ids and coupage ids are returned together in one flat list.
                            resultat.Value.Add(DataReaderHelper.GetGuidValue(dataReader, "CoupageDetailId"));
                            Guid coupageId = DataReaderHelper.GetGuidValue(dataReader, "CoupageId");

                            // A header appears on one row per line, so it is added only once. For
                            // coupage C with lines D1 and D2, the rows (D1, C) and (D2, C) give
                            // the list D1, C, D2.
                            if (!resultat.Value.Contains(coupageId))
                            {
                                resultat.Value.Add(coupageId);
                            }
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Purger l'historique des coupage detail
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">id de la societe</param>
        /// <returns>Résulat de l'opération</returns>
        public static BusinessResult PurgerHistoriqueCoupageDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // The lines are chosen through a join on their header's company and date, so this
                // purge has to run while the Coupage rows still exist; after
                // PurgerHistoriqueCoupage the join would match nothing.
                string sql = "DELETE cd FROM GCGestCom.CoupageDetail cd " +
                    "INNER JOIN GCGestCom.Coupage c ON c.DomaineId = cd.DomaineId AND c.Id = cd.CoupageId " +
                    "WHERE cd.DomaineId = @DOMAINEID AND c.SocieteId = @SOCIETEID AND c.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Purger l'historique des coupage commentaire
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">id de la societe</param>
        /// <returns>Résulat de l'opération</returns>
        public static BusinessResult PurgerHistoriqueCoupageCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // Same join filter as the lines purge, so comments have to be purged before their
                // headers are deleted.
                string sql = "DELETE cc FROM GCGestCom.CoupageCommentaire cc INNER JOIN GCGestCom.Coupage c ON c.DomaineId = cc.DomaineId AND c.Id = cc.CoupageId WHERE cc.DomaineId = @DOMAINEID AND c.SocieteId = @SOCIETEID AND c.Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Purger l'historique des coupage
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Id de la societe</param>
        /// <returns>Résulat de l'opération</returns>
        public static BusinessResult<int> PurgerHistoriqueCoupage(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                // Deletes headers by company and date alone; the lines and comment purges, which
                // depend on these rows through their joins, must already have run.
                string sql = "DELETE FROM GCGestCom.Coupage WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // Value holds the number of header rows deleted, as reported by the command.
                    resultat.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Compter les coupages à purger
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Id de la societe</param>
        /// <returns>Compteur</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            // Counts headers that match the same company and date filter as
            // PurgerHistoriqueCoupage, so it gives the number of rows that purge would remove.
            string sql = "SELECT COUNT(1) FROM GCGestCom.Coupage WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(CoupageDAL)))
            {
                using (var commande = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // GetValueOrDefault turns a missing scalar into 0.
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
        /// Renseigner les parmetres pour les requetes de purge
        /// </summary>
        /// <param name="dtSuppression">date suppression</param>
        /// <param name="societeId">Id de la societe</param>
        /// <param name="commande">commande</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // Supplies the three parameters that every purge and count query uses; the domain
            // always comes from GCService and is not passed by the caller.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion <CompteRendu>
    }
}
