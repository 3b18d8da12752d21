/*
 * Stores "achat autre article" headers and their detail lines in the GCGestCom schema, always
 * within the domain returned by GCService.RenvoyerDomaine. Writes save the header first and then
 * each detail through AjouterDetail, using two helpers that map object fields to SQL parameters
 * and send empty Guids and strings as NULL. A detail's quantity is negated on write when the
 * purchase type is Sortie and negated again on read, so the write and read paths must stay in
 * step. Each method opens a GCDataAccessSession on a BusinessResult and calls Complete only while
 * that result reports success.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    #region Using Directives

    using System;
    using Data;
    using Lanlavik;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.GC.GestionCom.Tiers.DAL;

    #endregion

    /// <summary>
    /// Accès aux datas de la gestion des achats d'autre article 
    /// </summary>
    public static class AchatAutreArticleDAL
    {
        #region Méthodes

        #region Méthodes publiques

        #region Méthodes de Création, modification, suppression

        /// <summary>
        /// Ajout un achat
        /// </summary>
        /// <param name="achatAutreArticle">Objet contenant les infos de l'achat.</param>
        /// <param name="achatAutreArticleId">Identifiant métier de l'objet ajouté</param>
        /// <param name="gestionErreurs">Objet contenant la liste des erreurs.</param>
        public static void Ajouter(AchatAutreArticle achatAutreArticle, out Guid achatAutreArticleId, BusinessResult gestionErreurs)
        {
            // Throws when achatAutreArticle is null, before any session is opened.
            Requires.NotNull(achatAutreArticle, "achatAutreArticle");

            // The out parameter must be assigned on every path; it stays Guid.Empty until the
            // header INSERT has run.
            achatAutreArticleId = Guid.Empty;

            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleDAL)))
            {
                using (DataAccessCommand sqlAjouter = gestionConnexion.CreateSqlCommand(@"INSERT INTO GCGestCom.AchatAutreArticle(Id,MvtStockId,MvtComptaMatId,DomaineId,DepotId,SocieteId,TypeAchatAutreArticleId,NrPiece,Commentaire,DtSysteme,Dt) VALUES(@ACHATAUTREARTICLEID,@MVTSTOCKID,@MVTCOMPTAMATID,@DOMAINEID,@DEPOTID,@SOCIETEID,@TYPEACHATAUTREARTICLEID,@NRPIECE,@COMMENTAIRE,CURRENT_TIMESTAMP,@DATE)"))
                {
                    // The Id is generated before the parameters are filled, because
                    // RemplirParametresSQLAchatAutreArticle would send an empty Id as NULL. It is
                    // written back on the object so the caller and the detail inserts see the same
                    // value.
                    if (GuidHelper.IsNullOrEmpty(achatAutreArticle.Id))
                    {
                        achatAutreArticle.Id = Guid.NewGuid();
                    }

                    // Besides the columns this helper sets itself, the INSERT references
                    // @DOMAINEID, @MVTSTOCKID, @NRPIECE, @COMMENTAIRE and @DATE, which the helper
                    // does not set directly; it first calls MvtStockDAL.RemplirParametreSql.
                    RemplirParametresSQLAchatAutreArticle(achatAutreArticle, sqlAjouter);

                    sqlAjouter.ExecuteNonQuery();
                    achatAutreArticleId = achatAutreArticle.Id;
                }

                // Details are inserted after the header so they can reference its Id; a detail
                // with an empty AchatAutreArticleId takes the header's Id. An empty Details
                // collection leaves only the header row.
                foreach (AchatAutreArticleDetail detail in achatAutreArticle.Details)
                {
                    AjouterDetail(achatAutreArticle, detail, gestionErreurs);
                }

                // The detail inserts write to the same gestionErreurs, so an error recorded in any
                // of them also stops this session from being completed.
                if (gestionErreurs.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
        }

        /// <summary>
        /// Ajouter un détail d'achat
        /// </summary>
        /// <param name="achatAutreArticle">achat associé</param>
        /// <param name="achatAutreArticleDetail">Objet contenant les infos du détail de l'achat.</param>
        /// <param name="gestionErreurs">Objet contenant la liste des erreurs.</param>
        private static void AjouterDetail(AchatAutreArticle achatAutreArticle, AchatAutreArticleDetail achatAutreArticleDetail, BusinessResult gestionErreurs)
        {
            // Opens its own session on the caller's BusinessResult, so a failure recorded here
            // also prevents the calling Ajouter or Modifier from completing its session.
            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleDAL)))
            {
                string sql = @"INSERT INTO GCGestCom.AchatAutreArticleDetail(Id,AchatAutreArticleId,ProduitId,DomaineId,EmplacementId,LotId,UniteStockId,Quantite,TiersId,PrixUnitaire, ContenantId, NrTitreMvt, TypeTitreMvtId) VALUES(@ACHATAUTREARTICLEDETAILID,@ACHATAUTREARTICLEID,@PRODUITID,@DOMAINEID,@EMPLACEMENTID,@LOTID,@UNITESTOCKID,@QUANTITE,@TIERSID,@PRIXUNITAIRE, @CONTENANTID, @NRTITREMVT, @TYPETITREMVTID)";

                using (DataAccessCommand sqlAjouter = gestionConnexion.CreateSqlCommand(sql))
                {
                    // A detail without an Id gets a new Guid, written back on the detail object so
                    // the caller sees it.
                    if (GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.Id))
                    {
                        achatAutreArticleDetail.Id = Guid.NewGuid();
                    }

                    RemplirParametresSQLAchatAutreArticleDetail(achatAutreArticle, achatAutreArticleDetail, sqlAjouter);

                    sqlAjouter.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie l'achat
        /// </summary>
        /// <param name="achatAutreArticle">Objet contenant les infos de l'achat.</param>
        /// <param name="gestionErreurs">Objet contenant la liste des erreurs.</param>
        public static void Modifier(AchatAutreArticle achatAutreArticle, BusinessResult gestionErreurs)
        {
            // Updates the header, then replaces all of its detail rows. Existing details are
            // deleted and every entry of Details is inserted again, so a detail no longer in the
            // list is removed from the database.
            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleDAL)))
            {
                // The row is matched on both DomaineId and Id, so an achat in another domain is
                // left unchanged; DtSysteme is reset to the server time on every save.
                using (DataAccessCommand sqlModifier = gestionConnexion.CreateSqlCommand(@"UPDATE GCGestCom.AchatAutreArticle SET SocieteId = @SOCIETEID, MvtStockId = @MVTSTOCKID, MvtComptaMatId = @MVTCOMPTAMATID, DepotId = @DEPOTID, TypeAchatAutreArticleId = @TYPEACHATAUTREARTICLEID, NrPiece = @NRPIECE, Commentaire = @COMMENTAIRE, DtSysteme = CURRENT_TIMESTAMP, Dt = @DATE WHERE DomaineId = @DOMAINEID AND Id = @ACHATAUTREARTICLEID "))
                {
                    RemplirParametresSQLAchatAutreArticle(achatAutreArticle, sqlModifier);
                    sqlModifier.ExecuteNonQuery();
                }

                // Every detail row of this achat in the current domain is deleted before the
                // reinsertion below. AjouterDetail keeps detail Ids that are already set and
                // creates new ones for empty Ids.
                using (DataAccessCommand sqlSupprimer = gestionConnexion.CreateSqlCommand("DELETE FROM GCGestCom.AchatAutreArticleDetail WHERE AchatAutreArticleId = @ACHATAUTREARTICLEID AND DomaineId = @DOMAINEID"))
                {
                    sqlSupprimer.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticle.Id);
                    sqlSupprimer.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlSupprimer.ExecuteNonQuery();
                }

                foreach (AchatAutreArticleDetail detail in achatAutreArticle.Details)
                {
                    AjouterDetail(achatAutreArticle, detail, gestionErreurs);
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
        }

        #endregion

        #region Méthodes de lecture

        /// <summary>
        /// Charge un achat d'autre article
        /// </summary>
        /// <param name="achatAutreArticleId">Identifiant métier de l'achat d'autre article.</param>
        /// <param name="gestionErreurs">Objet contenant la liste des erreurs.</param>
        /// <returns>Retourne l'achat d'autre article.</returns>
        public static AchatAutreArticle ChargerParId(Guid achatAutreArticleId, BusinessResult gestionErreurs)
        {
            // Stays null when no header row matches the Id in the current domain, and null is then
            // returned to the caller.
            AchatAutreArticle achatAutreArticle = null;

            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleDAL)))
            {
                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand(@"SELECT Id, SocieteId, MvtStockId, MvtComptaMatId, DepotId, TypeAchatAutreArticleId, NrPiece, Commentaire, DtSysteme, DomaineId, Dt  FROM GCGestCom.AchatAutreArticle  WHERE DomaineId=@DOMAINEID AND Id = @ACHATAUTREARTICLEID"))
                {
                    sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommand.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticleId);

                    using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                    {
                        // Only the first row returned is used.
                        if (dataReader.Read())
                        {
                            achatAutreArticle = new AchatAutreArticle();
                            // The Id is taken from the argument rather than from the selected
                            // column.
                            achatAutreArticle.Id = achatAutreArticleId;

                            // The other selected columns are passed to MvtStockDAL.LireDataReader;
                            // only MvtComptaMatId, DepotId, SocieteId and TypeAchatAutreArticleId
                            // are read in this method.
                            MvtStockDAL.LireDataReader(achatAutreArticle, dataReader);

                            // The last argument is the default value: null for MvtComptaMatId, and
                            // Guid.Empty for DepotId and SocieteId.
                            achatAutreArticle.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtComptaMatId", (Guid?)null);     
                            achatAutreArticle.DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty);
                            achatAutreArticle.SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty);
                            // TypeAchat must be set here, before the details are read, because the
                            // detail loop uses it to restore the sign of each quantity. Entree is
                            // the default passed.
                            achatAutreArticle.TypeAchat = LectureEtConversionDonnees.LitDataReaderEnum(dataReader, "TypeAchatAutreArticleId", StockCst.AchatAutreArticleTypeAchatEnum.Entree);

                        }
                    }
                }

                // Details are only queried when the header was found, so an unknown Id costs a
                // single query.
                if (achatAutreArticle != null)
                {
                    using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand(@"SELECT Id, EmplacementId, LotId, ProduitId, TiersId, UniteStockId, Quantite, PrixUnitaire, ContenantId, NrTitreMvt, TypeTitreMvtId  FROM GCGestCom.AchatAutreArticleDetail  WHERE DomaineId=@DOMAINEID AND AchatAutreArticleId = @ACHATAUTREARTICLEID"))
                    {
                        sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommand.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticleId);

                        using (DataAccessReaderResult dataReader = sqlCommand.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                AchatAutreArticleDetail achatAutreArticleDetail = new AchatAutreArticleDetail();
                                achatAutreArticleDetail.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty);
                                // The parent Id comes from the argument and is not read from a
                                // column.
                                achatAutreArticleDetail.AchatAutreArticleId = achatAutreArticleId;
                                achatAutreArticleDetail.EmplacementId = LectureEtConversionDonnees.LitDataReader(dataReader, "EmplacementId", Guid.Empty);
                                // The TiersId column fills FournisseurId.
                                achatAutreArticleDetail.FournisseurId = LectureEtConversionDonnees.LitDataReader(dataReader, "TiersId", Guid.Empty);
                                achatAutreArticleDetail.Produit.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);
                                achatAutreArticleDetail.Produit.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "LotId", Guid.Empty);
                                achatAutreArticleDetail.Produit.UniteStockId = LectureEtConversionDonnees.LitDataReader(dataReader, "UniteStockId", "");

                                // Reverses the negation applied on write. A Sortie line stored as
                                // -5 comes back as 5, while an Entree line is returned as stored.
                                double quantite = LectureEtConversionDonnees.LitDataReader(dataReader, "Quantite", 0d);
                                if (achatAutreArticle.TypeAchat == StockCst.AchatAutreArticleTypeAchatEnum.Sortie)
                                {
                                    achatAutreArticleDetail.Quantite = -quantite;
                                }
                                else
                                {
                                    achatAutreArticleDetail.Quantite = quantite;
                                }

                                achatAutreArticleDetail.PrixUnitaire = LectureEtConversionDonnees.LitDataReader(dataReader, "PrixUnitaire", 0d);
                                // ContenantId is read as a nullable Guid; the two title fields are
                                // read as strings.
                                achatAutreArticleDetail.ContenantId = dataReader.GetNullableValue<Guid>("ContenantId");
                                achatAutreArticleDetail.NrTitreMvt = dataReader.GetStringValue("NrTitreMvt");
                                achatAutreArticleDetail.TypeTitreMvtId = dataReader.GetStringValue("TypeTitreMvtId");

                                achatAutreArticle.Details.Add(achatAutreArticleDetail);
                            }
                        }
                    }
                }
                // The session is completed on this read path as well, but only when no error has
                // been recorded.
                if (gestionErreurs.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }

            return achatAutreArticle;
        }

        #endregion

        #region Méthodes de suppresion

        /// <summary>
        /// Supprimer l'achat d'autre article.
        /// </summary>
        /// <param name="achatAutreArticleId">Identifiant de l'achat d'autre article.</param>
        /// <param name="gestionErreurs">Objet contenant la liste des erreurs.</param>
        public static void SupprimerParId(Guid achatAutreArticleId, BusinessResult gestionErreurs)
        {
            // Detail rows are deleted before the header row they point to through
            // AchatAutreArticleId. All three statements run in one session, which is completed
            // only on success.
            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreurs, typeof(AchatAutreArticleDAL)))
            {
                using (DataAccessCommand sqlUpdate = gestionConnexion.CreateSqlCommand("UPDATE GCGestCom.AchatAutreArticle SET Commentaire = Commentaire WHERE Id = @ACHATAUTREARTICLEID AND DomaineId=@DOMAINEID"))
                {
                    sqlUpdate.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlUpdate.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticleId);
                    sqlUpdate.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand("DELETE FROM GCGestCom.AchatAutreArticleDetail WHERE AchatAutreArticleId = @ACHATAUTREARTICLEID AND DomaineId=@DOMAINEID"))
                {
                    sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommand.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticleId);
                    sqlCommand.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand("DELETE FROM GCGestCom.AchatAutreArticle WHERE Id = @ACHATAUTREARTICLEID AND DomaineId=@DOMAINEID"))
                {
                    sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommand.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticleId);
                    sqlCommand.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
        }

        #endregion

        /// <summary>
        /// Permet de récupérer le dernier fournisseur ayant été choisi lors d'une entré sur ce produit
        /// </summary>
        /// <param name="produitId">Identifiant du produit.</param>
        /// <param name="dernierFournisseurId">Identifiant du dernier fournisseur.</param>
        /// <param name="gestionErreur">Objet contenant la liste des erreurs.</param>
        public static void RecupererParamVisuel(Guid produitId, out Guid? dernierFournisseurId, out BusinessResult gestionErreur)
        {
            // A new BusinessResult is created and returned through the out parameter, so errors
            // from this lookup go only into it. The Guid result converts to Guid?, so
            // dernierFournisseurId is never null: Guid.Empty means no matching detail was found.
            gestionErreur = new BusinessResult();
            dernierFournisseurId = RetournerDernierFournisseurId(produitId, gestionErreur);
        }

        /// <summary>
        /// Renvoie l'identifiant du mouvement de stock lié à un achat d'autre article
        /// </summary>
        public static Guid? RenvoyerIdMvtStock(Guid achatAutreArticleId, BusinessResult gestionErreur)
        {
            // Reads the MvtStockId of the header with this Id in the current domain through
            // AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete. This query uses the @ID
            // placeholder, not the @ACHATAUTREARTICLEID name used elsewhere in the class.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(@"SELECT MvtStockId as Result FROM GCGestCom.AchatAutreArticle  WHERE DomaineId=@DOMAINEID AND Id = @ID ",
                                                                      achatAutreArticleId, gestionErreur);
        }

        /// <summary>
        /// Renvoie l'identifiant du mouvement de comptabilité matière lié à un achat d'autre article
        /// </summary>
        public static Guid? RenvoyerIdMvtComptaMat(Guid achatAutreArticleId, BusinessResult gestionErreur)
        {            
            // Same lookup as RenvoyerIdMvtStock, but on the MvtComptaMatId column.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(@"SELECT MvtComptaMatId as Result FROM GCGestCom.AchatAutreArticle  WHERE DomaineId=@DOMAINEID AND Id = @ID ",
                                                                      achatAutreArticleId, gestionErreur);
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Remplit les paramètres SQL pour l'achatAutreArticle
        /// </summary>
        private static void RemplirParametresSQLAchatAutreArticle(AchatAutreArticle achatAutreArticle, DataAccessCommand command)
        {          
            MvtStockDAL.RemplirParametreSql(achatAutreArticle, command);

            // Empty Guids are sent as NULL, so these columns hold NULL rather than Guid.Empty.
            command.SetParam(ParametresSQLStock.AchatAutreArticle.MvtComptaMatId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticle.MvtComptaMatId) ? (Guid?)null : achatAutreArticle.MvtComptaMatId);
            command.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticle.Id) ? (Guid?)null : achatAutreArticle.Id);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticle.SocieteId) ? (Guid?)null : achatAutreArticle.SocieteId);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticle.DepotId) ? (Guid?)null : achatAutreArticle.DepotId);
            // GetDataValue converts TypeAchat into the value stored in TypeAchatAutreArticleId,
            // the column that ChargerParId turns back into the enum.
            command.SetParam(ParametresSQLStock.TypeAchatAutreArticle.TypeAchatAutreArticleId.ParameterName, achatAutreArticle.TypeAchat.GetDataValue());
        }

        /// <summary>
        /// Remplit les paramètres SQL pour AchatAutreArticleDetail
        /// </summary>
        private static void RemplirParametresSQLAchatAutreArticleDetail(AchatAutreArticle achatAutreArticle, AchatAutreArticleDetail achatAutreArticleDetail, DataAccessCommand command)
        {
            command.SetParam(ParametresSQLStock.AchatAutreArticleDetail.AchatAutreArticleDetailId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.Id) ? (Guid?)null : achatAutreArticleDetail.Id);
            
            // The detail's own parent Id takes priority. When it is empty, the header's Id is used
            // instead; Ajouter has already generated that Id if it was empty.
            if (GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.AchatAutreArticleId))
            {
                command.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticle.Id);
            }
            else
            {
                command.SetParam(ParametresSQLStock.AchatAutreArticle.AchatAutreArticleId.ParameterName, achatAutreArticleDetail.AchatAutreArticleId);
            }
                        
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.Produit.Id) ? (Guid?)null : achatAutreArticleDetail.Produit.Id);
            // DomaineId comes from GCService.RenvoyerDomaine, not from the header object, so a
            // detail is always written in the current domain.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.EmplacementId) ? (Guid?)null : achatAutreArticleDetail.EmplacementId);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.Produit.LotId) ? (Guid?)null : achatAutreArticleDetail.Produit.LotId);
            // UniteStockId is sent as it is, without the empty-to-NULL conversion applied to the
            // other columns.
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, achatAutreArticleDetail.Produit.UniteStockId);

            // For a Sortie the quantity is negated before it is stored, so a line of 5 units is
            // stored as -5. ChargerParId applies the same negation on read.
            if (achatAutreArticle.TypeAchat == StockCst.AchatAutreArticleTypeAchatEnum.Sortie)
            {
                command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, -achatAutreArticleDetail.Quantite);
            }
            else
            {
                command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, achatAutreArticleDetail.Quantite);
            }

            command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.FournisseurId) ? (Guid?)null : achatAutreArticleDetail.FournisseurId);
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, achatAutreArticleDetail.PrixUnitaire);
            command.SetParam(ParametresSQLStock.AchatAutreArticleDetail.ContenantId.ParameterName, GuidHelper.IsNullOrEmpty(achatAutreArticleDetail.ContenantId) ? (Guid?)null : achatAutreArticleDetail.ContenantId);
            // Empty strings are sent to the database as NULL.
            command.SetParam(ParametresSQLStock.AchatAutreArticleDetail.NrTitreMvt.ParameterName, StringHelper.IsNullOrEmpty(achatAutreArticleDetail.NrTitreMvt) ? null : achatAutreArticleDetail.NrTitreMvt);
            command.SetParam(ParametresSQLStock.AchatAutreArticleDetail.TypeTitreMvtId.ParameterName, StringHelper.IsNullOrEmpty(achatAutreArticleDetail.TypeTitreMvtId) ? null : achatAutreArticleDetail.TypeTitreMvtId);
        }

        /// <summary>
        /// Permet de récupérer le dernier fournisseur ayant été choisi lors d'une entré sur ce produit
        /// </summary>
        /// <param name="produitId">Identifiant du produit.</param>
        /// <param name="gestionErreur">Objet contenant la liste des erreurs.</param>
        private static Guid RetournerDernierFournisseurId(Guid produitId, BusinessResult gestionErreur)
        {
            // Stays Guid.Empty when the product has no detail row in the current domain.
            Guid dernierFournisseurId = Guid.Empty;
            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(gestionErreur, typeof(AchatAutreArticleDAL)))
            {
                // TOP 1 with ORDER BY NrPiece DESC picks a detail from the header with the
                // greatest NrPiece. Rows of any TypeAchatAutreArticleId match. If that header has
                // several details for the product, the ORDER BY does not decide which one is
                // returned.
                using (DataAccessCommand command = gestionConnexion.CreateSqlCommand(@"SELECT TOP 1 aaad.TiersId FROM GCGestCom.AchatAutreArticle aaa INNER JOIN GCGestCom.AchatAutreArticleDetail aaad ON aaa.DomaineId = aaad.DomaineId AND aaa.Id=aaad.AchatAutreArticleId WHERE aaa.DomaineId = @DOMAINEID AND aaad.ProduitId = @PRODUITID ORDER BY NrPiece DESC"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Guid.Empty is the default passed, so a NULL TiersId also gives
                            // Guid.Empty.
                            dernierFournisseurId = LectureEtConversionDonnees.LitDataReader(dataReader, "TiersId", Guid.Empty);
                        }
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
            return dernierFournisseurId;
        }
        #endregion

        #region Purge
        /// <summary>
        /// Deletes the detail rows whose header belongs to societeId in the current domain and has
        /// a Dt on or before dtSuppression. It must run before PurgerHistoriqueAchatAutreArticle,
        /// because details are found through a join on their header; once the headers are deleted,
        /// their details no longer match.
        /// </summary>
        public static BusinessResult PurgerHistoriqueAchatAutreArticleDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(result, typeof(AchatAutreArticleDAL)))
            {
                string sql = @"DELETE aaad FROM GCGestCom.AchatAutreArticleDetail aaad INNER JOIN GCGestCom.AchatAutreArticle aaa ON aaa.DomaineId = aaad.DomaineId AND aaa.Id = aaad.AchatAutreArticleId WHERE aaad.DomaineId = @DOMAINEID AND aaa.SocieteId = @SOCIETEID AND aaa.Dt <= @DTSUP";

                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, sqlCommand);
                    sqlCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the headers that match the same domain, company and date limit, and puts the
        /// number of affected rows in result.Value.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueAchatAutreArticle(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(result, typeof(AchatAutreArticleDAL)))
            {
                string sql = @"DELETE FROM GCGestCom.AchatAutreArticle WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, sqlCommand);
                    result.Value = sqlCommand.ExecuteNonQuery().CommandResult;
                }

                if (result.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Counts the headers that PurgerHistoriqueAchatAutreArticle would delete, since both use
        /// the same WHERE clause. A null scalar gives 0.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            string sql = @"SELECT COUNT(1) FROM GCGestCom.AchatAutreArticle WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

            using (GCDataAccessSession gestionConnexion = new GCDataAccessSession(result, typeof(AchatAutreArticleDAL)))
            {
                using (DataAccessCommand sqlCommand = gestionConnexion.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, sqlCommand);
                    result.Value = sqlCommand.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (result.IsSuccess)
                {
                    gestionConnexion.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the three placeholders used by the purge and count queries, using literal
        /// parameter names. The domain comes from GCService.RenvoyerDomaine, not from the caller.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
        #endregion
    }
}
