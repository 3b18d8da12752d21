namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.ComptaMat.Declarations;
    using static Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.DAL;

    /// <summary>
    /// Data Access Layer pour la présentation des déclassements repli
    /// </summary>
    public static class DeclassementRepliDAL
    {
        #region AjouterDeclassementRepli

        /// <summary>
        /// Méthode d'ajout d'un repli Dans la base GC
        /// </summary>
        /// <param name="declassementRepli">Le DeclassementRepli à insérer</param>
        /// <param name="detailEntrantId">Le detail entrant id pour valorisation</param>
        /// <param name="detailSortantId">Le detail sortant id pour valorisation</param>
        /// <param name="gestionErreur">Le code erreur retourné</param>
        public static void Ajouter(DeclassementRepli declassementRepli, out Guid detailEntrantId, out Guid detailSortantId, BusinessResult gestionErreur)
        {
            // An out parameter must be assigned on every path, so both ids start empty and stay
            // empty if an earlier step fails.
            detailEntrantId = Guid.Empty;
            detailSortantId = Guid.Empty;

            // The incoming detail, then the outgoing detail, then the header are written in this
            // one session, so they are confirmed together or not at all.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DeclassementRepliDAL)))
            {
                // processus d'évité un DeclassementRepli sans ses détails
                AjouterDetail(declassementRepli, "E", out detailEntrantId, gestionErreur); // Ajout de la requête pour le détail entrant.

                // Each later step runs only if every earlier one succeeded, so a failed detail
                // insert never leaves a header pointing at a missing detail.
                if (gestionErreur.IsSuccess)
                {
                    // The detail id is copied onto the entity as well as returned, so callers
                    // holding the object see the same id that the header row stores.
                    declassementRepli.DetailEntrantId = detailEntrantId;
                    AjouterDetail(declassementRepli, "S", out detailSortantId, gestionErreur);  // Ajout de la requête pour les conditionnement produits sortants.
                }

                if (gestionErreur.IsSuccess)
                {
                    // The header row references both detail ids, which is why it can only be
                    // inserted after both details exist.
                    declassementRepli.DetailSortantId = detailSortantId;
                    using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(
                        @"INSERT INTO GCGestCom.DeclaRepli(
                            Id, 
                            DomaineId, SocieteId,
                            DepotId, MvtStockId, NrPiece, Commentaire, Dt, DtSysteme, TypeSortieDeclaRepliId, NbBouteilles, Volume, DetailEntrantId, DetailSortantId, MvtComptaMatId, PrixUnitaire, Degre, VolAlcPur)
			            VALUES(
                          @DECLAREPLIID, @DOMAINEID, @SOCIETEID,
                          @DEPOTID,
                          @MVTSTOCKID, @NRPIECE, @COMMENTAIRE, @DATE, CURRENT_TIMESTAMP,
                           @TYPESORTIEID, @QUANTITE, @VOLUME, @DETAILENTRANTID, @DETAILSORTANTID, @MVTCOMPTAMATID, @PRIXUNITAIRE, @DEGRE, @VOLALCPUR)"))
                    {
                        // Shared stock-movement parameters are set first and the header's own
                        // columns after, both on the same command.
                        MvtStockDAL.RemplirParametreSql(declassementRepli, sqlCommand);
                        RemplirParametresSQLDeclaRepli(declassementRepli, detailEntrantId, detailSortantId, sqlCommand);

                        sqlCommand.ExecuteNonQuery();
                    }
                }

                // Complete is reached only when every step succeeded; otherwise the session ends
                // without confirming anything written in it.
                if (gestionErreur.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Méthode d'ajout d'un stockProduit
        /// </summary>
        /// <param name="declassementRepli">déclassementRepli en base.</param>
        /// <param name="eS">Type (E)-(S).</param>
        /// <param name="detailId">GUid du detail retourné </param>
        /// <param name="gestionErreur">Le code erreur retourné</param>
        private static void AjouterDetail(DeclassementRepli declassementRepli, string eS, out Guid detailId, BusinessResult gestionErreur)
        {
            // Stays empty if building the command fails before a new id is generated.
            detailId = Guid.Empty;
            // "E" selects the incoming product; any other value, including "S", selects the
            // outgoing one.
            StockProduit produitStockVit = eS.Equals("E") ? declassementRepli.ProduitEntrantDetail : declassementRepli.ProduitSortantDetail;
            // This session shares the caller's error result, so a failure here is seen by the
            // caller's IsSuccess checks.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DeclassementRepliDAL)))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(
                    @"INSERT INTO GCGestCom.DeclaRepliDetail(
                            Id,
                            CuveeId, EtatFiscalLogeId, LotId, MillesimeId,
                            DomaineId, DetentionDroitId, CondiId, ProduitId, UniteStockId)
			            VALUES(@DECLAREPLIID, @CUVEEID, @ETATFISCALLOGEID, @LOTID, @MILLESIMEID,
                        @DOMAINEID, @DETENTIONDROITID, @CONDIPRODUITID, @PRODUITID, @UNITESTOCKID)"))
                {
                    // The detail id is generated while the parameters are filled and returned
                    // through detailId, so the caller knows the key before the row is inserted.
                    RemplirParametresSQLDeclaRepliDetail(produitStockVit, sqlCommand, out detailId);
                    sqlCommand.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Remplit les paramètres Sql propres à l'entité liée au Declassement repli detail.
        /// </summary>
        /// <param name="produitStockViti">le produit pour alimenter les données liées aux declaRepli.</param>
        /// <param name="command">Commande SQL en cours de création.</param>
        /// <param name="detailId">GUid du detail retourné </param>
        private static void RemplirParametresSQLDeclaRepliDetail(StockProduit produitStockViti, DataAccessCommand command, out Guid detailId)
        {
            // Detail keys are generated here, not by the database, so the id can be handed back
            // without reading it again afterwards.
            detailId = Guid.NewGuid();

            // The new detail id is bound under the header-id parameter name, matching
            // @DECLAREPLIID in the detail insert.
            command.SetParam(ParametresSQLStock.DeclassementRepli.DeclaRepliId.ParameterName, detailId.IsNullOrEmpty() ? (Guid?)null : detailId);
            // Empty ids are sent as null so the column holds no value rather than an empty id.
            if (produitStockViti.CuveeId.IsNullOrEmpty())
            {
                command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, (Guid?)null);
            }
            else
            {
                command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, produitStockViti.CuveeId);
            }

            command.SetParam(EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, produitStockViti.EtatFiscalId);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, produitStockViti.LotId.IsNullOrEmpty() ? (Guid?)null : produitStockViti.LotId);
            command.SetParam(Millesime.MillesimeId.ParameterName, produitStockViti.MillesimeId.IsNullOrEmpty() ? (Guid?)null : produitStockViti.MillesimeId);
            // The domain always comes from the current service context, never from the product.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(DetentionsDroit.DetentionsDroitId.ParameterName, produitStockViti.DetentionDroitId);
            command.SetParam(ParametresSQLStock.Stock.CondiProduitId.ParameterName, produitStockViti.CondiId.IsNullOrEmpty() ? (Guid?)null : produitStockViti.CondiId);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitStockViti.Id.IsNullOrEmpty() ? (Guid?)null : produitStockViti.Id);
            command.SetParam(ParametresSQLProduit.Produits.UniteStockId.ParameterName, produitStockViti.UniteStockId);
        }

        /// <summary>
        /// Remplit les paramètres Sql propres à l'entité liée au Declassement repli detail.
        /// </summary>
        /// <param name="produitStockViti">le produit pour alimenter les données liées aux declaRepli.</param>
        /// <param name="command">Commande SQL en cours de création.</param>
        /// <param name="detailId">Guid du détail à modifier</param>
        private static void RemplirParametresSQLDeclaRepliDetailPourRequeteModification(StockProduit produitStockViti, DataAccessCommand command, Guid detailId)
        {
            // The detail id is bound under the header-id parameter name because the update
            // statements filter the detail row on @DECLAREPLIID.
            command.SetParam(ParametresSQLStock.DeclassementRepli.DeclaRepliId.ParameterName, detailId.IsNullOrEmpty() ? (Guid?)null : detailId);

            if (produitStockViti.CuveeId.IsNullOrEmpty())
            {
                command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, (Guid?)null);
            }
            else
            {
                command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, produitStockViti.CuveeId);
            }

            command.SetParam(EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, produitStockViti.EtatFiscalId);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, produitStockViti.LotId.IsNullOrEmpty() ? (Guid?)null : produitStockViti.LotId);
            command.SetParam(Millesime.MillesimeId.ParameterName, produitStockViti.MillesimeId.IsNullOrEmpty() ? (Guid?)null : produitStockViti.MillesimeId);
            // The domain comes from the service context, so only a detail row of the current
            // domain can match the update.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(DetentionsDroit.DetentionsDroitId.ParameterName, produitStockViti.DetentionDroitId);
            command.SetParam(ParametresSQLStock.Stock.CondiProduitId.ParameterName, produitStockViti.CondiId.IsNullOrEmpty() ? (Guid?)null : produitStockViti.CondiId);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitStockViti.Id.IsNullOrEmpty() ? (Guid?)null : produitStockViti.Id);
            command.SetParam(ParametresSQLProduit.Produits.UniteStockId.ParameterName, produitStockViti.UniteStockId);
        }

      #endregion

        #region ChargerDeclassementRepli

        /// <summary>
        /// Méthode de la couche DAL permettant de réaliser la requête permettant de retourner une déclaration repli.
        /// </summary>
        /// <param name="declassementRepliId">La déclaration repli à retourner</param>
        /// <param name="gestionErreur">Le code erreur retourné</param>
        /// <returns>Une déclaration repli</returns>
        public static DeclassementRepli ChargerParId(Guid declassementRepliId, BusinessResult gestionErreur)
        {
            // Stays null when no header matches, and null is what the caller receives in that
            // case.
            DeclassementRepli retour = null;
            StockProduit produitDetail = null;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DeclassementRepliDAL)))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(
                    @"SELECT Id, MvtStockId, DetailSortantId, SocieteId, DetailEntrantId, DepotId, TypeSortieDeclaRepliId, DomaineId, NrPiece, Commentaire, 
                        Dt, DtSysteme, NbBouteilles, Volume, MvtComptaMatId, PrixUnitaire, Degre, VolAlcPur 
                       FROM GCGestCom.DeclaRepli 
                       WHERE DomaineId = @DOMAINEID AND Id = @DECLAREPLIID"
                    ))
                {
                    // Both the domain and the id filter the header, so a record of another domain
                    // is never loaded.
                    sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommand.SetParam(ParametresSQLStock.DeclassementRepli.DeclaRepliId.ParameterName, declassementRepliId);

                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            retour = RenvoyerDeclassementRepliAPartirDataReader(dataReader);
                        }
                    }
                }

                // Details are read only when the header was found, since their ids come from the
                // header row.
                if (retour != null)
                {
                    using (DataAccessCommand sqlCommandDetail = dataAccessSession.CreateSqlCommand(
                    @"SELECT Id, CuveeId, EtatFiscalLogeId, LotId, MillesimeId, 
                        DomaineId, DetentionDroitId, CondiId, ProduitId, UniteStockId 
                       FROM GCGestCom.DeclaRepliDetail 
                       WHERE (Id = @DETAILENTRANTID 
                       OR Id = @DETAILSORTANTID) 
                       AND DomaineId = @DOMAINEID"
                    ))
                    {
                        sqlCommandDetail.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommandDetail.SetParam(ParametresSQLStock.DeclassementRepli.DetailEntrantId.ParameterName, retour.DetailEntrantId);
                        sqlCommandDetail.SetParam(ParametresSQLStock.DeclassementRepli.DetailSortantId.ParameterName, retour.DetailSortantId);

                        using (DataAccessReaderResult dataReader = sqlCommandDetail.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // The column "Id" holds the detail key; the product reader then
                                // reads "ProduitId" into the product's own Id.
                                produitDetail = RenvoyerDeclassementRepliDetailAPartirDataReader(dataReader);
                                // The row whose key equals the header's incoming detail id becomes
                                // the incoming product; every other returned row is treated as the
                                // outgoing one.
                                if (LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty).IsEqual(retour.DetailEntrantId))
                                {
                                    retour.ProduitEntrantDetail = produitDetail;
                                }
                                else
                                {
                                    retour.ProduitSortantDetail = produitDetail;
                                }
                            }
                        }
                    }
                }

                // Even a read completes the session, so it is treated like any other successful
                // unit of work.
                if (gestionErreur.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }

            // Product details stay null when their rows are not found, even though the header was
            // loaded.
            return retour;
        }

        #endregion

        #region SupprimerDeclassementRepli

        /// <summary>
        /// Méthode de la couche DAL de suppression d'un DeclassementRepli
        /// </summary>
        /// <param name="declassementRepliIdASupprimer">DeclassementRepli à supprimer</param>
        /// <param name="declassementRepliEntrantDetailId">declassement repli entrant detail Id à supprimer</param>
        /// <param name="declassementRepliSortantDetailId">declassement repli sortant detail Id à supprimer</param>
        /// <param name="gestionErreur">Le code erreur retourné</param>
        public static void SupprimerParId(Guid declassementRepliIdASupprimer, Guid declassementRepliEntrantDetailId, Guid declassementRepliSortantDetailId, BusinessResult gestionErreur)
        {
            // The header row is deleted before its detail rows, within the same session, so
            // neither delete is confirmed alone.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(CuveeDAL)))
            {
                using (DataAccessCommand sqlCommandDeclassementRepli = dataAccessSession.CreateSqlCommand(
                    @"DELETE FROM GCGestCom.DeclaRepli 
                       WHERE DomaineId = @DOMAINEID 
                       AND Id = @DECLAREPLIID "
                    ))
                {
                    // The domain limits the header delete to the current domain.
                    sqlCommandDeclassementRepli.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandDeclassementRepli.SetParam(ParametresSQLStock.DeclassementRepli.DeclaRepliId.ParameterName, declassementRepliIdASupprimer);
                    sqlCommandDeclassementRepli.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandDeclassementRepliDetail = dataAccessSession.CreateSqlCommand(
                    @"DELETE FROM GCGestCom.DeclaRepliDetail 
                       WHERE DomaineId = @DOMAINEID 
                       AND (Id = @DETAILENTRANTID 
                       OR Id = @DETAILSORTANTID) "
                    ))
                {
                    sqlCommandDeclassementRepliDetail.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // Both detail ids are passed by the caller rather than read from the header
                    // just deleted.
                    sqlCommandDeclassementRepliDetail.SetParam(ParametresSQLStock.DeclassementRepli.DetailEntrantId.ParameterName, declassementRepliEntrantDetailId);
                    sqlCommandDeclassementRepliDetail.SetParam(ParametresSQLStock.DeclassementRepli.DetailSortantId.ParameterName, declassementRepliSortantDetailId);
                    sqlCommandDeclassementRepliDetail.ExecuteNonQuery();
                }

                // Confirmed only if both deletes succeeded.
                if (gestionErreur.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Charge la dictionnaire d'ids de mouvements stock / mouvements compta mat à partir de l'id du dclassement repli.
        /// </summary>
        /// <param name="declassementRepliId">L'id du declassement repli</param>
        /// <returns>le dictionnaire d'ids de mouvements stock / mouvements compta mat de la déclaration repli.</returns>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid declassementRepliId)
        {
            // The dictionary is never null, so callers can test its count; it holds at most one
            // entry, since only the first row is read.
            BusinessResult<Dictionary<Guid?, Guid?>> retour = new BusinessResult<Dictionary<Guid?, Guid?>>();
            retour.Value = new Dictionary<Guid?, Guid?>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(retour, typeof(DegustFamDAL)))
            {
                string sqlCommandText =
                @"SELECT MvtStockId, MvtComptaMatId FROM GCGestCom.DeclaRepli 
                  WHERE DomaineId = @DOMAINEID AND Id = @DECLAREPLIID";

                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(sqlCommandText))
                {
                    sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommand.SetParam(ParametresSQLStock.DeclassementRepli.DeclaRepliId.ParameterName, declassementRepliId);

                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Keyed by the stock movement id and mapped to the accounting movement
                            // id; the value may be null when its column is null, and a null key is
                            // stored as Guid.Empty.
                            retour.Value.Add(dataReader.GetNullableValue<Guid>("MvtStockId") ?? Guid.Empty, dataReader.GetNullableValue<Guid>("MvtComptaMatId"));
                        }
                    }
                }

                if (retour.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }

            return retour;
        }

        #endregion

        #region ModifierDeclassementRepli

        /// <summary>
        /// Méthode de modification dans la base des informations liées à un declassementRepli
        /// </summary>
        /// <param name="declassementRepliAModifier">DeclassementRepli à modifier dans la base</param>
        /// <param name="gestionErreur">Le code erreur retourné</param>
        public static void Modifier(DeclassementRepli declassementRepliAModifier, BusinessResult gestionErreur)
        {
            // The header and both detail rows are updated in one session, so a failure in any of
            // them leaves nothing confirmed.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(DeclassementRepliDAL)))
            {
                // On modifie les données du repli
                using (DataAccessCommand sqlCommandRepli = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.DeclaRepli SET
                        Commentaire = @COMMENTAIRE, 
                        DtSysteme = CURRENT_TIMESTAMP, 
                        Dt = @DATE, 
                        SocieteId = @SOCIETEID, 
                        DepotId = @DEPOTID,
                        TypeSortieDeclaRepliId = @TYPESORTIEID,
                        NbBouteilles = @QUANTITE, 
                        Volume = @VOLUME,
                        DetailEntrantId = @DETAILENTRANTID, 
                        DetailSortantId = @DETAILSORTANTID,
                        MvtComptaMatId = @MVTCOMPTAMATID,
                        PrixUnitaire = @PRIXUNITAIRE,
                        Degre = @DEGRE,
                        VolAlcPur = @VOLALCPUR
                       WHERE 
                        DomaineId = @DOMAINEID AND
                        Id = @DECLAREPLIID"
                    ))
                {
                    MvtStockDAL.RemplirParametreSql(declassementRepliAModifier, sqlCommandRepli);
                    // The detail ids come from the entity itself, so they must already hold the
                    // ids of the existing detail rows.
                    RemplirParametresSQLDeclaRepli(declassementRepliAModifier, declassementRepliAModifier.DetailEntrantId, declassementRepliAModifier.DetailSortantId, sqlCommandRepli);
                    sqlCommandRepli.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandDetailRepliEntrant = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.DeclaRepliDetail SET
                        CuveeId = @CUVEEID, 
                        EtatFiscalLogeId = @ETATFISCALLOGEID, 
                        LotId = @LOTID, 
                        MillesimeId = @MILLESIMEID,
                        DetentionDroitId = @DETENTIONDROITID, 
                        CondiId = @CONDIPRODUITID, 
                        ProduitId = @PRODUITID, 
                        UniteStockId = @UNITESTOCKID 
                    WHERE 
                        DomaineId = @DOMAINEID AND 
                        Id = @DECLAREPLIID"
                    ))
                {
                    // The incoming detail row is found by its own id, passed as the @DECLAREPLIID
                    // value.
                    RemplirParametresSQLDeclaRepliDetailPourRequeteModification(
                        declassementRepliAModifier.ProduitEntrantDetail, 
                        sqlCommandDetailRepliEntrant, 
                        declassementRepliAModifier.DetailEntrantId);
                    sqlCommandDetailRepliEntrant.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandDetailRepliSortant = dataAccessSession.CreateSqlCommand(
                    @"UPDATE GCGestCom.DeclaRepliDetail SET
                        CuveeId = @CUVEEID, 
                        EtatFiscalLogeId = @ETATFISCALLOGEID, 
                        LotId = @LOTID, 
                        MillesimeId = @MILLESIMEID,
                        DetentionDroitId = @DETENTIONDROITID, 
                        CondiId = @CONDIPRODUITID, 
                        ProduitId = @PRODUITID, 
                        UniteStockId = @UNITESTOCKID 
                    WHERE 
                        DomaineId = @DOMAINEID AND 
                        Id = @DECLAREPLIID"
                    ))
                {
                    // Same statement as the incoming detail, applied to the outgoing detail row by
                    // its id.
                    RemplirParametresSQLDeclaRepliDetailPourRequeteModification(
                        declassementRepliAModifier.ProduitSortantDetail, 
                        sqlCommandDetailRepliSortant, 
                        declassementRepliAModifier.DetailSortantId);
                    sqlCommandDetailRepliSortant.ExecuteNonQuery();
                }

                // Confirmed only when all three updates succeeded.
                if (gestionErreur.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }
        }

        #endregion

        #region AccesBDD
        /// <summary>
        /// Méthode permettant d'alimenter un stockProduit à partir d'un dataReader renseigné
        /// </summary>
        /// <param name="dataReader">dataReader à la ligne du StockProduit correspondant</param>
        /// <returns>Un stockProduit alimenté.</returns>
        private static StockProduit RenvoyerDeclassementRepliDetailAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Id starts from the detail key "Id" and is replaced below by "ProduitId", so the
            // returned product carries the product id.
            StockProduit produit = new StockProduit
            {
                Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty),
                CondiId = LectureEtConversionDonnees.LitDataReader(dataReader, "CondiId", Guid.Empty)
            };

            // Missing nullable references come back as null, the others as empty values.
            produit.CuveeId = LectureEtConversionDonnees.LitDataReader(dataReader, "CuveeId", (Guid?)null);
            produit.DetentionDroitId = LectureEtConversionDonnees.LitDataReader(dataReader, "DetentionDroitId", string.Empty);
            produit.EtatFiscalId = LectureEtConversionDonnees.LitDataReader(dataReader, "EtatFiscalLogeId", string.Empty);
            produit.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);
            produit.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "LotId", (Guid?)null);
            produit.MillesimeId = LectureEtConversionDonnees.LitDataReader(dataReader, "MillesimeId", (Guid?)null);
            produit.UniteStockId = LectureEtConversionDonnees.LitDataReader(dataReader, "UniteStockId", string.Empty);

            return produit;
        }

        /// <summary>
        /// Méthode permettant de récupérer les informations liées au declassementRepli à partr d'un dataReader. 
        /// </summary>
        /// <param name="dataReader">dataReader contenant les informations voulues</param>
        /// <returns>Retourne une déclaration repli</returns>
        private static DeclassementRepli RenvoyerDeclassementRepliAPartirDataReader(DataAccessReaderResult dataReader)
        {
            // Each column falls back to a default when it holds no value; Dt and DtSysteme fall
            // back to the current time.
            DeclassementRepli retour = new DeclassementRepli
            {
                Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty),
                MvtStockId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtStockId", Guid.Empty),
                SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty),
                DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty),
                Dt = LectureEtConversionDonnees.LitDataReader(dataReader, "Dt", DateTime.Now),
                DtSysteme = LectureEtConversionDonnees.LitDataReader(dataReader, "DtSysteme", DateTime.Now),
                NrPiece = LectureEtConversionDonnees.LitDataReader(dataReader, "NrPiece", 0),
                Commentaire = LectureEtConversionDonnees.LitDataReader(dataReader, "Commentaire", string.Empty),
                DetailEntrantId = LectureEtConversionDonnees.LitDataReader(dataReader, "DetailEntrantId", Guid.Empty),
                DetailSortantId = LectureEtConversionDonnees.LitDataReader(dataReader, "DetailSortantId", Guid.Empty),
                NbrBouteilles = Convert.ToInt32(LectureEtConversionDonnees.LitDataReader(dataReader, "NbBouteilles", 0D)),
                Volume = LectureEtConversionDonnees.LitDataReader(dataReader, "Volume", 0M),
                TypeSortie = LectureEtConversionDonnees.LitDataReaderEnum(dataReader, "TypeSortieDeclaRepliId", StockCst.TypeSortieDeclaRepliEnum.VinEnPoids),
                DomaineId = LectureEtConversionDonnees.LitDataReader(dataReader, "DomaineId", 0),
                MvtComptaMatId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtComptaMatId", Guid.Empty),
                PrixUnitaire = LectureEtConversionDonnees.LitDataReader(dataReader, "PrixUnitaire", 0D),
                Degre = LectureEtConversionDonnees.LitDataReader(dataReader, "Degre", 0D),
                VolAlcPur = LectureEtConversionDonnees.LitDataReader(dataReader, "VolAlcPur", 0M)
            };
            return retour;
        }


        /// <summary>
        /// Methode remplissant les paramètres des données propres ajoutée au repli.
        /// </summary>
        /// <param name="declassementRepli">declassement repli mis à jour.</param>
        /// <param name="DetailEntrantId">Guid du détail d'entrée</param>
        /// <param name="DetailSortantId">Guid du détail de sortie</param>
        /// <param name="command">command à remplir </param>
        private static void RemplirParametresSQLDeclaRepli(DeclassementRepli declassementRepli, Guid DetailEntrantId, Guid DetailSortantId, DataAccessCommand command)
        {
            // Empty ids are sent as null; the header id, société, dépôt, details and accounting
            // movement all follow this rule.
            command.SetParam(ParametresSQLStock.DeclassementRepli.DeclaRepliId.ParameterName, declassementRepli.Id.IsNullOrEmpty() ? (Guid?)null : declassementRepli.Id);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, declassementRepli.SocieteId.IsNullOrEmpty() ? (Guid?)null : declassementRepli.SocieteId);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, declassementRepli.DepotId.IsNullOrEmpty() ? (Guid?)null : declassementRepli.DepotId);
            // The enum is stored through its data value, which LitDataReaderEnum converts back
            // when loading.
            command.SetParam(ParametresSQLStock.DeclassementRepli.TypeSortieId.ParameterName, EnumHelper.GetDataValue(declassementRepli.TypeSortie));
            command.SetParam(ParametresSQLStock.DeclassementRepli.DetailEntrantId.ParameterName, DetailEntrantId.IsNullOrEmpty() ? (Guid?)null : DetailEntrantId);
            command.SetParam(ParametresSQLStock.DeclassementRepli.DetailSortantId.ParameterName, DetailSortantId.IsNullOrEmpty() ? (Guid?)null : DetailSortantId);
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, declassementRepli.Volume);
            // The bottle count is bound to @QUANTITE, which both the insert and the update write
            // into NbBouteilles.
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, declassementRepli.NbrBouteilles);
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, declassementRepli.MvtComptaMatId.IsNullOrEmpty() ? (Guid?)null : declassementRepli.MvtComptaMatId);
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, declassementRepli.PrixUnitaire);
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, declassementRepli.Degre);
            command.SetParam(ParametresSQLCommun.Commun.VolumeAlcPur.ParameterName, declassementRepli.VolAlcPur);
        }

        /// <summary>
        /// Charge la liste des Ids des détails des déclarations repli antérieures à la date de suppression, pour la société
        /// </summary>
        /// <param name="dtSuppression">La date limite à laquelle il est possible de purger les déclarations repli</param>
        /// <param name="societeId">La société pour laquelle on supprime les déclarations repli</param>
        /// <returns>La liste des Ids des déclarations repli sortants et entrants</returns>
        public static BusinessResult<HashSet<Guid>> ChargerDeclaRepliDetailIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            // A HashSet removes duplicates, so an id shared by several headers is returned once.
            BusinessResult<HashSet<Guid>> retour = new BusinessResult<HashSet<Guid>> { Value = new HashSet<Guid>() };

            // Must run before PurgerHistoriqueDeclaRepli: once the headers are deleted, the rows
            // holding these detail ids are gone.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(retour, typeof(DeclassementRepliDAL)))
            {
                string sqlCommandText =
                    @"SELECT DetailSortantId, DetailEntrantId FROM GCGestCom.DeclaRepli WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(sqlCommandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, sqlCommand);
                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        // Each header contributes two ids; three headers give at most six, fewer
                        // when ids repeat.
                        while (dataReader.Read())
                        {
                            retour.Value.Add(dataReader.GetGuidValue("DetailSortantId"));
                            retour.Value.Add(dataReader.GetGuidValue("DetailEntrantId"));
                        }
                    }
                }

                if (retour.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Supprime l'historique de purge concernant la liste des Ids transmis en paramètre. Attention il s'agit 
        /// ici de la liste des ids des details de repli concernés (d'où le nom de la méthode)
        /// </summary>
        /// <param name="listeDetailIdASupprimer">Ids des détails de repli à purger</param>
        /// <returns>Le résultat de l'action</returns>
        public static BusinessResult PurgerHistoriqueDeclaRepliDetail(HashSet<Guid> listeDetailIdASupprimer)
        {
            // An empty set leaves the join with no rows, so nothing is deleted.
            BusinessResult retour = new BusinessResult();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(retour, typeof(DeclassementRepliDAL)))
            {
                // Rows are matched by joining the table-valued parameter @LISTEID, so the whole
                // set goes in one statement instead of one delete per id.
                const string SqlCommandText =
                 @"DELETE drd
                  FROM GCGestCom.DeclaRepliDetail drd
                  INNER JOIN @LISTEID LISTEID ON LISTEID.[Id]= drd.Id
                  WHERE drd.DomaineId = @DOMAINEID";

                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(SqlCommandText))
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeDetailIdASupprimer.ToList(), sqlCommand, "LISTEID", false);
                    // The domain filter keeps the delete within the current domain even if an id
                    // from elsewhere is in the set.
                    sqlCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    sqlCommand.ExecuteNonQuery();
                }

                if (retour.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Supprime l'historique de purge des déclarations répli, en fonction des seuils passés en paramètres. 
        /// </summary>
        /// <param name="dtSuppression">La date à partir de laquelle nous avons le droit de supprimer les déclarations repli</param>
        /// <param name="societeId">La société pour laquelle on supprime les déclarations repli</param>
        /// <returns>Le résultat de la suppression</returns>
        public static BusinessResult<int> PurgerHistoriqueDeclaRepli(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> retour = new BusinessResult<int>();

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(retour, typeof(DeclassementRepliDAL)))
            {
                // Same filter as the count and the detail-id query, so all three act on the same
                // headers for equal arguments.
                string sqlCommandText = @"DELETE FROM GCGestCom.DeclaRepli WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(sqlCommandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, sqlCommand);
                    // Value holds the number of header rows deleted.
                    retour.Value = sqlCommand.ExecuteNonQuery().CommandResult;
                }

                if (retour.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Compte le nombre de déclarations répli selon une date de suppression.
        /// </summary>
        /// <param name="dtSuppression">La limite de date</param>
        /// <param name="societeId">La société pour laquelle on compte les déclarations repli</param>
        /// <returns>Le nombre de déclarations repli concernées</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> retour = new BusinessResult<int>();

            // Same filter as the purge, so the count matches what PurgerHistoriqueDeclaRepli
            // deletes for equal arguments, given no change in between.
            string sqlCommandText = @"SELECT COUNT(1) FROM GCGestCom.DeclaRepli WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(retour, typeof(DeclassementRepliDAL)))
            {
                using (DataAccessCommand sqlCommand = dataAccessSession.CreateSqlCommand(sqlCommandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, sqlCommand);
                    // A null result becomes 0.
                    retour.Value = sqlCommand.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (retour.IsSuccess)
                {
                    // On termine tout pour confirmer la transaction.
                    dataAccessSession.Complete();
                }
            }

            return retour;
        }

        /// <summary>
        /// Renseigne les paramètres des requêtes de purge pour une commande SQL
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">La société pour laquelle on supprime les déclarations repli</param>
        /// <param name="commande">Commande SQL à renseigner</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // The three purge queries share these parameter names, so their SQL must keep
            // @DOMAINEID, @DTSUP and @SOCIETEID.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

        #endregion
    }
}
