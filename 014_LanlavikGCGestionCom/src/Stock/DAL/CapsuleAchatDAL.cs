/*
 * Stores, loads, updates and deletes capsule purchases as rows in GCGestCom.AchatCapsule (one
 * header per purchase) and GCGestCom.AchatCapsuleDetail (its lines, linked by AchatCapsuleId),
 * always filtered by the domain that GCService.RenvoyerDomaine returns. Every method opens its own
 * GCDataAccessSession bound to a BusinessResult and calls Complete only when that result still
 * reports success. Writes go header first, then details, and deletions go details first, then
 * header. The two RemplirParametreSql overloads turn header and detail objects into SQL
 * parameters, sending a null or empty Guid as a database NULL. A purge trio counts, then deletes,
 * old rows of one company up to a cut-off date.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.ComptaMat.Declarations;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Parametre.DAL;
    using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Lanlavik.GC.GestionCom.Tiers.DAL;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Static data-access helpers with no state of their own: each call gets the current domain
    /// from GCService and builds its commands inside a fresh session.
    /// </summary>
    public static class CapsuleAchatDAL
    {
        public static void SauverCapsuleAchat(CapsuleAchat capsuleAchatASauver, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatDAL)))
            {
                // DtSysteme is filled by the database clock through CURRENT_TIMESTAMP, not from
                // the object, so each save stamps the server time.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("INSERT INTO GCGestCom.AchatCapsule(Id,MvtStockId,DomaineId,DepotId,SocieteId,TiersId,NrPiece,Dt,TypeCapsuleId,Commentaire,DtSysteme,NrDaaDsa, MvtComptaMatId, TypeTitreMvtId) VALUES(@CAPSACHID,@MVTSTOCKID,@DOMAINEID,@DEPOTID,@SOCIETEID,@TIERSID,@NRPIECE,@DATE,@TYPECAPSULEID,@COMMENTAIRE,CURRENT_TIMESTAMP,@NRDAADSA, @MVTCOMPTAMATID, @TYPETITREMVTSID)"))
                {
                    RemplirParametreSql(capsuleAchatASauver, command);
                    command.ExecuteNonQuery();
                }
                // Each detail goes through SauverCapsuleAchatDetail, which opens its own session
                // on the same BusinessResult. An error in any line therefore shows up in the
                // IsSuccess check below.
                foreach (CapsuleAchatDetail detail in capsuleAchatASauver.Details)
                {
                    detail.CapsuleAchatId = capsuleAchatASauver.Id;
                    SauverCapsuleAchatDetail(detail, gestionErreur);
                }
                // If an error was recorded, by the header insert or by any detail, Complete is
                // skipped and the session ends without being completed.
                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts one detail row. It is also reused by ModifierCapsuleAchat after that method
        /// deletes the old lines. The caller must set CapsuleAchatId before calling, because the
        /// overload below sends an empty one as NULL.
        /// </summary>
        private static void SauverCapsuleAchatDetail(CapsuleAchatDetail capsuleAchatDetail, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatDAL)))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("INSERT INTO GCGestCom.AchatCapsuleDetail(AchatCapsuleId,Id,ProduitId,DomaineId,LotId,Quantite,CategPdtImposableId,PrixUnitaire) VALUES(@CAPSACHID,@CAPSACHDETAILID,@PRODUITID,@DOMAINEID,@LOTID,@QUANTITE,@CATEGPDTIMPOSABLEID,@PRIXUNITAIRE)"))
                {
                    RemplirParametreSql(capsuleAchatDetail, command);
                    command.ExecuteNonQuery();
                }
                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Returns null when no header with this Id exists in the current domain. Otherwise it
        /// returns the header with every detail line of the same domain added to Details.
        /// </summary>
        public static CapsuleAchat ChargerParId(Guid IdACharger, BusinessResult businessResult)
        {
            CapsuleAchat capsuleAchat = null;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CapsuleAchatDAL)))
            {
                // MvtStockId, NrPiece, Dt and Commentaire are selected but not read in this method
                // itself. They are there for MvtStockDAL.LireDataReader, which receives the same
                // reader.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("SELECT Id, MvtStockId, DepotId, SocieteId, TiersId, NrPiece, Dt, TypeCapsuleId, Commentaire, NrDaaDsa, MvtComptaMatId, TypeTitreMvtId " +
                                                                                      " FROM GCGestCom.AchatCapsule " +
                                                                                      " WHERE DomaineId=@DOMAINEID AND Id = @CAPSACHID"))
                {
                    command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, IdACharger);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Id is the key of the header row, so at most one row can come back, and
                        // Read is called only once.
                        if (reader.Read())
                        {
                            capsuleAchat = new CapsuleAchat();
                            capsuleAchat.Id = IdACharger;
                            capsuleAchat.DepotId = LectureEtConversionDonnees.LitDataReader(reader, "DepotId", Guid.Empty);
                            capsuleAchat.SocieteId = LectureEtConversionDonnees.LitDataReader(reader, "SocieteId", Guid.Empty);
                            // The shared stock-movement fields are filled by MvtStockDAL from the
                            // current reader row, so this call must stay inside the Read block.
                            MvtStockDAL.LireDataReader(capsuleAchat, reader);
                            capsuleAchat.FournisseurId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader,
                                                                                                         "TiersId");
                            // Trim removes surrounding spaces, so a stored value "AB  " comes back
                            // as "AB".
                            capsuleAchat.NrDaaDsa = LectureEtConversionDonnees.LitDataReader(reader, "NrDaaDsa", String.Empty).Trim();
                            capsuleAchat.TypeCapsule = LectureEtConversionDonnees.LitDataReaderEnum(reader,
                                                                                                     "TypeCapsuleId",
                                                                                                     TypeCapsuleEnum.Payante);
                            // Wrapping the value in new Guid? means MvtComptaMatId is never null
                            // after loading. A header without a linked movement gives Guid.Empty,
                            // not null.
                            capsuleAchat.MvtComptaMatId = new Guid?(LectureEtConversionDonnees.LitDataReader(reader, "MvtComptaMatId", Guid.Empty));
                            capsuleAchat.TypeTitreMvtsId = LectureEtConversionDonnees.LitDataReaderString(reader, "TypeTitreMvtId", String.Empty);
                        }
                    }
                }
                // Details are queried only when the header was found, so a missing Id costs a
                // single query.
                if (capsuleAchat != null)
                {
                    using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("SELECT Id, AchatCapsuleId, ProduitId, LotId, CategPdtImposableId, Quantite, PrixUnitaire " +
                                                                                          " FROM GCGestCom.AchatCapsuleDetail " +
                                                                                          " WHERE DomaineId = @DOMAINEID AND AchatCapsuleId = @CAPSACHID"))
                    {
                        command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, IdACharger);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                CapsuleAchatDetail detail = new CapsuleAchatDetail();
                                detail.CapsuleAchatId = IdACharger;
                                // Column and property names differ here: CategPdtImposableId is
                                // read into CategPdtImposableCode, and ProduitId into CapsuleId
                                // just below.
                                detail.CategPdtImposableCode = LectureEtConversionDonnees.LitDataReader<String>(reader,
                                                                                                                    "CategPdtImposableId");
                                detail.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader,
                                                                                                    "LotId");
                                // A NULL ProduitId falls back to Guid.Empty, which
                                // RemplirParametreSql for details turns back into NULL on the next
                                // save.
                                detail.CapsuleId = LectureEtConversionDonnees.LitDataReader(reader,
                                                                                              "ProduitId",
                                                                                              Guid.Empty);
                                detail.Quantite = LectureEtConversionDonnees.LitDataReader(reader,
                                                                                            "Quantite",
                                                                                            0d);
                                detail.PrixUnitaire = LectureEtConversionDonnees.LitDataReader(reader,
                                                                                                "PrixUnitaire",
                                                                                                0d);
                                detail.Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", Guid.Empty);
                                capsuleAchat.Details.Add(detail);
                            }
                        }
                    }
                }
                // A read-only load still calls Complete on success, like the write methods do.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return capsuleAchat;
        }

        /// <summary>
        /// Removes one purchase with its lines in three steps inside one session: a header UPDATE,
        /// the detail DELETE, then the header DELETE.
        /// </summary>
        public static void SupprimerParId(Guid IdCapsAch, BusinessResult businessResult)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(CapsuleAchatDAL)))
            {
                // The UPDATE assigns Commentaire to itself, so no value changes. It writes to the
                // header row before either delete runs.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("UPDATE GCGestCom.AchatCapsule " +
                                                                                      "SET Commentaire = Commentaire " +
                                                                                      "WHERE DomaineId = @DOMAINEID AND Id = @CAPSACHID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, IdCapsAch);
                    command.ExecuteNonQuery();
                }
                // The details are deleted before the header, so no detail row is left pointing at
                // a removed header Id.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("DELETE FROM GCGestCom.AchatCapsuleDetail " +
                                                                                        "WHERE DomaineId = @DOMAINEID " +
                                                                                        "AND AchatCapsuleId = @CAPSACHID"))
                {
                    command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, IdCapsAch);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }
                // When the Id does not exist, all three statements affect zero rows and the method
                // still completes normally.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("DELETE FROM GCGestCom.AchatCapsule " +
                                                                                      "WHERE DomaineId = @DOMAINEID AND Id = @CAPSACHID "))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, IdCapsAch);
                    command.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Updates the header, then replaces all of its lines: every existing detail row is deleted
        /// and each detail in the object is inserted again. Lines missing from Details are removed,
        /// and lines present are recreated with their own Ids.
        /// </summary>
        public static void ModifierCapsuleAchat(CapsuleAchat CapsuleAchatAModifier, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatDAL)))
            {
                // DomaineId is set from and filtered by the same @DOMAINEID, so the update can
                // never move a row to another domain. DtSysteme is refreshed to the server time on
                // every change.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("UPDATE GCGestCom.AchatCapsule " +
                                                                                      "SET MvtStockId = @MVTSTOCKID, DomaineId = @DOMAINEID, DepotId = @DEPOTID, SocieteId = @SOCIETEID, TiersId = @TIERSID, NrPiece = @NRPIECE, Dt = @DATE, TypeCapsuleId = @TYPECAPSULEID, Commentaire = @COMMENTAIRE, DtSysteme = CURRENT_TIMESTAMP, MvtComptaMatId = @MVTCOMPTAMATID, TypeTitreMvtId = @TYPETITREMVTSID, NrDaaDsa = @NRDAADSA " +
                                                                                      " WHERE DomaineId = @DOMAINEID AND Id = @CAPSACHID "))
                {
                    RemplirParametreSql(CapsuleAchatAModifier, command);
                    command.ExecuteNonQuery();
                }
                // This delete runs before the loop below, so a detail whose Id is unchanged can be
                // inserted again without clashing with its old row.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("DELETE FROM GCGestCom.AchatCapsuleDetail " +
                                                                                      "WHERE AchatCapsuleId = @CAPSACHID " +
                                                                                      "AND DomaineId = @DOMAINEID"))
                {
                    command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, CapsuleAchatAModifier.Id);
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.ExecuteNonQuery();
                }
                // An empty Details collection leaves the header with no lines at all.
                foreach (CapsuleAchatDetail detail in CapsuleAchatAModifier.Details)
                {
                    detail.CapsuleAchatId = CapsuleAchatAModifier.Id;
                    SauverCapsuleAchatDetail(detail, gestionErreur);
                }
                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Returns the TiersId of the header with the highest NrPiece in the current domain, or
        /// null when the domain has no capsule purchase.
        /// </summary>
        public static Guid? DerniereCapsuleAchatFournisseurId(BusinessResult gestionErreur)
        {
            Guid? tiersid = null;
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(CapsuleAchatDAL)))
            {
                // TOP 1 with ORDER BY NrPiece DESC picks one row by piece number, not by Dt or
                // DtSysteme. With pieces 10, 11 and 9, for example, the supplier of piece 11 is
                // returned.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand("SELECT TOP 1 TiersId " +
                                                                                      "FROM GCGestCom.AchatCapsule " +
                                                                                      "WHERE DomaineId = @DOMAINEID " +
                                                                                      "ORDER BY NrPiece DESC"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            tiersid = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "TiersId");
                        }
                    }
                }
                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return tiersid;
        }

        /// <summary>
        /// Builds its own BusinessResult and returns it. The dictionary holds at most one entry,
        /// mapping the header's MvtStockId to its MvtComptaMatId, and stays empty when the Id is
        /// not found.
        /// </summary>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid capsAchId)
        {
            BusinessResult<Dictionary<Guid?, Guid?>> resultat = new BusinessResult<Dictionary<Guid?, Guid?>>();
            resultat.Value = new Dictionary<Guid?, Guid?>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(DegustFamDAL)))
            {
                string requete = "SELECT MvtStockId, MvtComptaMatId " +
                                 "FROM GCGestCom.AchatCapsule " +
                                 " WHERE DomaineId = @DOMAINEID AND Id = @CAPSACHID";
                using (DataAccessCommand commande = dataAccessSession.CreateSqlCommand(requete))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                                      GCService.RenvoyerDomaine());
                    commande.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName,
                                      capsAchId);
                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // A NULL MvtStockId becomes the key Guid.Empty, so the key is never
                            // null. The value stays null when no accounting movement is linked.
                            resultat.Value.Add(DataReaderHelper.GetNullableValue<Guid>(reader, "MvtStockId") ?? Guid.Empty,
                                               DataReaderHelper.GetNullableValue<Guid>(reader, "MvtComptaMatId"));
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return resultat;
        }

        public static bool ExisterCapsuleAchat(Guid IdAVerifier, BusinessResult gestionErreur)
        {
            return AdministrationBDD.ExisterElementDansTable(IdAVerifier,
                                                             ParametresSQLStock.CapsAch.CapsAchId,
                                                             "SELECT Id FROM GCGestCom.AchatCapsule " +
                                                             "WHERE DomaineId = @DOMAINEID AND Id = @CAPSACHID",
                                                             gestionErreur);
        }

        private static void RemplirParametreSql(CapsuleAchat capsuleAchatSource, DataAccessCommand command)
        {
            // The shared stock-movement parameters are set first. The header-specific ones below
            // are added to the same command.
            MvtStockDAL.RemplirParametreSql(capsuleAchatSource, command);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, capsuleAchatSource.DepotId);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, capsuleAchatSource.SocieteId);
            command.SetParam(ParametresSQLStock.CapsAch.NrDaaDsa.ParameterName, capsuleAchatSource.NrDaaDsa);
            command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, capsuleAchatSource.Id);
            // The enum is stored as the data value EnumHelper gives for it, not as the enum name.
            // ChargerParId turns it back with LitDataReaderEnum and uses Payante as its default.
            command.SetParam(ParametresSQL.TypeCapsule.TypeCapsuleId.ParameterName,
                             EnumHelper.GetDataValue<TypeCapsuleEnum>(capsuleAchatSource.TypeCapsule));
            // IsNullOrEmpty treats both null and Guid.Empty as absent. A FournisseurId of
            // Guid.Empty is therefore written as a NULL TiersId, and ChargerParId reads it back as
            // a null supplier.
            command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName,
                                (capsuleAchatSource.FournisseurId.IsNullOrEmpty()) ? null : capsuleAchatSource.FournisseurId);
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName,
                                (capsuleAchatSource.MvtComptaMatId.IsNullOrEmpty()) ? null : capsuleAchatSource.MvtComptaMatId);
            // An empty TypeTitreMvtsId string is stored as NULL. On load it comes back as
            // String.Empty because of the fallback used there.
            command.SetParam(ParametresSQLStock.MvtDivers.TypeTitreMvtsId.ParameterName, String.IsNullOrEmpty(capsuleAchatSource.TypeTitreMvtsId) ? null : capsuleAchatSource.TypeTitreMvtsId);

        }

        /// <summary>
        /// Fills every parameter of the detail INSERT. Guid fields equal to Guid.Empty are sent as
        /// NULL, so a detail whose Id was never set is inserted with a NULL Id.
        /// </summary>
        private static void RemplirParametreSql(CapsuleAchatDetail capsuleAchatDetailSource, DataAccessCommand command)
        {
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, capsuleAchatDetailSource.Quantite);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, (capsuleAchatDetailSource.LotId.IsNullOrEmpty()) ? null : capsuleAchatDetailSource.LotId);
            // CapsuleId is written to the ProduitId column: Guid.Empty becomes NULL, and any other
            // value is wrapped in Guid? for the parameter.
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, (capsuleAchatDetailSource.CapsuleId.IsNullOrEmpty()) ? null : new Guid?(capsuleAchatDetailSource.CapsuleId));
            command.SetParam(ParametresSQL.CategPdtImposable.CategPdtImposableId.ParameterName, capsuleAchatDetailSource.CategPdtImposableCode);
            command.SetParam(ParametresSQLStock.CapsAchDetail.CapsAchDetailId.ParameterName, (capsuleAchatDetailSource.Id.IsNullOrEmpty()) ? null : new Guid?(capsuleAchatDetailSource.Id));
            command.SetParam(ParametresSQLStock.CapsAch.CapsAchId.ParameterName, (capsuleAchatDetailSource.CapsuleAchatId.IsNullOrEmpty()) ? null : new Guid?(capsuleAchatDetailSource.CapsuleAchatId));
            // The domain always comes from GCService, not from the detail object, so lines are
            // written in the same domain as the header filters use.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, capsuleAchatDetailSource.PrixUnitaire);
        }

        /// <summary>Supprime l'historique des opérations de produits des achats capsules antérieur à la date supplied.
        /// <remarks>Ceci a pour but de supprimer les éventuelles date aberrantes des événements achats capsules du logiciel qui empêche la purge.</remarks>
        /// </summary>
        /// <param name="dtSuppression">Date jusque laquelle les lignes de l'historique doivent être supprimées</param>
        /// <param name="societeId">Société sur laquelle effectuée la purge</param>
        /// <returns>BusinessResult de l'opération</returns>
        public static BusinessResult PurgerHistoriqueAchatCapsuleDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult resultat = new BusinessResult();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(CapsuleAchatDAL)))
            {
                // The join keeps only lines whose header belongs to the given company, with Dt on
                // or before the cut-off. This must run before PurgerHistoriqueAchatCapsule: once
                // the headers are gone, the join finds nothing and their lines would remain.
                string requeteSql = "DELETE acd " +
                                    "FROM GCGestCom.AchatCapsuleDetail acd " +
                                    "INNER JOIN GCGestCom.AchatCapsule ac ON ac.DomaineId = acd.DomaineId AND ac.Id = acd.AchatCapsuleId " +
                                    "WHERE acd.DomaineId = @DOMAINEID AND ac.SocieteId = @SOCIETEID AND ac.Dt <= @DTSUP";
                using (DataAccessCommand commande = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    // The shared helper sets @DOMAINEID, @DTSUP and @SOCIETEID, which are exactly
                    // the names this query uses.
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }
                if (resultat.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return resultat;
        }

        /// <summary>Supprime l'historique des opérations de achats capsule antérieur à la date supplied.
        /// <remarks>Ceci a pour but de supprimer les éventuelles date aberrantes des événements achats capsule du logiciel qui empêche la purge.</remarks>
        /// </summary>
        /// <param name="dtSuppression">Date jusque laquelle les lignes de l'historique doivent être supprimées</param>
        /// <param name="societeId">Société sur laquelle effectuée la purge</param>
        /// <returns>BusinessResult contenant le nombre de lignes supprimées</returns>
        internal static BusinessResult<int> PurgerHistoriqueAchatCapsule(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(CapsuleAchatDAL)))
            {
                // Same filter as CompterNombreEnregistrement. The comparison is inclusive, so a
                // header dated exactly dtSuppression is deleted too.
                string requeteSql = "DELETE FROM GCGestCom.AchatCapsule where DomaineId=@DOMAINEID AND SocieteId=@SOCIETEID AND Dt<=@DTSUP";
                using (DataAccessCommand commande = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // The value is the affected row count of this DELETE, headers only, not the
                    // detail lines removed by the other purge.
                    resultat.Value = commande.ExecuteNonQuery().CommandResult;
                }
                if (resultat.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return resultat;
        }

        /// <summary>Renvoie le nombre d'lignes susceptible d'être impactées par la purge d'achat capsule.
        /// <remarks>Ceci a pour but de supprimer les éventuelles date aberrantes des événements achats capsule du logiciel qui empêche la purge.</remarks>
        /// </summary>
        /// <param name="dtSuppression">Date jusque laquelle les lignes de l'historique doivent être supprimées</param>
        /// <param name="societeId">Société sur laquelle effectuée la purge</param>
        /// <returns>BusinessResult contenant le nombre nombres d'enregistrements à supprimer</returns>
        internal static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> resultat = new BusinessResult<int>();
            // Counts headers with the same domain, company and Dt <= @DTSUP filter as
            // PurgerHistoriqueAchatCapsule. The figure matches what that purge would delete if no
            // rows change in between.
            const string requeteSql = "SELECT COUNT(1) FROM GCGestCom.AchatCapsule where DomaineId=@DOMAINEID AND SocieteId=@SOCIETEID AND Dt<=@DTSUP";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(resultat, typeof(CapsuleAchatDAL)))
            {
                using (DataAccessCommand commande = dataAccessSession.CreateSqlCommand(requeteSql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // GetValueOrDefault turns a missing scalar into 0, so Value is 0 rather than
                    // null when nothing is returned.
                    resultat.Value = commande.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }
                if (resultat.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return resultat;
        }

        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

    }
}
