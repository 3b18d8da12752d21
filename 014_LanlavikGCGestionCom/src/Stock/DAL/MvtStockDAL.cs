/*
 * Reads and writes stock movements: a header row in GCGestCom.MvtStock, its lines in
 * GCGestCom.MvtStockDetail, and the Cuverie container and content rows that point at those lines.
 * Most methods scope their SQL to the domain returned by GCService.RenvoyerDomaine, open their own
 * GCDataAccessSession bound to a BusinessResult, and call Complete only while that result is still
 * successful. Saving writes the header first and then the lines, in bulk through a table-valued
 * parameter. Deleting runs the other way: links, then child lines, then the remaining lines, then
 * the header. Loaders map rows into MvtStock and MvtStockDetail through shared readers, a
 * date-based loader feeds a ValorisationStockManager, and the purge methods remove old history in
 * batches while keeping rows listed in exclusion sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Transactions;
using Microsoft.SqlServer.Server;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using Lanlavik.GC.ComptaMat.Declarations;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>Classe contenant toutes les méthodes d'accès à la table MvtStock </summary>
    internal static class MvtStockDAL
    {
        /// <summary>Nombre de colonnes du type table des détails de mouvement de stock</summary>
        private const int _nbColonnes = 29;

        /// <summary>Nombre de lignes supprimées par paquet lors de la purge</summary>
        private const string _pasPurgeMvtStock = "1000";

        /// <summary>
        /// Méthode de sauvegarde de l'entête et bloc de détails d'un MvtStock dans les tables MvtStock et
        /// MvtStockDetail.
        /// </summary>
        /// <param name="mvtStockASauver">Mouvement de stock à sauvegarder en méthode d'insertion</param>
        /// <param name="idMvtStock"> Guid  du mouvement de stock si l'insertion s'est bien faite.</param>
        /// <param name="businessResult">Résultat de l'opération</param>
        public static void SauverMvtStock(MvtStock mvtStockASauver, out Guid idMvtStock, BusinessResult businessResult)
        {
            // Stays Guid.Empty when the INSERT returns no row, and that value is what reaches the
            // caller through idMvtStock. The MvtStockId property of mvtStockASauver is not set by
            // this method; only the out parameter carries the new key.
            Guid idNouveauMvt = Guid.Empty;
            // The header insert runs in this session. The lines are then inserted by
            // AjouterListeMvtStockDetail while this session is still open, and Complete at the end
            // depends on both results.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // The key is generated on the server by NEWID(), and OUTPUT INSERTED.Id returns it
                // as a one-row result set. That is why the INSERT runs through ExecuteReader
                // instead of ExecuteNonQuery. MvtStockId is not a placeholder here, so the six
                // values RemplirMvtStockParametreSql adds are all this statement needs.
                using (DataAccessCommand command = session.CreateSqlCommand(@" INSERT INTO GCGestCom.MvtStock"+
                        @"(Id, DomaineId, MvtStockNatureId, Dt, Commentaire, NrPiece, MvtComptaMatId) "+
                        @" OUTPUT INSERTED.Id VALUES (NEWID(), @DOMAINEID, @MVTSTOCKNATUREID , @DATE, @COMMENTAIRE, @NRPIECE, @MVTCOMPTAMATID)"))
                {
                    // Adds the domain, nature, date, comment, piece number and accounting movement
                    // parameters. Their names come from the ParametresSQL classes and must match
                    // the @ placeholders of the statement above.
                    RemplirMvtStockParametreSql(mvtStockASauver, command);
                    
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // The generated key is read back so the lines inserted below can
                            // reference their new header through MvtStockId.
                            idNouveauMvt = (Guid)dataReader["Id"];
                        }
                    }
                }

                // Lines are written only once the header exists. AjouterListeMvtStockDetail
                // returns a result of its own, which is merged here so that a line failure also
                // blocks Complete below. With a null or empty line list it writes nothing and
                // returns success.
                if (businessResult.IsSuccess)
                {
                    //Insertion des détails de ce mouvement de stock.
                    businessResult.Merge(AjouterListeMvtStockDetail(mvtStockASauver.MvtStockDetail, idNouveauMvt));
                }

                if (businessResult.IsSuccess)
                {
                    // Reached only when both the header and all lines succeeded; otherwise the
                    // session is disposed without Complete.
                    session.Complete();
                }
            }

            // The id is handed back even when the line insert failed after the header insert
            // returned a key. Callers must check businessResult before treating the movement as
            // saved.
            idMvtStock = idNouveauMvt;
        }

        /// <summary>
        ///     Ajout de détails stock à partir de la saisie des mouvements de stock.
        /// </summary>
        /// <param name="mvtStockDetailASauver">Détail stock à ajouter</param>
        /// <param name="businessResult">Classe de retour de résultat de l'opération</param>
        /// <param name="idNouveauMvtStock">Identifiant du mouvement de stock parent du détail à ajouter</param>
        public static void AjouterMvtStockDetail(MvtStockDetail mvtStockDetailASauver, BusinessResult businessResult, Guid idNouveauMvtStock)
        {
            // The method does nothing when the caller's result already holds an error. That lets
            // ModifierMvtStock call it in a loop without checking the result before each call.
            if (businessResult.IsSuccess)
            {
                // This is a session of its own. When the method is called from ModifierMvtStock,
                // it is opened while the caller's session is still open.
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL))) 
                {
                    // Single-row form of the bulk insert in AjouterListeMvtStockDetail. It fills
                    // the same thirty columns, takes DtSysteme from the server clock with
                    // CURRENT_TIMESTAMP, and binds the supplier column to the @TIERSID
                    // placeholder.
                    using (DataAccessCommand command = session.CreateSqlCommand(@" INSERT INTO GCGestCom.MvtStockDetail" +
                                                                              @"(Id, MvtStockId, DetentionDroitId, MillesimeId, MvtStockSensId, NomenclatureId, CompteAgeId, " +
                                                                              @" FournisseurTiersId, CondiProduitId, EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, LotId, " +
                                                                              @" DepotId, DomaineId, Dt, Quantite, DtSysteme, Volume, Centilisation, ParentMvtStockDetailId, PrixUnitaire, DocDetailId, Degre, TypeStockQteId, EmplacementId, EtatSynchronisationId) " +
                                                                              @" VALUES (@MVTSTOCKDETAILID, @MVTSTOCKID, @DETENTIONDROITID, @MILLESIMEID, @MVTSTOCKSENSID, @NOMENCLATUREID, @COMPTEAGEID, " +
                                                                              @" @TIERSID, @CONDIPRODUITID, @ETATFISCALLOGEID, @CUVEEID, @UNITESTOCKID, @EMBALPRODUITID, @PRODUITID, @SOCIETEID, @LOTID, " +
                                                                              @" @DEPOTID, @DOMAINEID, @DATE, @QUANTITE, CURRENT_TIMESTAMP, @VOLUME, @CENTILISATION, @PARENTMVTSTOCKDETAILID, @PRIXUNITAIRE, @DOCDETAILID, @DEGRE, @TYPESTOCKQTEID, @EMPLACEMENTID, @ETATSYNCHROID)"))
                    {
                        // The key is chosen on the client and written back into the caller's
                        // object. The container rows inserted below need it, and callers can read
                        // it after the call returns.
                        if (GuidHelper.IsNullOrEmpty(mvtStockDetailASauver.Id))
                        {
                            mvtStockDetailASauver.Id = Guid.NewGuid();
                        }
                        
                        // Binds every placeholder of the INSERT. Empty optional ids are turned
                        // into null before binding.
                        RemplirMvtStockDetailParametreSql(idNouveauMvtStock, command, mvtStockDetailASauver);
                        command.ExecuteNonQuery();
                    }

                    // Each container id produces one Cuverie.MvtStockDetailContenant row carrying
                    // the line's full Volume. Example: a line with Volume 50 and two container ids
                    // gives two rows, each with Volume 50.
                    if (mvtStockDetailASauver.ListeContenantId.Count > 0)
                    {
                        foreach (Guid? containerId in mvtStockDetailASauver.ListeContenantId)
                        {
                            // Once an insert has failed, the remaining container ids are skipped
                            // one by one rather than the loop being left.
                            if (businessResult.IsSuccess)
                            {
                                using (DataAccessCommand containerCommand = session.CreateSqlCommand(@" INSERT INTO Cuverie.MvtStockDetailContenant (MvtStockDetailId, ContenantId, DomaineId, Volume) VALUES (@MvtStockDetailId, @ContenantId, @DomaineId, @Volume)"))
                                {
                                    containerCommand.SetParam(ParametresSQLStock.MvtStockDetailContenant.MvtStockDetailId.ParameterName, mvtStockDetailASauver.Id);
                                    containerCommand.SetParam(ParametresSQLStock.MvtStockDetailContenant.ContenantId.ParameterName, containerId);
                                    containerCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                                    containerCommand.SetParam(ParametresSQLStock.MvtStockDetailContenant.Volume.ParameterName, mvtStockDetailASauver.Volume);
                                    containerCommand.ExecuteNonQuery();
                                    containerCommand.Parameters.Clear();
                                }
                            }
                        }
                    }

                    // Completes only when the line and every one of its container rows were
                    // written.
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
        }

        /// <summary>
        /// Ajout des paramètres de la requête Sql : insertion d'un MvtStockDetail.
        /// </summary>
        /// <param name="idNouveauMvtStock">id de l'entête du do d'origine</param>
        /// <param name="command">Paramètre SQl</param>
        /// <param name="detailMvtStock">Objet MvtStockDetail contenant toutes les information pour pouvoir insérer MvtStockDetail dans la table MvtStockDetail en BDD</param>
        private static void RemplirMvtStockDetailParametreSql(Guid idNouveauMvtStock, DataAccessCommand command, MvtStockDetail detailMvtStock)
        {
            // The Id must already be set; AjouterMvtStockDetail assigns one before calling this
            // method when the line had none.
            command.SetParam(ParametresSQLStock.MvtStockDetail.MvtStockDetailId.ParameterName, detailMvtStock.Id);
            command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idNouveauMvtStock);
            command.SetParam(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, detailMvtStock.DetentionDroitId);
            // Optional foreign keys follow one rule: a null or empty Guid is bound as null, so the
            // column stays empty instead of holding an empty Guid. MillesimeId, NomenclatureId,
            // FournisseurTiersId, CondiId, CuveeId, EmbalId, ProduitId, SocieteId, LotId, DepotId,
            // DocDetailId and EmplacementId are handled this way.
            command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.MillesimeId) ? detailMvtStock.MillesimeId : null);
            command.SetParam(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, detailMvtStock.MvtStockSensId);
            command.SetParam(ParametresSQLStock.Nomenclatures.NomenclaturesId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.NomenclatureId) ? detailMvtStock.NomenclatureId : null);
            // String codes such as DetentionDroitId, MvtStockSensId, CompteAgeId, EtatFiscalLogeId
            // and UniteStockId are passed as they are, without the empty-to-null conversion used
            // for the optional Guids.
            command.SetParam(ParametresSQL.ComptesAge.ComptesAgeId.ParameterName, detailMvtStock.ComptaAgeId);
            // The supplier id is bound under the Tiers parameter name, which the INSERT spells
            // @TIERSID rather than after the column FournisseurTiersId.
            command.SetParam(ParametresSQLTiers.Tiers.TiersId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.FournisseurTiersId) ? detailMvtStock.FournisseurTiersId : null);
            command.SetParam(ParametresSQLStock.MvtStockDetail.CondiProduitId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.CondiId) ? detailMvtStock.CondiId : null);
            command.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, detailMvtStock.EtatFiscalLogeId);
            command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.CuveeId) ? detailMvtStock.CuveeId : null);
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, detailMvtStock.UniteStockId);
            command.SetParam(ParametresSQLStock.MvtStockDetail.EmbalProduitId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.EmbalId) ? detailMvtStock.EmbalId : null);
            // ProduitId, SocieteId and DepotId are non-nullable Guids. The cast to Guid? lets the
            // conditional produce null for an empty value.
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.ProduitId) ? (Guid?) detailMvtStock.ProduitId : null);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.SocieteId) ? (Guid?)detailMvtStock.SocieteId : null);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.LotId) ? detailMvtStock.LotId : null);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.DepotId) ? (Guid?)detailMvtStock.DepotId : null);
            // The domain always comes from GCService, never from the line object, so a line cannot
            // be written into another domain through this method.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, detailMvtStock.Dt);
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, detailMvtStock.Quantite);
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, detailMvtStock.Volume);
            command.SetParam(ParametresSQLCommun.Commun.Centilisation.ParameterName, detailMvtStock.Centilisation);
            // Passed as is; a null value means the line has no parent line.
            command.SetParam(ParametresSQLStock.MvtStockDetail.ParentMvtStockDetailId.ParameterName, detailMvtStock.ParentMvtStockDetailId);
            command.SetParam(ParametresSQLStock.MvtStockDetail.PrixUnitaire.ParameterName, detailMvtStock.PrixUnitaire);
            command.SetParam(ParametresSQLDocument.DocDetail.DocDetailId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.DocDetailId) ? detailMvtStock.DocDetailId : null);
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, detailMvtStock.Degre);
            // The enum is converted with EnumHelper.GetDataValue, the same conversion
            // CreerSqlDataRecords and the purge queries apply to TypeStockQteId.
            command.SetParam(ParametresSQLStock.TypeStockQte.TypeStockQteId.ParameterName, EnumHelper.GetDataValue(detailMvtStock.TypeStockQteId));
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, !GuidHelper.IsNullOrEmpty(detailMvtStock.EmplacementId) ? detailMvtStock.EmplacementId : null);
            command.SetParam(ParametresSQLStock.MvtStockDetail.EtatSynchroId.ParameterName, !String.IsNullOrEmpty(detailMvtStock.EtatSynchroId) ? detailMvtStock.EtatSynchroId : StockCst.EtatSynchroMvtStock.NSync); //Mise a NSync pour les purges de mvt de stock cuverie
        }

        /// <summary>
        /// Ajout des paramètres de la requête Sql : le bloc entête du mvtStock.
        /// </summary>        
        /// <param name="mvtStockASauver">Objet MvtStock contenant toutes les information pour pouvoir insérer mvtStock dans la table MvtStock en BDD</param>
        /// <param name="command">Paramètre SQl</param>
        private static void RemplirMvtStockParametreSql(MvtStock mvtStockASauver, DataAccessCommand command)
        {
            // Adds parameters with Parameters.Add and SqlParameterHelper instead of SetParam.
            // MvtStockId is not among them, so the UPDATE callers bind it themselves before
            // calling this method.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName, mvtStockASauver.MvtStockNatureId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStock.Dt.ParameterName, mvtStockASauver.Dt));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStock.Commentaire.ParameterName, mvtStockASauver.Commentaire));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.ParamStock.NrPiece.ParameterName, mvtStockASauver.NrPiece));
            // MvtComptaMatId is nullable and passed as given. MAJMvtComptaMatId can later change
            // this single column without touching the rest of the header.
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, mvtStockASauver.MvtComptaMatId));
        }

        /// <summary>
        ///     Ajout des paramètres de la requête Sql à partir d'une entête de mouvement.
        /// </summary>
        /// <param name="entiteEntete"> </param>
        /// <param name="command"> </param>
        public static void RemplirParametreSql(IEnteteMvt entiteEntete, DataAccessCommand command)
        {
            // Binds five values from any IEnteteMvt header: the domain, NrPiece, MvtStockId,
            // Commentaire and Dt. A query given to it must declare these placeholders under the
            // names the ParametresSQL classes define.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLStock.ParamStock.NrPiece.ParameterName, entiteEntete.NrPiece);
            command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, entiteEntete.MvtStockId);
            command.SetParam(ParametresSQLCommun.Commun.Commentaire.ParameterName, entiteEntete.Commentaire);
            command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, entiteEntete.Dt);
        }

        /// <summary>
        /// Lecture de donnée renvoyée par un data reader
        /// </summary>
        /// <param name="entiteEntete"></param>
        /// <param name="dataReader"></param>
        public static void LireDataReader(IEnteteMvt entiteEntete, IDataReader dataReader)
        {
            // Expects the query to have selected Commentaire, Dt, MvtStockId and NrPiece. Each
            // read has a fallback: an empty comment, the current time, Guid.Empty and 0. The
            // comment also has its leading and trailing spaces removed.
            entiteEntete.Commentaire = dataReader.LitDataReader("Commentaire", string.Empty).ToString(CultureInfo.CurrentCulture).Trim();
            entiteEntete.Dt = dataReader.LitDataReader("Dt", DateTime.Now);
            entiteEntete.MvtStockId = dataReader.LitDataReader("MvtStockId", Guid.Empty);
            entiteEntete.NrPiece = dataReader.LitDataReader("NrPiece", 0);
        }

        /// <summary>
        /// Methode de modification de l'entête d'un mvtstock
        /// </summary>
        /// <param name="mvtStockAModifier">Le mvtstock à modifier</param>
        /// <returns>Résultat de l'opération</returns>
        public static BusinessResult ModifierEnteteMvtStock(MvtStock mvtStockAModifier)
        {
            // Creates its own result. Unlike ModifierMvtStock, this method changes only the header
            // row and leaves the lines and container links as they are.
            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                  // Both the domain and the id are in the WHERE clause, so a header of another
                  // domain is never changed. An id with no matching row updates nothing, and the
                  // affected-row count is not read.
                  const string requete = @"UPDATE GCGestCom.MvtStock 
  SET MvtStockNatureId = @MVTSTOCKNATUREID, 
  Dt = @DATE, 
  NrPiece = @NRPIECE, 
  Commentaire = @COMMENTAIRE, 
  MvtComptaMatId = @MVTCOMPTAMATID 
  WHERE DomaineId = @DOMAINEID AND Id = @MVTSTOCKID"; 

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    // MvtStockId is bound first because RemplirMvtStockParametreSql does not
                    // supply it; the other six values come from that helper.
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockAModifier.MvtStockId);
                    RemplirMvtStockParametreSql(mvtStockAModifier, command);
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Methode de modification du mvtstock.
        /// </summary>
        /// <param name="mvtStockASauver">Le mvtstock à modifier</param>
        /// <param name="businessResult">Résultat de l'opération</param>
        public static void ModifierMvtStock(MvtStock mvtStockASauver, BusinessResult businessResult)
        {
            // Rewrites a whole movement in one session. It updates the header, deletes the
            // container and content links and then every line, and inserts the lines again one by
            // one. Stored lines are not compared with the new ones; all of them are replaced.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                #region Modification du Mou
                // Same statement as in ModifierEnteteMvtStock. mvtStockASauver.MvtStockId must be
                // set, since it is the only key used to find the row.
                using (DataAccessCommand command = session.CreateSqlCommand(@"UPDATE GCGestCom.MvtStock " +
                                                                          @" SET MvtStockNatureId = @MVTSTOCKNATUREID, " +
                                                                          @" Dt = @DATE, " +
                                                                          @" NrPiece = @NRPIECE, " +
                                                                          @" Commentaire = @COMMENTAIRE, " +
                                                                          @" MvtComptaMatId = @MVTCOMPTAMATID " +
                                                                          @" WHERE DomaineId = @DOMAINEID AND Id = @MVTSTOCKID"))
                {
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockASauver.MvtStockId);
                    RemplirMvtStockParametreSql(mvtStockASauver, command);

                    command.ExecuteNonQuery();
                }
                #endregion

                #region Suppression des stocks detail avant ajout
                // The deletes run only when the header update did not report an error.
                if (businessResult.IsSuccess)
                {
                    // Container and content links point at detail lines, so they are deleted
                    // first.
                    SupprimerLiensMvtStockDetail(session, mvtStockASauver.MvtStockId);

                    // Every line of the movement goes in a single statement, parent and child
                    // lines alike.
                    using (DataAccessCommand command = session.CreateSqlCommand(@" DELETE FROM GCGestCom.MvtStockDetail " +
                                                                          @" WHERE DomaineId = @DOMAINEID AND MvtStockId = @MVTSTOCKID"))
                    {
                        command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockASauver.MvtStockId);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.ExecuteNonQuery();
                    }
                }
                #endregion

                #region ajout du mvtstockdetail
                // Reinsertion keeps each line's existing Id when it has one, so line ids known
                // before the update stay valid, while lines without an Id receive a new Guid.
                // Container links are written again from each line's ListeContenantId.
                if (businessResult.IsSuccess)
                {
                    foreach (MvtStockDetail detailMvtStock in mvtStockASauver.MvtStockDetail)
                    {
                        // AjouterMvtStockDetail checks businessResult itself and returns at once
                        // after a failure, so the remaining iterations do no work once one line
                        // has failed.
                        AjouterMvtStockDetail(detailMvtStock, businessResult, mvtStockASauver.MvtStockId);
                    }
                }
                #endregion

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }            
        }            
            
        /// <summary>Supprime les liens contenant et contenu des lignes d'un mouvement de stock.</summary>
        private static void SupprimerLiensMvtStockDetail(GCDataAccessSession session, Guid idMvtStock)
        {
            // Removes the container rows of every line of the movement. The subquery finds those
            // lines by domain and MvtStockId, and the outer filter also restricts by domain.
            using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM Cuverie.MvtStockDetailContenant WHERE DomaineId = @DOMAINEID AND MvtStockDetailId IN (SELECT Id FROM GcGestCom.MvtStockDetail where DomaineId = @DOMAINEID AND MvtStockId = @MVTSTOCKID)"))
            {
                command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                command.ExecuteNonQuery();
            }

            // Same filter for Cuverie.MvtStockDetailContenu. The two deletes do not depend on each
            // other; both only have to run before the lines are deleted.
            using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM Cuverie.MvtStockDetailContenu WHERE DomaineId = @DOMAINEID AND MvtStockDetailId IN (SELECT Id FROM GcGestCom.MvtStockDetail where DomaineId = @DOMAINEID AND MvtStockId = @MVTSTOCKID)"))
            {
                command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        ///     Méthode de suppression du mvtstock.
        /// </summary>
        /// <remarks>
        ///     Suppression des lignes:
        ///         - contenants,
        ///         - contenus,
        ///         - détails stock,
        ///         - mouvement de stock.
        /// </remarks>
        /// <param name="idMvtStock">Identifiant du mouvement de stock à supprimer</param>
        /// <param name="businessResult">Résultat de l'opération</param>
        public static void SupprimerParId(Guid idMvtStock, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // Assigns Commentaire to itself, so no data changes; the statement only performs
                // an update on the header row before the deletions run. It matches no row when the
                // movement does not exist in the current domain, and the deletes below then find
                // nothing either.
                using (DataAccessCommand command = session.CreateSqlCommand(@"UPDATE GCGestCom.MvtStock SET Commentaire = Commentaire WHERE DomaineId = @DOMAINEID AND Id = @MVTSTOCKID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                    command.ExecuteNonQuery();
                }

                // The order follows the references: links, then child lines, then the remaining
                // lines, then the header. Example: line B has ParentMvtStockDetailId A. B goes in
                // the first line DELETE, and A in the second once nothing points at it.
                if (businessResult.IsSuccess)
                {
                    SupprimerLiensMvtStockDetail(session, idMvtStock);

                    //#7056 La suppression des MvtStockDetail ayant un parentId est requise en 1er vu qu'il y a une contrainte d'intégrité entre d'enfant et parent.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM GCGestCom.MvtStockDetail WHERE (DomaineId = @DOMAINEID) AND (MvtStockId = @MVTSTOCKID) AND (ParentMvtStockDetailId is not null)"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                        command.ExecuteNonQuery();
                    }

                    // What is left at this point are the lines without a parent, and all of them
                    // are deleted here.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM GCGestCom.MvtStockDetail WHERE DomaineId = @DOMAINEID AND MvtStockId = @MVTSTOCKID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                        command.ExecuteNonQuery();
                    }

                    // The header goes last, once no line references it any more.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"DELETE FROM GCGestCom.MvtStock WHERE DomaineId = @DOMAINEID AND Id = @MVTSTOCKID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                        command.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Mettre à jour la référence du mvt compta du MvtStock associé
        /// </summary>
        /// <param name="idMvtStock">MvtStock id associé à l'opération</param>
        /// <param name="idMvtComptaMat">Mvt Compta Id</param>
        /// <param name="businessResult">Résultat de l'opération</param>
        public static void MAJMvtComptaMatId(Guid idMvtStock, Guid? idMvtComptaMat, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // Only MvtComptaMatId changes; the nature, date, piece number and comment stay as
                // stored. idMvtComptaMat may be null.
                const string requete = @"UPDATE GCGestCom.MvtStock SET MvtComptaMatId=@MVTCOMPTAMATID WHERE DomaineId = @DOMAINEID AND Id=@MVTSTOCKID"; 
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idMvtStock);
                    command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, idMvtComptaMat);
                    command.ExecuteNonQuery();
                }
                
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Remet à NSync l'état de synchronisation des détails du mouvement de stock dont le dépôt n'a pas d'entrepositaire fiscal.
        /// </summary>
        /// <param name="mvtStockId"></param>
        /// <returns></returns>
        public static BusinessResult MAJEtatSynchroIdANSync(Guid mvtStockId)
        {
            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // UPDATE with a FROM clause and a join, in SQL Server syntax: D names the updated
                // table. Only lines that match a DepotSociete row for their depot and company in
                // the same domain can be reached.
                var sql = new StringBuilder();
                sql.Append("UPDATE D Set D.EtatSynchronisationId = @ETATSYNCHRONISATIONID ");
                sql.Append("FROM GCGestCom.MvtStockDetail D ");
                sql.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = D.DomaineId AND DS.DepotId = D.DepotId AND DS.SocieteId = D.SocieteId ");
                sql.Append("WHERE D.DomaineId = @DOMAINEID ");
                sql.Append("AND D.MvtStockId = @MVTSTOCKID ");
                // Keeps only depot and company pairs without a fiscal warehouse id. A line whose
                // depot has no DepotSociete row at all is left unchanged, because the join is an
                // inner join.
                sql.Append("AND DS.EntrFiscId IS NULL ");

                using (DataAccessCommand command = session.CreateSqlCommand(sql.ToString()))
                {
                    // Two of the parameter names are literals without the @ prefix, while the
                    // domain uses the shared ParametresSQLCommun name. Each must match its
                    // placeholder in the text built above.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("ETATSYNCHRONISATIONID", StockCst.EtatSynchroMvtStock.NSync));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("MVTSTOCKID", mvtStockId));
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Charge la liste des mvtstockdetail d'une liste mvtstock id
        /// </summary>
        /// <param name="listeMvtStockId"></param>
        /// <returns></returns>
        public static BusinessResult<List<MvtStockDetail>> ChargerListeMvtStockDetailPourListeMvtStockId(HashSet<Guid> listeMvtStockId)
        {
            // Selects the column set that ValoriserMvtStockDetail reads. The movement ids arrive
            // as a table-valued parameter with DomainId and Value columns, and the inner join
            // matches on both, so ids of another domain are not returned.
            const string requete = @" select Id, MvtStockId, DetentionDroitId, DocDetailId, MillesimeId, EmplacementId, 
                                    MvtStockSensId, NomenclatureId, CompteAgeId, FournisseurTiersId, CondiProduitId, 
                                    EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, 
                                    LotId, DepotId, Dt, DtSysteme, Quantite, Degre, Centilisation, Volume, PrixUnitaire, 
                                    TypeStockQteId, ParentMvtStockDetailId, EmplacementId FROM GCGestCom.MvtStockDetail D
                                    INNER JOIN @LISTMVTSTOCKID L ON L.DomainId = D.DomaineId AND L.Value = D.MvtStockId
                                    WHERE D.DomaineId = @DOMAINEID";


            BusinessResult<List<MvtStockDetail>> resultat = new BusinessResult<List<MvtStockDetail>>();
            // Value is set before any query runs, so the caller gets an empty list rather than
            // null when the set is empty or nothing matches.
            resultat.Value = new List<MvtStockDetail>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // Paramètre type table (domain, guid) pour la jointure
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeMvtStockId, "@LISTMVTSTOCKID"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Lines of all requested movements come back in one flat list. Their
                            // order is not defined because the query has no ORDER BY.
                            resultat.Value.Add(ValoriserMvtStockDetail(dataReader));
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
        /// Permet de charger les infos d'un mvtstock selon l'id.
        /// </summary>
        /// <param name="idTechniqueACharger">Id du mvtstock à charger</param>      
        /// <param name="businessResult">Résultat de l'opération</param>
        /// <returns></returns>
        public static MvtStock ChargerMvtStock(Guid idTechniqueACharger, BusinessResult businessResult)
        {
            // Stays null when no header matches the id in the current domain, and null is then
            // what the method returns.
            MvtStock mvtStockCharge = null;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                   @" SELECT Id , MvtComptaMatId , MvtStockNatureId , NrPiece , Dt , Commentaire "+  
                    @" FROM GCGestCom.MvtStock "+
                    @" WHERE DomaineId=@DOMAINEID AND Id=@MVTSTOCKID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The id is bound through Parameters.Add and the helper here, while the line
                    // query below binds the same value with the literal name "@MVTSTOCKID".
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, idTechniqueACharger));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Header fields fall back to defaults on NULL columns: MvtComptaMatId
                            // to null, the nature to an empty string, NrPiece to 0 and Dt to the
                            // current time.
                            mvtStockCharge = new MvtStock();
                            mvtStockCharge.MvtStockId = dataReader.LitDataReader("Id", Guid.Empty);
                            mvtStockCharge.MvtComptaMatId = dataReader.LitDataReader<Guid?>("MvtComptaMatId", null);
                            mvtStockCharge.MvtStockNatureId = dataReader.LitDataReader("MvtStockNatureId", string.Empty);
                            mvtStockCharge.NrPiece = dataReader.LitDataReader("NrPiece", 0);
                            mvtStockCharge.Dt = dataReader.LitDataReader("Dt", DateTime.Now);
                            mvtStockCharge.Commentaire = dataReader.LitDataReader("Commentaire", "");
                        }
                    }
                }

                // Lines are loaded in the same session, and only when a header was found.
                if (businessResult.IsSuccess && mvtStockCharge != null)
                {
                    //charge le mvtstock detail
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @" SELECT Id, MvtStockId, DetentionDroitId, DocDetailId, MillesimeId, EmplacementId, MvtStockSensId, NomenclatureId, CompteAgeId, FournisseurTiersId, CondiProduitId, EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, LotId, DepotId, Dt, DtSysteme, Quantite, Degre, Centilisation, Volume, PrixUnitaire, TypeStockQteId, ParentMvtStockDetailId, "+
                    @" EmplacementId FROM GCGestCom.MvtStockDetail "+
                        @" WHERE DomaineId = @DOMAINEID AND MvtStockId=@MVTSTOCKID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam("@MVTSTOCKID", idTechniqueACharger);

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                MvtStockDetail infoMvtStockCourant = ValoriserMvtStockDetail(dataReader);
                                if (infoMvtStockCourant != null)
                                {
                                    mvtStockCharge.MvtStockDetail.Add(infoMvtStockCourant);
                                }
                            }
                        }
                    }
                }

                // Complete also runs when no header was found; an unknown id is not treated as an
                // error, only as a null result.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            }
            return mvtStockCharge;
        }

        /// <summary>Renvoi le mvtstock à partir du nrpièce
        /// </summary>
        /// <param name="nrPiece"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static MvtStock ChargerMvtStockParNrPiece(int nrPiece, BusinessResult businessResult)
        {
            // A piece number of 0 is treated as no number: the method returns null without opening
            // a session.
            MvtStock mvtStock = null;
            if(nrPiece != 0)
            {
                // Stays null until the lookup reads a row.
                Guid? mvtstockId = null;
                using(GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
                {
                    //on recherche l'id associé au nrpiece
                    using(DataAccessCommand command = session.CreateSqlCommand(
                                                                    @" SELECT Id FROM GCGestCom.MvtStock " +
                                                                    @" WHERE DomaineId=@DOMAINEID and NrPiece=@NRPIECE"))
                    {
                        // If several headers share the piece number, only the first row read is
                        // used. Without an ORDER BY, which row comes first is not fixed.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStock.NrPiece.ParameterName, nrPiece));
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (dataReader.Read())
                            {
                                mvtstockId = (Guid)dataReader[0];
                            }
                        }
                    }

                    if(businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                }

                //on charge le mvtstock et ses détails
                if(businessResult.IsSuccess && !GuidHelper.IsNullOrEmpty(mvtstockId))
                {
                   // ChargerMvtStock opens a second session after the first one has been disposed,
                   // then reloads the header by id together with its lines. A piece number
                   // matching no header leaves mvtstockId null, and the method returns null.
                   mvtStock = ChargerMvtStock(mvtstockId.Value, businessResult);
                }
            }   

            return mvtStock;            
        }



        /// <summary>
        /// Sélection des champs in dispensables dans la méthode <see cref="ChargerMvtStockParDatePourValorisationStock"/>
        /// </summary>
        /// <param name="nomAlias"> Nom alias de la requête SQL </param>
        /// <returns>Retourne la chaine contenant les champs </returns>
        private static string DonnerChampSelectMvtStockDetailPourValorisationStock(string nomAlias)
        {
            // An empty or null alias falls back to the bracketed table name. Example: with "D" the
            // result starts "D.[Id], D.[MvtStockId], D.[DetentionDroitId]" and ends with
            // "D.[PrixUnitaire] ", with a trailing space and no comma.
            string nomTABLEALIAS = String.IsNullOrEmpty(nomAlias) ? "[MvtStockDetail]"
                                                                       : nomAlias;
            nomTABLEALIAS = nomTABLEALIAS + ".";

            // Twenty-eight columns. They include every column
            // RenseignerMvtStockDetailPourValorisationStock reads, plus MvtStockId, which the
            // caller uses to group rows, and DomaineId. TypeStockQteId is not in the list.
            return nomTABLEALIAS + "[Id], " +
                                                       nomTABLEALIAS + "[MvtStockId], " +
                                                       nomTABLEALIAS + "[DetentionDroitId], " +
                                                       nomTABLEALIAS + "[DocDetailId], " +
                                                       nomTABLEALIAS + "[ParentMvtStockDetailId], " +
                                                       nomTABLEALIAS + "[MillesimeId], " +
                                                       nomTABLEALIAS + "[EmplacementId], " +                                                       
                                                       nomTABLEALIAS + "[MvtStockSensId], " +
                                                       nomTABLEALIAS + "[NomenclatureId], " +
                                                       nomTABLEALIAS + "[CompteAgeId], " +
                                                       nomTABLEALIAS + "[FournisseurTiersId], " +
                                                       nomTABLEALIAS + "[CondiProduitId], " +
                                                       nomTABLEALIAS + "[EtatFiscalLogeId], " +
                                                       nomTABLEALIAS + "[CuveeId], " +
                                                       nomTABLEALIAS + "[UniteStockId], " +
                                                       nomTABLEALIAS + "[EmbalProduitId], " +
                                                       nomTABLEALIAS + "[ProduitId], " +
                                                       nomTABLEALIAS + "[SocieteId], " +
                                                       nomTABLEALIAS + "[LotId], " +
                                                       nomTABLEALIAS + "[DepotId], " +
                                                       nomTABLEALIAS + "[DomaineId], " +
                                                       nomTABLEALIAS + "[Dt], " +
                                                       nomTABLEALIAS + "[DtSysteme], " +
                                                       nomTABLEALIAS + "[Quantite], " +
                                                       nomTABLEALIAS + "[Degre], " +
                                                       nomTABLEALIAS + "[Centilisation], " +
                                                       nomTABLEALIAS + "[Volume], " +
                                                       nomTABLEALIAS + "[PrixUnitaire] ";
        }
        
        /// <summary>
        /// Renseigne un détail de mouvement de stock à partir du data reader de la valorisation du stock.
        /// </summary>
        /// <param name="dataReader"></param>
        /// <param name="enreg"></param>
        private static void RenseignerMvtStockDetailPourValorisationStock(DataAccessReaderResult dataReader, MvtStockDetail enreg)
        {
            // Uses the typed getters of DataAccessReaderResult instead of LitDataReader. Nullable
            // ids go through GetNullableValue, while DepotId, ProduitId and SocieteId are read as
            // plain Guids. Three column names differ from their properties: CompteAgeId feeds
            // ComptaAgeId, CondiProduitId feeds CondiId and EmbalProduitId feeds EmbalId.
            enreg.Id = dataReader.GetGuidValue("Id"); 
            enreg.Centilisation = dataReader.GetValue<decimal>("Centilisation"); 
            enreg.ComptaAgeId = dataReader.GetStringValue("CompteAgeId"); 
            enreg.CondiId = dataReader.GetNullableValue<Guid>("CondiProduitId"); 
            enreg.CuveeId = dataReader.GetNullableValue<Guid>("CuveeId"); 
            enreg.DepotId = dataReader.GetGuidValue("DepotId");
            enreg.DetentionDroitId = dataReader.GetStringValue("DetentionDroitId"); 
            enreg.DocDetailId = dataReader.GetNullableValue<Guid>("DocDetailId"); 
            enreg.Dt = dataReader.GetValue<DateTime>("Dt"); 
            enreg.Degre = dataReader.GetNullableValue<double>("Degre"); 
            enreg.DtSysteme = dataReader.GetValue<DateTime>("DtSysteme"); 
            enreg.EmbalId = dataReader.GetNullableValue<Guid>("EmbalProduitId");
            enreg.EmplacementId = dataReader.GetNullableValue<Guid>("EmplacementId");
            enreg.EtatFiscalLogeId = dataReader.GetStringValue("EtatFiscalLogeId"); 
            enreg.FournisseurTiersId = dataReader.GetNullableValue<Guid>("FournisseurTiersId"); 
            enreg.LotId = dataReader.GetNullableValue<Guid>("LotId"); 
            enreg.MillesimeId = dataReader.GetNullableValue<Guid>("MillesimeId"); 
            enreg.MvtStockSensId = dataReader.GetStringValue("MvtStockSensId"); 
            enreg.NomenclatureId = dataReader.GetNullableValue<Guid>("NomenclatureId"); 
            enreg.ParentMvtStockDetailId = dataReader.GetNullableValue<Guid>("ParentMvtStockDetailId"); 
            enreg.PrixUnitaire = dataReader.GetValue<double>("PrixUnitaire"); 
            enreg.ProduitId = dataReader.GetGuidValue("ProduitId");
            enreg.Quantite = dataReader.GetValue<double>("Quantite");  
            enreg.SocieteId = dataReader.GetGuidValue("SocieteId"); 
            enreg.UniteStockId = dataReader.GetStringValue("UniteStockId"); 
            // Volume is the only getter here given a fallback value, 0.
            enreg.Volume = dataReader.GetValue<decimal>("Volume", 0); 
            enreg.TypeStockQteId = default(StockCst.TypeStockQte); // Champ non sélectionné dans la requête SQL, valeur par défaut
        }

        /// <summary>
        /// Complete l'objet  ValorisationStockManager (un multitiers) avec les infos produit
        /// du MvtStockDetail.
        /// </summary>
        /// <param name="valorisationManager">données Valorisation stock</param>
        /// <param name="listeProduitId">liste produits des infos à compléter</param>
        /// <param name="listeProduitDejaCharge">Retourne liste des produits déjà chargés</param>
        /// <param name="listeFamArtDejaCharge">Retourne liste des familles produits déjà chargés dont ceux nécessaires pour MvtStockDetail</param>
        /// <param name="listeVinAlcDejaCharge">Retourne liste des VinAlcs déjà chargés</param>
        /// <returns></returns>
        private static BusinessResult CompleterInfosProduitValorisationManager(ValorisationStockManager valorisationManager, List<Guid> listeProduitId, List<Produit> listeProduitDejaCharge, List<FamArt> listeFamArtDejaCharge, List<VinAlc> listeVinAlcDejaCharge)
        {
            // Loads products only for the ids not yet known, then their families and, when needed,
            // the VinAlc list. Each load is appended to the caller's lists, so those lists act as
            // caches across calls. The combined lists are then handed to the manager.
            BusinessResult businessResult = new BusinessResult();

            // With no new product id the loading is skipped, but AjouterInfosProduit below still
            // runs with the cached lists.
            if (listeProduitId.Count > 0)
            {
                BusinessResult sousBusinessResult;
                
                // charger les produits 
                List<Produit> resultat = ProduitService.ChargerListeProduit(listeProduitId,out sousBusinessResult);

                // A product load failure returns at once, before listeProduitDejaCharge is
                // extended with a partial result.
                businessResult.Merge(sousBusinessResult); //valoriser businessResult
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }
                // The caller's own list is extended here, so the next call finds these products
                // already loaded.
                listeProduitDejaCharge.AddRange(resultat);
                
                // charger les familles produits, y compris pour les VinAlcs associés pour ne pas avoir à les recharger
                List<Guid> listeFamilleProduitId = new List<Guid>();
                // Collects each missing family id once, skipping families already cached. Example:
                // P1 and P2 in family F1, P3 without a family, and F1 not cached: the list becomes
                // [F1].
                foreach (Produit produit in resultat)
                {
                    if (!GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                    {
                        if (listeFamArtDejaCharge.Find((FamArt f) => GuidHelper.IsEqual(f.Id, produit.FamPdtId.Value)) == null)
                        {
                            if (!listeFamilleProduitId.Contains(produit.FamPdtId.Value))
                            {
                                listeFamilleProduitId.Add(produit.FamPdtId.Value);
                            }
                        }
                    }
                }
                
                List<FamArt> resultatFamilleProduit = null;
                // All missing families are loaded in one call by id. resultatFamilleProduit stays
                // null when none was needed.
                if (listeFamilleProduitId.Count > 0)
                {
                    resultatFamilleProduit = new FamArtService().ChargerListeParIds(listeFamilleProduitId, out sousBusinessResult);
                    businessResult.Merge(sousBusinessResult); //valoriser businessResult
                    if (!businessResult.IsSuccess)
                    {
                        return businessResult;
                    }
                    listeFamArtDejaCharge.AddRange(resultatFamilleProduit);
                }

                BusinessResult<List<VinAlc>> resultatVinAlc = null;
                // The full VinAlc list is loaded at most once per cache. It happens only when the
                // cache is empty and some family loaded in this call has a VinAlcId; families that
                // came from the cache do not trigger it.
                if (listeVinAlcDejaCharge.Count == 0 && resultatFamilleProduit != null)
                {
                    if (resultatFamilleProduit.Exists((FamArt f) => !GuidHelper.IsNullOrEmpty(f.VinAlcId)))
                    {
                        resultatVinAlc = new VinAlcService().ChargerListeVinAlc();
                        businessResult.Merge(resultatVinAlc);
                        listeVinAlcDejaCharge.AddRange(resultatVinAlc.Value);
                    }
                }
            }
            
            // Ajouter les produits dans valorisationManager
            businessResult.Merge(valorisationManager.AjouterInfosProduit(listeProduitDejaCharge, listeFamArtDejaCharge, listeVinAlcDejaCharge));
            return businessResult;
        }

        /// <summary>
        /// Charger les mouvements de stock selon une date.
        /// </summary>
        /// <param name="dt"> Date des mouvements de stock à charger </param>
        /// <param name="paramStock"> Données à jour des paramètres du stock </param>
        /// <param name="produitVracId"> Identifiant du produit vrac </param>
        /// <param name="listeProduitDejaCharge"> Liste des produits déjà chargés </param>
        /// <param name="listeFamArtDejaCharge"> Liste des familles de produit déjà chargées </param>
        /// <param name="listeVinAlcDejaCharge"> Liste des VinAlc déjà chargés </param>
        /// <returns> Résultat en erreur ou retourne liste des mouvements de stock </returns>
        public static BusinessResult<ValorisationStockManager> ChargerMvtStockParDatePourValorisationStock(DateTime dt, ParamStock paramStock, Guid? produitVracId, List<Produit> listeProduitDejaCharge, List<FamArt> listeFamArtDejaCharge, List<VinAlc> listeVinAlcDejaCharge)
        {
            
            // The manager is built first from the parameters and caches. If building it fails, no
            // query is run.
            BusinessResult<ValorisationStockManager> resultat = new BusinessResult<ValorisationStockManager>();
            BusinessResult sousBusinessResult;
            resultat.Value = new ValorisationStockManager(paramStock, produitVracId, listeProduitDejaCharge, listeFamArtDejaCharge, listeVinAlcDejaCharge, out sousBusinessResult);
            ((BusinessResult)resultat).Merge(sousBusinessResult); //valoriser businessResult
            if (!resultat.IsSuccess)
            {
                return resultat;
            }

            // Movements are assembled here and only handed to the manager after all product
            // information has been loaded.
            List<MvtStock> listeMvtStocks = new List<MvtStock>();
            //la liste intermédiaire sert pour les alias : charger les vins alcool 
            List<Guid> listeProduitIdTemporaire = new List<Guid>();

            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                // The command starts with empty text. Parameters are bound while the SQL is
                // assembled, and CommandText is set just before execution.
                using (DataAccessCommand command = session.CreateSqlCommand(""))
                {
                    var sql = new StringBuilder();
                    sql.AppendLine("SELECT " + DonnerChampSelectMvtStockDetailPourValorisationStock("D"));
                    sql.AppendLine(",  E.[MvtStockNatureId] AS MvtStock_MvtStockNatureId ");
                    sql.AppendLine(",  E.[NrPiece] AS MvtStock_NrPiece, E.[Dt] AS MvtStock_Dt ");
                    // Lines are read from the view VueMvtStockPhysiqueDetail rather than the
                    // table, joined to their header for its nature, piece number and date. Those
                    // header columns carry a MvtStock_ prefix because the line has its own Dt.
                    sql.AppendLine("FROM GcGestCom.VueMvtStockPhysiqueDetail D");
                    sql.AppendLine("INNER JOIN GcGestCom.MvtStock E ON E.DomaineId = D.DomaineId AND E.Id = D.MvtStockId");
                    sql.AppendLine("WHERE D.DomaineId = @DomaineId");
                    command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    // Equality on the date: only lines whose Dt equals dt exactly are loaded.
                    sql.AppendLine("AND D.Dt = @Dt");
                    command.SetParam("@Dt", dt);
                    // Ordering by movement keeps all lines of one movement next to each other,
                    // which the grouping loop below relies on.
                    sql.AppendLine("ORDER BY D.DomaineId, D.MvtStockId");

                    MvtStock mvtStockCourant = null;
                    command.CommandText = sql.ToString();
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // A new MvtStock starts whenever the movement id changes, and the
                            // previous one is stored. Example: rows M1, M1, M2 give M1 with two
                            // lines and then M2 with one line, and M2 is stored after the loop.
                            if (mvtStockCourant == null || !GuidHelper.IsEqual(mvtStockCourant.MvtStockId, dataReader.GetGuidValue("MvtStockId")))
                            {
                                if (mvtStockCourant != null)
                                {
                                    listeMvtStocks.Add(mvtStockCourant);
                                }

                                mvtStockCourant = new MvtStock();
                                mvtStockCourant.MvtStockId = dataReader.GetGuidValue("MvtStockId");
                                mvtStockCourant.Dt = dataReader.GetValue<DateTime>("MvtStock_Dt");
                                mvtStockCourant.MvtStockNatureId = dataReader.GetStringValue("MvtStock_MvtStockNatureId");
                                mvtStockCourant.NrPiece = dataReader.GetValue<int>("MvtStock_NrPiece");
                            }

                            //Valoriser les MouvementStockPhysique
                            MvtStockDetail mvtStockDetailCourant = new MvtStockDetail();
                            mvtStockCourant.MvtStockDetail.Add(mvtStockDetailCourant);

                            RenseignerMvtStockDetailPourValorisationStock(dataReader, mvtStockDetailCourant);

                            //Valoriser les infos produit
                            if (!resultat.Value.ExisteProduitId(mvtStockDetailCourant.ProduitId))
                            {
                                //on le met dans la liste temporaire
                                if (!listeProduitIdTemporaire.Contains(mvtStockDetailCourant.ProduitId))
                                {
                                    // Product ids unknown to the manager are gathered once each.
                                    // They are loaded in one batch after the reader and the
                                    // session are closed.
                                    listeProduitIdTemporaire.Add(mvtStockDetailCourant.ProduitId);
                                }
                            }
                        }

                        // Stores the last movement, which the loop never stores itself. With no
                        // rows mvtStockCourant stays null, and nothing is added.
                        if (mvtStockCourant != null)
                        {
                            listeMvtStocks.Add(mvtStockCourant);
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }
            
            // Returns before loading products if the query reported an error.
            if(!resultat.IsSuccess)
            {
                return resultat;
            }

            //charger les produits non déjà chargés, les familles, les VinAlcs non déjà chargés
            //valoriser le repository ValorisationStockManager
            ((BusinessResult)resultat).Merge(CompleterInfosProduitValorisationManager(resultat.Value, listeProduitIdTemporaire, listeProduitDejaCharge, listeFamArtDejaCharge, listeVinAlcDejaCharge));
            if (!resultat.IsSuccess)
            {
                return resultat;
            }
            
            // Movements are added in query order. The first failure stops the loop, and the
            // manager keeps the movements already added.
            foreach (MvtStock mvtStock in listeMvtStocks)
            {
                ((BusinessResult)resultat).Merge(resultat.Value.AjouterMvt(mvtStock));
                if (!resultat.IsSuccess)
                {
                    return resultat;
                }
            }
            return resultat;
        }
        
        /// <summary>Charge le stockdetail.
        /// </summary>
        /// <param name="idMvtStockDetail"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static MvtStockDetail ChargerMvtStockDetail(Guid idMvtStockDetail, BusinessResult businessResult)
        {
            // Stays null when no line has this id in the current domain.
            MvtStockDetail mvtStockDetailCharge = null;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@" SELECT Id, MvtStockId, DetentionDroitId, DocDetailId, MillesimeId, EmplacementId, MvtStockSensId, NomenclatureId, CompteAgeId, FournisseurTiersId, CondiProduitId, EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, LotId, DepotId, Dt, DtSysteme, Quantite, Degre, Centilisation, Volume, PrixUnitaire, TypeStockQteId, ParentMvtStockDetailId, EmplacementId "+                                                               
                @" FROM GCGestCom.MvtStockDetail "+                  
                @" WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam("@ID", idMvtStockDetail);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            mvtStockDetailCharge = ValoriserMvtStockDetail(dataReader);
                        }
                    }
                }
                
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return mvtStockDetailCharge;
        }

        /// <summary> Charger information mvtstockdetail suivant le produit id et
        /// ainsi que le lotid du mvtstock cible à traiter pour eviter de charger
        /// cette information lors du traitement.
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="lotId"></param>
        /// <param name="businessResult">Résultat de l'opération</param>
        /// <returns></returns>
        public static List<MvtStockDetail> ChargerListeMvtStockDetailSuivantProduitId(Guid produitId, Guid lotId, BusinessResult businessResult)
        {
            // Returned empty, never null, when no line matches.
            List<MvtStockDetail> resultat = new List<MvtStockDetail>();
            using(GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // Loads the product's lines that already carry a lot other than lotId. Lines
                // without a lot are excluded, both by IS NOT NULL and by <>, since a comparison
                // with NULL is never true.
                using(DataAccessCommand command = session.CreateSqlCommand(@" SELECT Id, MvtStockId, DetentionDroitId, DocDetailId, MillesimeId, EmplacementId, MvtStockSensId, NomenclatureId, CompteAgeId, FournisseurTiersId, CondiProduitId, EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, LotId, DepotId, Dt, DtSysteme, Quantite, Degre, Centilisation, Volume, PrixUnitaire, TypeStockQteId, ParentMvtStockDetailId, EmplacementId "+
                @" FROM GCGestCom.MvtStockDetail "+
                @" WHERE DomaineId = @DOMAINEID "+
                @" and LotId <> @LOTID "+
                @" and LotId is not null "+
                @" AND ProduitId=@PRODUITID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITID", produitId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@LOTID", lotId));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            MvtStockDetail mvtStockCourant = ValoriserMvtStockDetail(dataReader);
                            resultat.Add(mvtStockCourant);
                        }
                    }
                }

                if(businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        // Methode commune pour plusieurs methodes
        private static MvtStockDetail ValoriserMvtStockDetail(IDataReader dataReader)
        {
            // Reads each column by name with a fallback for NULL, so the four queries that call
            // this method select every name used here. Nullable ids fall back to null, string
            // codes to an empty string, and DepotId, ProduitId and SocieteId to Guid.Empty. Dt
            // falls back to the current time and numbers to zero, while TypeStockQteId goes
            // through LitDataReaderEnum with the enum's default.
            MvtStockDetail mvtStockDetailCourant = new MvtStockDetail
            {
                Id = dataReader.LitDataReader("Id", Guid.Empty),
                DetentionDroitId = dataReader.LitDataReader("DetentionDroitId", string.Empty),
                MillesimeId = dataReader.LitDataReader<Guid?>("MillesimeId", null),
                EmplacementId = dataReader.LitDataReader<Guid?>("EmplacementId", null),
                MvtStockSensId = dataReader.LitDataReader("MvtStockSensId", string.Empty),
                NomenclatureId = dataReader.LitDataReader<Guid?>("NomenclatureId", null),
                ComptaAgeId = dataReader.LitDataReader("CompteAgeId", string.Empty),
                FournisseurTiersId = dataReader.LitDataReader<Guid?>("FournisseurTiersId", null),
                CondiId = dataReader.LitDataReader<Guid?>("CondiProduitId", null),
               EtatFiscalLogeId = dataReader.LitDataReader("EtatFiscalLogeId", string.Empty),
                CuveeId = dataReader.LitDataReader<Guid?>("CuveeId", null),
                UniteStockId = dataReader.LitDataReader("UniteStockId", string.Empty),
                EmbalId = dataReader.LitDataReader<Guid?>("EmbalProduitId", null),
                ProduitId = dataReader.LitDataReader("ProduitId", Guid.Empty),
                SocieteId = dataReader.LitDataReader("SocieteId", Guid.Empty),
                LotId = dataReader.LitDataReader<Guid?>("LotId", null),
                DepotId = dataReader.LitDataReader("DepotId", Guid.Empty),
                ParentMvtStockDetailId = dataReader.LitDataReader<Guid?>("ParentMvtStockDetailId", null),
                Dt = dataReader.LitDataReader("Dt", DateTime.Now),
                Quantite = dataReader.LitDataReader("Quantite", 0d),
                Degre     = dataReader.LitDataReader<double?>("Degre", null),
                Centilisation = dataReader.LitDataReader("Centilisation", Decimal.Zero),
                Volume = dataReader.LitDataReader("Volume", Decimal.Zero),
                PrixUnitaire = dataReader.LitDataReader("PrixUnitaire", 0d),
                TypeStockQteId = dataReader.LitDataReaderEnum<StockCst.TypeStockQte>("TypeStockQteId", default(StockCst.TypeStockQte)),
                DocDetailId = dataReader.LitDataReader<Guid?>("DocDetailId", null)
            };
              
            return mvtStockDetailCourant;
        }

        /// <summary>Récuperer une liste d'entête mvt.
        /// </summary>
        /// <param name="saisie"></param>
        /// <param name="gestionErreur">Gestionnaire d'erreur</param>
        /// <returns></returns>
        public static List<EnteteMvtListe> ChargerListeIEnteteMvtListe(StockCst.IEnteteMvtSaisie saisie, BusinessResult gestionErreur)
        {
            //la liste est ordonnée par nrpiece en non par date de création
            string requete = null;

            // Returned empty, never null, also when the entry type has no query.
            List<EnteteMvtListe> listeMvtRetour = new List<EnteteMvtListe>();
            // Each entry type has its own query, but all of them return the same five names:
            // IdARenvoyer, NrPiece, Dt, TypeMvt and Commentaire, which the reader loop below
            // depends on. Most of them sort by NrPiece, newest number first.
            switch(saisie)
            {
                // TypeMvt joins the capsule type label, looked up by resource id, country and
                // language, to the NrDaaDsa number. ISNULL keeps the label when that number is
                // NULL, since concatenating NULL would make the whole TypeMvt NULL.
                case StockCst.IEnteteMvtSaisie.AchatCapsules:
                    /* Rajout de la colonne AC.Commentaire afin d'afficher le commentaire 
                     * automatiquement dans la liste déroulante des Achat de capsules.
                     */
                    requete = @" SELECT AC.Id as IdARenvoyer, NrPiece, Dt, " +
                      @" Commun.RenvoyerLibelle(TP.ResourceId, @PAYSID, @LANGUEID) + ' - ' +  " +
                      @" ISNULL(NrDaaDsa, '') as TypeMvt, " +
                      @" Commentaire as Commentaire" +
                      @" FROM GCGestCom.AchatCapsule AC " +
                      @" INNER JOIN GCComptaMat.TypeCapsule TP ON TP.Id = AC.TypeCapsuleId " +
                      @" WHERE DomaineId = @DOMAINEID " +
                      @" ORDER BY NrPiece DESC ";

                    break;
                case StockCst.IEnteteMvtSaisie.DestructionCapsules:
                    // Entry types without a type label select null as TypeMvt, so their list label
                    // is the comment alone.
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +                      
                                @" null as TypeMvt, " +
                               @" Commentaire as Commentaire" +
                               @" FROM GCGestCom.DestructionCapsule " +
                               @" WHERE DomaineId = @DOMAINEID " +
                               @" ORDER BY NrPiece DESC ";

                    break;
                case StockCst.IEnteteMvtSaisie.Recolte:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                        @" null as TypeMvt, " +                       
                       @" Commentaire as Commentaire" +
                       @" FROM GCGestCom.Recolte " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC ";
                    break;
                case StockCst.IEnteteMvtSaisie.MvtCuvee:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +                       
                        @" null as TypeMvt, " + 
                       @" Commentaire as Commentaire" +
                       @" FROM GCGestCom.MvtCuvee " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC ";
                    break;
                case StockCst.IEnteteMvtSaisie.Degust:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                                @" null as TypeMvt, " + 
                               @" Commentaire as Commentaire" +
                               @" FROM GCGestCom.Degust" +
                               @" WHERE DomaineId = @DOMAINEID " +
                               @" ORDER BY NrPiece DESC ";
                    break;
                case StockCst.IEnteteMvtSaisie.Chaptalisation:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                        @" null as TypeMvt, " +                       
                       @" Commentaire as Commentaire" +
                       @" FROM GCGestCom.Chaptalisation " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.AchatSucre:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                        @" null as TypeMvt, " +                       
                       @" Commentaire as Commentaire" +
                       @" FROM GCGestCom.AchatSucre " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.Mutage:
                    // Mutage comments live in a separate table. The LEFT OUTER JOIN keeps mutages
                    // that have no comment row and gives them a null comment. Reconditionnement,
                    // Coupage, Distillerie, Reintegration, MvtProduitOeno, FonteSucre and
                    // Degorgement follow the same pattern.
                    requete = @"SELECT M.Id as IdARenvoyer, M.NrPiece, M.Dt, C.Commentaire as Commentaire, null as TypeMvt " +
                              @" FROM GCGestCom.Mutage M " +
                              @" LEFT OUTER JOIN GCGestCom.MutageCommentaire C ON C.DomaineId = M.DomaineId AND C.MutageId = M.Id " +
                              @" WHERE M.DomaineId = @DomaineId " +
                              @" ORDER BY M.NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.Perte:
                    requete = @" SELECT P.Id as IdARenvoyer, NrPiece, Dt, " +
                      @" Commun.RenvoyerLibelle(TP.ResourceId, @PAYSID, @LANGUEID) as TypeMvt, " +                       
                       @" Commentaire as Commentaire" +
                       @" FROM GCGestCom.Perte P"+
                        @" INNER JOIN GCGestCom.TypePerte TP ON TP.Id = P.TypePerteId"+
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.Decondition:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, Commentaire, " +
                        @" null as TypeMvt " +                       
                       @" FROM GCGestCom.DecondiBt " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";                  
                    break;
            case StockCst.IEnteteMvtSaisie.Reconditionnement:
                    requete = @" SELECT r.Id as IdARenvoyer, r.NrPiece, r.Dt, rc.Commentaire, " +
                        @" null as TypeMvt " +
                           @" FROM GCGestCom.Reconditionnement r " +
                            @" LEFT OUTER JOIN GCGestCom.ReconditionnementCommentaire rc on rc.DomaineID = r.DomaineID AND rc.ReconditionnementId = r.Id " +
                           @" WHERE r.DomaineId = @DOMAINEID " +
                           @" ORDER BY r.NrPiece DESC";
                    break;                   
                 case StockCst.IEnteteMvtSaisie.Fabrication:
                    // For fabrication, the short label of the manufactured product is returned as
                    // Commentaire, so it becomes the list label.
                    requete = @" SELECT F.Id as IdARenvoyer, F.NrPiece, F.Dt, P.LibelleCourt as Commentaire, " +
                        @" null as TypeMvt " +
                              @" FROM GCGestCom.Fabrication F " +
                              @" INNER JOIN GCGestCom.Produit P ON P.Id = F.ProduitFabriqueId " +
                              @" WHERE F.DomaineId = @DOMAINEID " +
                              @" ORDER BY NrPiece DESC";
                    break;
            case StockCst.IEnteteMvtSaisie.AchatAutreArticle:
                    requete = @" SELECT A.Id as IdARenvoyer, NrPiece, Dt, " +
                      @" Commun.RenvoyerLibelle(TA.ResourceId, @PAYSID, @LANGUEID) as TypeMvt, " +
                       @" Commentaire as Commentaire" +
                       @" FROM GCGestCom.AchatAutreArticle A"+
                        @" INNER JOIN GCGestCom.TypeAchatAutreArticle TA ON TA.Id = A.TypeAchatAutreArticleId"+
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
            case StockCst.IEnteteMvtSaisie.TravailAFacon:
            case StockCst.IEnteteMvtSaisie.TravailAFaconReintegration:
                    // Both work-for-hire entry types read GCGestCom.TravailAFacon. They differ
                    // only in the TypeMvt column and in the PrestationId test built below.
                    requete = @" SELECT TAF.Id as IdARenvoyer, NrPiece, Dt, " +
                       @" Commentaire as Commentaire, ";

                    // Ordinary entries show the translated movement type, while reintegration
                    // entries show no type.
                    if (saisie != StockCst.IEnteteMvtSaisie.TravailAFaconReintegration)
                    {
                        requete += " Commun.RenvoyerLibelle(TTAF.ResourceId, @PAYSID, @LANGUEID) as TypeMvt ";
                    }
                    else
                    {
                        requete += " null as TypeMvt ";
                    }

                    requete += " FROM GCGestCom.TravailAFacon TAF "+
                        @" INNER JOIN GCGestCom.TypeMvtTravailAFacon TTAF ON TTAF.Id = TAF.TypeMvtTravailAFaconId ";
                    requete += " WHERE DomaineId = @DOMAINEID ";

                    // The two entry types split the same table with <> and = against
                    // @PRESTATION_REINTEGRATION. That parameter is bound further down to the
                    // cooperative reintegration prestation.
                    if (saisie != StockCst.IEnteteMvtSaisie.TravailAFaconReintegration)
                    {
                        //On récupère les TAF non Réintégration
                        requete += " AND PrestationId <> @PRESTATION_REINTEGRATION";
                    }
                    else
                    {
                        //On récupère uniquement les TAF Réintégration
                        requete += " AND PrestationId = @PRESTATION_REINTEGRATION";
                    }

                    requete += " ORDER BY NrPiece DESC";
                    break;
            case StockCst.IEnteteMvtSaisie.DeclaRepli:
                    requete = @" SELECT DR.Id as IdARenvoyer, NrPiece, Dt, " +
                       @" Commentaire as Commentaire, " +
                       @" Commun.RenvoyerLibelle(TS.ResourceId, @PAYSID, @LANGUEID) as TypeMvt " +                       
                       @" FROM GCGestCom.DeclaRepli DR "+
                        @" INNER JOIN GCGestCom.TypeSortieDeclaRepli TS ON TS.Id = DR.TypeSortieDeclaRepliId"+
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
            case StockCst.IEnteteMvtSaisie.MvtDivers:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                       @" Commentaire as Commentaire, " +
                        @" null as TypeMvt " +                       
                       @" FROM GCGestCom.MvtDivers " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
            case StockCst.IEnteteMvtSaisie.MiseBt:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                       @" Commentaire as Commentaire, " +
                        @" null as TypeMvt " +
                       
                       @" FROM GCGestCom.MiseBt " +
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
             case StockCst.IEnteteMvtSaisie.Habill:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                       @" Commentaire as Commentaire, " +
                        @" null as TypeMvt " +
                       @" FROM GCGestCom.Habillage " +                       
                       @" WHERE DomaineId = @DOMAINEID " +
                       @" ORDER BY NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.TitreMvt:
                    // Titles have no piece number or comment, so both come back null, and NrPiece
                    // becomes 0 when read. DtEnlev is returned as Dt, rows with EstAnnule 0 or
                    // NULL are kept, and the query has no ORDER BY.
                    requete = @" SELECT Id as IdARenvoyer, null as NrPiece, DtEnlev as Dt, " +
                       @" null as Commentaire, " +
                       @" null as TypeMvt " +
                       @" FROM GCComptaMat.TitreMvt "+
                       @" WHERE DomaineId = @DOMAINEID and (EstAnnule = 0 or EstAnnule is null)";
                    break;

                case StockCst.IEnteteMvtSaisie.Coupage:
                    requete = @" SELECT Coupage.Id as IdARenvoyer, Coupage.NrPiece, Coupage.Dt, " +
                       @" CoupageCommentaire.Commentaire as Commentaire, " +
                       @" null as TypeMvt " +
                       @" FROM GCGestCom.Coupage " +
                       @" LEFT OUTER JOIN GCGestCom.CoupageCommentaire ON CoupageCommentaire.DomaineId = Coupage.DomaineId AND CoupageCommentaire.CoupageId = Coupage.Id " +
                       @" WHERE Coupage.DomaineId = @DOMAINEID " +
                       @" ORDER BY Coupage.NrPiece DESC";
                    break;

                case StockCst.IEnteteMvtSaisie.Distillerie:
                    // TypeMvt here is the raw TypeTitreMvtId value, not a looked-up label.
                    requete = @" SELECT Distillerie.Id as IdARenvoyer, Distillerie.NrPiece, Distillerie.Dt, " +
                       @" DistillerieCommentaire.Commentaire as Commentaire, " +
                       @" Distillerie.TypeTitreMvtId as TypeMvt " +
                       @" FROM GCGestCom.Distillerie " +
                       @" LEFT OUTER JOIN GCGestCom.DistillerieCommentaire ON DistillerieCommentaire.DomaineId = Distillerie.DomaineId AND DistillerieCommentaire.DistillerieId = Distillerie.Id " +
                       @" WHERE Distillerie.DomaineId = @DOMAINEID " +
                       @" ORDER BY Distillerie.NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.Reintegration:
                    requete = @" SELECT R.Id as IdARenvoyer, R.NrPiece, R.Dt, C.Commentaire as Commentaire, null as TypeMvt " +
                              @" FROM GCGestCom.Reintegration R " +
                              @" LEFT OUTER JOIN GCGestCom.ReintegrationCommentaire C ON C.DomaineId = R.DomaineId AND C.ReintegrationId = R.Id " +
                              @" WHERE R.DomaineId = @DomaineId " +
                              @" ORDER BY R.NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.MvtProduitOeno:
                    requete = @" SELECT PO.Id as IdARenvoyer, PO.NrPiece, PO.Dt, " +
                                @" C.Commentaire as Commentaire, null as TypeMvt " +
                                @" FROM GCGestCom.MvtProduitOeno PO " +
                                @" LEFT OUTER JOIN GCGestCom.MvtProduitOenoCommentaire C ON C.DomaineId = PO.DomaineId AND C.MvtProduitOenoId = PO.Id " +
                                @" WHERE PO.DomaineId = @DOMAINEID " +
                                @" ORDER BY PO.NrPiece DESC";
                    break;

                case StockCst.IEnteteMvtSaisie.FonteSucre:
                    // The type shown is the label of the derived product attached to the liqueur
                    // product, reached through Produit and ProduitDerive.
                    requete = @" SELECT F.Id as IdARenvoyer, F.NrPiece, F.Dt, C.Commentaire as Commentaire, Commun.RenvoyerLibelle(pd.ResourceId, @PAYSID, @LANGUEID) as TypeMvt " +
                                @" FROM GCGestCom.FonteSucre F INNER JOIN GCGestCom.Produit p ON p.DomaineId = F.DomaineId AND p.Id = F.ProduitLiqueurId INNER JOIN GCComptaMat.ProduitDerive pd ON pd.Id = p.ProduitDeriveId " +
                                @" LEFT OUTER JOIN GCGestCom.FonteSucreCommentaire C ON C.DomaineId = F.DomaineId AND C.FonteSucreId = F.Id " +
                                @" WHERE F.DomaineId = @DomaineId " +
                                @" ORDER BY F.NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.Degorgement:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                                @" C.Commentaire as Commentaire, null as TypeMvt " +
                                @" FROM GCGestCom.Degorgement D LEFT OUTER JOIN GCGestCom.DegorgementCommentaire C on C.DomaineId = D.DomaineID AND C.DegorgementId = D.Id WHERE D.DomaineId = @DOMAINEID " +
                                @" ORDER BY NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.AchatCinqPourcent:
                    requete = @" SELECT Id as IdARenvoyer, NrPiece, Dt, " +
                                @" Commentaire as Commentaire, null as TypeMvt " +
                                @" FROM GCGestCom.AchatCinqPourcent A WHERE DomaineId = @DOMAINEID " +
                                @" ORDER BY NrPiece DESC";
                    break;
                case StockCst.IEnteteMvtSaisie.VenteRegistreCave:
                    requete = @" SELECT vrc.Id as IdARenvoyer, vrc.NrPiece, vrc.Dt,vrc.Commentaire,null as TypeMvt " +
                              @" FROM GCGestCom.VenteRegistreCave vrc " +
                              @" WHERE vrc.DomaineId = @DOMAINEID " +
                              @" ORDER BY NrPiece DESC";
                    break;
                
            }
            
            // An entry type without a case leaves requete null, and the empty list is returned
            // without opening a session.
            if (string.IsNullOrEmpty(requete))
            {
                return listeMvtRetour;
            }

            using (var session = new GCDataAccessSession(gestionErreur, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // Every query that uses @PAYSID, @LANGUEID or @PRESTATION_REINTEGRATION
                    // belongs to one of these entry types. The three values are bound together for
                    // all of them.
                    if (saisie == StockCst.IEnteteMvtSaisie.AchatCapsules
                        || saisie == StockCst.IEnteteMvtSaisie.Degust
                        || saisie == StockCst.IEnteteMvtSaisie.AchatAutreArticle
                        || saisie == StockCst.IEnteteMvtSaisie.Perte
                        || saisie == StockCst.IEnteteMvtSaisie.TravailAFacon
                        || saisie == StockCst.IEnteteMvtSaisie.DeclaRepli
                        || saisie == StockCst.IEnteteMvtSaisie.FonteSucre
                        || saisie == StockCst.IEnteteMvtSaisie.TravailAFaconReintegration)
                    {
                        command.SetParam(ParametresSQLCommun.Pays.PaysId.ParameterName, GCService.RenvoyerPaysClient());
                        command.SetParam(ParametresSQLCommun.Langue.LangueId.ParameterName, GCService.RenvoyerLangueClient());
                        command.SetParam("@PRESTATION_REINTEGRATION", StockCst.TypePrestation.ReintegrationCooperative);
                    }
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            EnteteMvtListe enreg = new EnteteMvtListe();
                            // The id column is turned into text and parsed as a Guid. A NULL id
                            // converts to an empty string, which the Guid constructor rejects with
                            // an exception.
                            enreg.Id = new Guid((dataReader["IdARenvoyer"]).ToString());
                            enreg.NrPiece = dataReader.LitDataReader("NrPiece", 0);
                            DateTime dt = dataReader.LitDataReader("Dt", DateTime.Now);
                            enreg.Dt = dt;
                            // Every entry is tagged as coming from the commercial management
                            // application.
                            enreg.AppliOrigineSaisie = ERPApplicationEnum.GestionCommerciale;
                            string typeMvt = dataReader.LitDataReader("TypeMvt", string.Empty);
                            string commentaire = dataReader.LitDataReader("Commentaire", string.Empty).ToString(CultureInfo.CurrentCulture).Trim();
                            
                            // The label is built from the type and the comment. Example: type "X"
                            // and comment "Y" give "X - Y"; with only one of them, the label is
                            // that one; with neither, it is an empty string.
                            if (string.IsNullOrEmpty(typeMvt))
                            {
                                enreg.Libelle = commentaire;
                            }
                            else if (string.IsNullOrEmpty(commentaire))
                            {
                                enreg.Libelle = typeMvt;
                            }
                            else
                            {
                                enreg.Libelle = typeMvt + " - " + commentaire;
                            }
                            // Labels are cut to their first 50 characters. Example: a 62-character
                            // label keeps characters 0 to 49.
                            if (enreg.Libelle.Length > 50)
                            {
                                enreg.Libelle = enreg.Libelle.Substring(0, 50);
                            }
                            listeMvtRetour.Add(enreg);
                        }
                    }

                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeMvtRetour;
        }

        /// <summary>
        /// Vérifie l'existence d'une nomenclature dans la table GCGestCom.MvtStockDetail.
        /// </summary>
        /// <param name="nomenclatureId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public static bool ExistenceNomenIdMvtStockDetail(Guid nomenclatureId, BusinessResult gestionErreur)
        {
            // Only existence matters. Binding the id and running the query are left to
            // AdministrationBDD.ExisterElementDansTable, which receives the nomenclature parameter
            // descriptor.
            const string requete = @"SELECT NomenclatureId FROM GCGestCom.MvtStockDetail " +
                                   @"WHERE NomenclatureId = @NOMENCLATUREID AND DomaineId = @DOMAINEID";

            return AdministrationBDD.ExisterElementDansTable(nomenclatureId, ParametresSQLStock.Nomenclatures.NomenclaturesId, requete, gestionErreur);

        }

        /// <summary>
        /// Retourne la date du mvtStock le plus recent.
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static DateTime DonnerDateDernierMvtStock(BusinessResult businessResult)
        {
            // DateTime.MinValue is returned when the domain has no movement, or when the date read
            // is NULL.
            DateTime resultat = DateTime.MinValue;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // TOP 1 with ORDER BY Dt DESC returns the latest date. SQL Server sorts NULL
                // lowest, so a NULL date comes first only when every date is NULL.
                using (DataAccessCommand command = session.CreateSqlCommand(@"SELECT TOP 1 Dt FROM GCGestCom.MvtStock WHERE DomaineId=@DOMAINEID ORDER BY Dt DESC"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        if (dataReaderResult.Read() && !dataReaderResult.IsDBNull(0))
                        {
                            resultat = (DateTime)dataReaderResult[0];
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary>
        /// Modifier Lot Null suivant produit id
        /// </summary>
        /// <param name="produitId">Produit</param>
        /// <param name="lotId">Le nouveau lot à mettre</param>
        /// <param name="produitVrac">Indique si le produit est un produit vrac</param>
        /// <param name="stockDetailLotVrac">Ne traiter que les détails en conditionnement vrac</param>
        /// <param name="stockDetailTireBoucheVrac">Ne traiter que les détails hors conditionnement vrac</param>
        /// <param name="businessResult">Résultat de l'opération</param>
        public static void ModifierLotNullSuivantProduitId(Guid produitId, Guid lotId, bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac, BusinessResult businessResult)
        {
            // Only lines without a lot are filled; a line that already carries a lot is never
            // overwritten.
            string requete = @"UPDATE GCGestCom.MvtStockDetail set LotId = @LOTID where ProduitId = @PRODUITID and LotId is null";

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                // The conditioning filter applies only to a bulk product with exactly one of the
                // two flags set. Lot true and tire-bouche false updates only lines conditioned in
                // bulk; the reverse updates only the others. Both true or both false updates every
                // lot-less line of the product.
                if (produitVrac && ((stockDetailLotVrac) || (stockDetailTireBoucheVrac)) && (stockDetailLotVrac != stockDetailTireBoucheVrac))
                {
                    if (stockDetailLotVrac)
                    {
                        // The bulk conditioning product is looked up within the current domain by
                        // the code ProduitCst.CodeCondiCst.Vrac, which is written into the SQL
                        // text.
                        requete = requete + " and CondiProduitId = (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = '" + ProduitCst.CodeCondiCst.Vrac + "') ";
                    }
                    else
                    {
                        // With <>, lines whose CondiProduitId is NULL are not updated either,
                        // since a comparison with NULL is never true.
                        requete = requete + " and CondiProduitId <> (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = '" + ProduitCst.CodeCondiCst.Vrac + "') ";
                    }
                }

                using (DataAccessCommand command = session.CreateSqlCommand(requete))
                {
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, lotId);
                    // The domain parameter is bound even when the statement has no subquery that
                    // uses it.
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

        }

        /// <summary>
        /// Tells whether any line of a bulk wine or alcohol product in the given family carries a
        /// cuvee. The join goes from the line to its product and then to the product's family, all
        /// within the same domain.
        /// </summary>
        public static bool ExisterMvtStockVracAvecCuvee(Guid famPdtId, BusinessResult businessResult)
        {
            bool result = false;

            using (var session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                        " SELECT TOP 1 D.Id FROM GcGestCom.MvtStockDetail D "
                        + " INNER JOIN GcGestCom.Produit P on P.DomaineId=D.DomaineId AND P.Id=D.ProduitId "
                        + " INNER JOIN GcGestCom.FamPdt F on F.DomaineId=P.DomaineId AND F.Id=P.FamPdtId "
                        + " WHERE (F.DomaineId = @DOMAINEID) AND (F.Id=@FAMPDTID) "
                        + " AND (D.CuveeId is not null) AND (P.TypeProduitId=@TYPEPRODUITID)"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLProduit.FamPdt.FamPdtId.ParameterName, famPdtId);
                    command.SetParam(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        // Read returns true only when TOP 1 found a line; the value itself is not
                        // used.
                        result = dataReaderResult.Read();
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when at least one line of the movement is in the Sync state and its
        /// product's conditioning product has EstLoge = 0. Value starts at false, so a query that
        /// reads no row leaves false.
        /// </summary>
        public static BusinessResult<bool> EstMvtStockSynchroniseCuverie(Guid mvtStockId)
        {
            var businessResult = new BusinessResult<bool>();
            businessResult.Value = false;

            using (var session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand
                    (
                        "SELECT TOP 1 D.Id "
                        + "FROM GCGestCom.MvtStockDetail D "
                        + "INNER JOIN GCGestCom.Produit P ON P.DomaineId = D.DomaineId AND P.Id = D.ProduitId "
                        + "INNER JOIN GCGestCom.Produit CONDI ON CONDI.DomaineId = P.DomaineId AND CONDI.Id = P.CondiProduitId "
                        + "WHERE D.DomaineId = @DOMAINEID AND D.MvtStockId = @MVTSTOCKID "
                        + "AND CONDI.EstLoge = 0 "
                        + "AND (D.EtatSynchronisationId = @ETATSYNCHROID) "
                    ))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockId);
                    command.SetParam(ParametresSQLStock.MvtStockDetail.EtatSynchroId.ParameterName, StockCst.EtatSynchroMvtStock.Sync);

                    using (var result = command.ExecuteReader())
                    {
                        businessResult.Value = result.Read(); // Il existe une donnée
                    }
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Detaches the cuverie stock entries from this movement's lines by setting their
        /// MvtStockDetailId to NULL. The EntreeStock rows themselves are kept, and only rows whose
        /// line belongs to mvtStockId in the domain are touched.
        /// </summary>
        public static BusinessResult DecablerEntreesStockCuverie(Guid mvtStockId)
        {
            var businessResult = new BusinessResult();

            using (var session = new GCDataAccessSession(businessResult, typeof(MvtStockDAL)))
            {
                var sb = new StringBuilder();
                sb.Append("UPDATE Cuverie.EntreeStock ");
                sb.Append("SET MvtStockDetailId=NULL ");
                sb.Append("FROM Cuverie.EntreeStock es ");
                sb.Append("INNER JOIN GCGestCom.MvtStockDetail msd ON msd.DomaineId=es.DomaineId AND msd.Id=es.MvtStockDetailId ");
                sb.Append("WHERE es.DomaineId=@DOMAINEID ");
                sb.Append("AND msd.MvtStockId=@MVTSTOCKID ");

                using (DataAccessCommand command = session.CreateSqlCommand(sb.ToString()))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.MvtStock.MvtStockId.ParameterName, mvtStockId);
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Tells whether the product has any stock movement line in the current domain. IF EXISTS
        /// makes the server return a single 1 or 0 instead of the matching rows.
        /// </summary>
        public static BusinessResult<bool> EstMvtStockDetail(Guid produitId)
        {
            var resultat = new BusinessResult<bool>();
            var estMvtStockDetail = false;
            const string cRequete = @"IF EXISTS ( SELECT TOP 1 MvtStockDetail.Id FROM GCGestCom.MvtStockDetail MvtStockDetail WHERE (MvtStockDetail.DomaineId=@DOMAINEID) AND (MvtStockDetail.ProduitId=@PRODUITID) ) SELECT 1 ELSE SELECT 0";

            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(cRequete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("PRODUITID", produitId);

                    using (DataAccessReaderResult dataReaderResult = command.ExecuteReader())
                    {
                        if (dataReaderResult.Read())
                        {
                            // Convert.ToInt32 reads the 1 or 0 the server sends; if no row is
                            // read, the answer stays false.
                            estMvtStockDetail = Convert.ToInt32(dataReaderResult[0]) == 1;
                        }
                    }
                }

                if(resultat.IsSuccess)
                {
                    session.Complete();
                }

                // Value is set whether or not the query succeeded; after a failure it is false.
                resultat.Value = estMvtStockDetail;
            }

            return resultat;
        }

        /// <summary>
        /// Sets the synchronisation state of one line by id within the domain. The new value is
        /// stored as given, empty or not.
        /// </summary>
        internal static BusinessResult ChangerEtatSynchroId(Guid mvtStockDetailId, string etatSynchronisationId)
        {
            var resultat = new BusinessResult();

            const string cRequete = @" UPDATE GCGestCom.MvtStockDetail "
                + "SET EtatSynchronisationId=@ETATSYNCHROID "
                + "WHERE DomaineId=@DOMAINEID AND Id=@MVTSTOCKDETAILID ";

            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(cRequete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MVTSTOCKDETAILID", mvtStockDetailId);
                    command.SetParam("ETATSYNCHROID", etatSynchronisationId);
                    command.ExecuteNonQuery();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }

        /// <summary> Ajouter une liste de mvtstockdetail.
        /// Avec le use of type tabe
        /// </summary>
        /// <param name="listeDetail">Liste de mvtstcokdetail à ajouter</param>
        /// <param name="idMvtStock">Id parent</param>
        public static BusinessResult AjouterListeMvtStockDetail(List<MvtStockDetail> listeDetail, Guid idMvtStock)
        {
            var resultat = new BusinessResult();

            // A null or empty list returns success without touching the database. It also keeps an
            // empty record list from being sent as a structured parameter, which ADO.NET rejects.
            if (!listeDetail.IsNullOrEmpty())
            {
                // Inserts all lines in one statement from the table-valued parameter @table. The
                // SELECT reads its columns by name, in the order the INSERT lists them, and
                // CURRENT_TIMESTAMP gives every row the same server-side DtSysteme.
                const string cRequete = @" INSERT INTO [GCGestCom].[MvtStockDetail] "+
                                                    @"(Id, MvtStockId, DetentionDroitId, MillesimeId, MvtStockSensId, NomenclatureId, CompteAgeId, " +
                                                    @" FournisseurTiersId, CondiProduitId, EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, LotId, " +
                                                    @" DepotId, DomaineId, Dt, Quantite, DtSysteme, Volume, Centilisation, ParentMvtStockDetailId, PrixUnitaire, DocDetailId, Degre, TypeStockQteId, EmplacementId, EtatSynchronisationId) "+
                                                    @" SELECT Id, MvtStockId, DetentionDroitId, MillesimeId, MvtStockSensId, NomenclatureId, CompteAgeId, " +
                                                    @" FournisseurTiersId, CondiProduitId, EtatFiscalLogeId, CuveeId, UniteStockId, EmbalProduitId, ProduitId, SocieteId, LotId, " +
                                                    @" DepotId, DomaineId, Dt, Quantite, CURRENT_TIMESTAMP, Volume, Centilisation, ParentMvtStockDetailId, PrixUnitaire, DocDetailId, Degre, TypeStockQteId, EmplacementId, EtatSynchronisationId " +
                                                     @" FROM @table";

                using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(cRequete))
                    {
                        // Building the records assigns an Id to each line that had none. By the
                        // time the container loop below runs, every line holds the Id it was
                        // stored with.
                        SqlParameter resultatParametre = CreerSqlParamTypeTable(listeDetail, idMvtStock, "@table");

                        command.Parameters.Add(resultatParametre);
                        command.ExecuteNonQuery();
                    }

                    if (resultat.IsSuccess)
                    {
                        // Container rows are written one at a time after the bulk insert, in the
                        // same session: one row per container id, each carrying the line's full
                        // Volume.
                        foreach (MvtStockDetail detailMvtStock in listeDetail)
                        {
                            if (detailMvtStock.ListeContenantId.Count > 0)
                            {
                                foreach (Guid? containerId in detailMvtStock.ListeContenantId)
                                {
                                    if (resultat.IsSuccess)
                                    {
                                        using (DataAccessCommand containerCommand = session.CreateSqlCommand(@" INSERT INTO Cuverie.MvtStockDetailContenant (MvtStockDetailId, ContenantId, DomaineId, Volume) VALUES (@MvtStockDetailId, @ContenantId, @DomaineId, @Volume)"))
                                        {
                                            containerCommand.SetParam("@MvtStockDetailId", detailMvtStock.Id);
                                            containerCommand.SetParam("@ContenantId", containerId);
                                            containerCommand.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                                            containerCommand.SetParam("@Volume", detailMvtStock.Volume);
                                            containerCommand.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (resultat.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Wraps the lines as one structured parameter for the INSERT ... SELECT of
        /// AjouterListeMvtStockDetail. idMvtStock is written into every record as its MvtStockId.
        /// </summary>
        private static SqlParameter CreerSqlParamTypeTable(List<MvtStockDetail> listeDetail, Guid idMvtStock, string nomParam)
        {
            // The metadata fixes the column order, and CreerSqlDataRecords writes values by
            // ordinal into that order.
            List<SqlDataRecord> listeStockDetailResultat = CreerSqlDataRecords(CreerSqlMetaData(), idMvtStock, listeDetail);

            // A structured parameter named after the server table type
            // [GCGestCom].[TypeTableMvtStockDetail]. Record values are matched to the type's
            // columns by position, so the metadata order must follow the column order of that
            // type.
            var resultat = new SqlParameter
            {
                ParameterName = nomParam,
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                TypeName = "[GCGestCom].[TypeTableMvtStockDetail]",
                Value = listeStockDetailResultat
            };

            return resultat;
        }

        /// <summary>
        /// Describes the record layout of the table-valued parameter, one SqlMetaData per column.
        /// </summary>
        private static SqlMetaData[] CreerSqlMetaData()
        {
            // Twenty-nine columns, ordinals 0 to 28: DomaineId at 0, Id at 1, MvtStockId at 2, and
            // EtatSynchronisationId last at 28. String codes are NVarChar(5), Centilisation and
            // Volume are Decimal(15,4), and Dt is declared as a date-only SqlDbType.Date.
            var metaData = new SqlMetaData[] {new SqlMetaData("DomaineId", SqlDbType.Int),
                                                new SqlMetaData("Id", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("MvtStockId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("DetentionDroitId", SqlDbType.NVarChar, 5),
                                                new SqlMetaData("DocDetailId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("ParentMvtStockDetailId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("MillesimeId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("EmplacementId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("MvtStockSensId", SqlDbType.NVarChar, 5),
                                                new SqlMetaData("NomenclatureId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("CompteAgeId", SqlDbType.NVarChar, 5),
                                                new SqlMetaData("FournisseurTiersId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("CondiProduitId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("TypeStockQteId", SqlDbType.NVarChar, 5),
                                                new SqlMetaData("EtatFiscalLogeId", SqlDbType.NVarChar, 5),
                                                new SqlMetaData("CuveeId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("UniteStockId", SqlDbType.NVarChar, 5),
                                                new SqlMetaData("EmbalProduitId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("ProduitId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("SocieteId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("LotId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("DepotId", SqlDbType.UniqueIdentifier),
                                                new SqlMetaData("Dt", SqlDbType.Date),
                                                new SqlMetaData("Quantite", SqlDbType.Float),
                                                new SqlMetaData("Degre", SqlDbType.Float),
                                                new SqlMetaData("Centilisation", SqlDbType.Decimal, 15, 4),
                                                new SqlMetaData("Volume", SqlDbType.Decimal, 15, 4),
                                                new SqlMetaData("PrixUnitaire", SqlDbType.Float),                                          
                                                new SqlMetaData("EtatSynchronisationId", SqlDbType.NVarChar, 5),
            };

            return metaData;
        }

        /// <summary>
        /// Crée une liste d'élément SQLDATARECORD avec une list de mvtstockdetail
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="idMvtStock"></param>
        /// <param name="listeDetail"></param>
        /// <returns></returns>
        private static List<SqlDataRecord> CreerSqlDataRecords(SqlMetaData[] metaData, Guid idMvtStock, List<MvtStockDetail> listeDetail)
        {
            // One record per line, in list order. The list capacity is set to the line count up
            // front.
            var listeStockDetailResultat = new List<SqlDataRecord>(listeDetail.Count);

            foreach (MvtStockDetail detailMvtStock in listeDetail)
            {
                var enregStock = new SqlDataRecord(metaData);

                // Ordinal 0 is always the domain from GCService, whatever the line holds.
                enregStock.SetInt32(0, GCService.RenvoyerDomaine());
                // The new Id is written back into the caller's line, which lets
                // AjouterListeMvtStockDetail link container rows to it afterwards.
                if (GuidHelper.IsNullOrEmpty(detailMvtStock.Id))
                {
                    detailMvtStock.Id = Guid.NewGuid();
                }
                enregStock.SetGuid(1, detailMvtStock.Id);
                enregStock.SetGuid(2, idMvtStock);
                // Optional values follow one rule: an empty string, or a null or empty Guid, is
                // sent as DBNull; anything else is sent as the value. GetValueOrDefault then only
                // unwraps a nullable that is already known to hold a value.
                if (!String.IsNullOrEmpty(detailMvtStock.DetentionDroitId))
                {
                    enregStock.SetString(3, detailMvtStock.DetentionDroitId);
                }
                else
                {
                    enregStock.SetDBNull(3);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.DocDetailId))
                {
                    enregStock.SetGuid(4, detailMvtStock.DocDetailId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(4);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.ParentMvtStockDetailId))
                {
                    enregStock.SetGuid(5, detailMvtStock.ParentMvtStockDetailId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(5);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.MillesimeId))
                {
                    enregStock.SetGuid(6, detailMvtStock.MillesimeId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(6);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.EmplacementId))
                {
                    enregStock.SetGuid(7, detailMvtStock.EmplacementId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(7);
                }
                // MvtStockSensId is written without an empty check, as are UniteStockId at 16 and
                // the Guids at 18, 19 and 21.
                enregStock.SetString(8, detailMvtStock.MvtStockSensId);
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.NomenclatureId))
                {
                    enregStock.SetGuid(9, detailMvtStock.NomenclatureId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(9);
                }
                if(!String.IsNullOrEmpty(detailMvtStock.ComptaAgeId))
                {
                    enregStock.SetString(10, detailMvtStock.ComptaAgeId);
                }
                else
                {
                    enregStock.SetDBNull(10);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.FournisseurTiersId))
                {
                    enregStock.SetGuid(11, detailMvtStock.FournisseurTiersId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(11);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.CondiId))
                {
                    enregStock.SetGuid(12, detailMvtStock.CondiId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(12);
                }
                // The enum goes through EnumHelper.GetDataValue to fill the NVarChar(5)
                // TypeStockQteId column.
                enregStock.SetString(13, EnumHelper.GetDataValue(detailMvtStock.TypeStockQteId));
                if (!String.IsNullOrEmpty(detailMvtStock.EtatFiscalLogeId))
                {
                    enregStock.SetString(14, detailMvtStock.EtatFiscalLogeId);
                }
                else
                {
                    enregStock.SetDBNull(14);
                }
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.CuveeId))
                {
                    enregStock.SetGuid(15, detailMvtStock.CuveeId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(15);
                }
                enregStock.SetString(16, detailMvtStock.UniteStockId);
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.EmbalId))
                {
                    enregStock.SetGuid(17, detailMvtStock.EmbalId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(17);
                }
                // ProduitId, SocieteId and DepotId are plain Guids and are sent as they are, even
                // when empty.
                enregStock.SetGuid(18, detailMvtStock.ProduitId);
                enregStock.SetGuid(19, detailMvtStock.SocieteId);
                if (!GuidHelper.IsNullOrEmpty(detailMvtStock.LotId))
                {
                    enregStock.SetGuid(20, detailMvtStock.LotId.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(20);
                }
                enregStock.SetGuid(21, detailMvtStock.DepotId);
                enregStock.SetDateTime(22, detailMvtStock.Dt);
                enregStock.SetDouble(23, detailMvtStock.Quantite);
                // Degre is the only nullable number. Without a value it is sent as DBNull.
                if (detailMvtStock.Degre.HasValue)
                {
                    enregStock.SetDouble(24, detailMvtStock.Degre.GetValueOrDefault());
                }
                else
                {
                    enregStock.SetDBNull(24);
                }
                enregStock.SetDecimal(25, detailMvtStock.Centilisation);
                enregStock.SetDecimal(26, detailMvtStock.Volume);
                enregStock.SetDouble(27, detailMvtStock.PrixUnitaire);
                // An empty or null synchronisation state is sent as DBNull.
                if(!String.IsNullOrEmpty(detailMvtStock.EtatSynchroId))
                {
                    enregStock.SetString(28, detailMvtStock.EtatSynchroId);
                }
                else
                {
                    enregStock.SetDBNull(28);
                }

                listeStockDetailResultat.Add(enregStock);
            }

            return listeStockDetailResultat;
        }

        /// <summary>
        /// Deletes at most one batch of lines dated on or before dt, for one company and the
        /// default stock-quantity type, and returns the number removed. A result below the batch
        /// size means no matching row was left. A row is spared when its product, its own Id as a
        /// parent line, or its movement is in one of the three exclusion sets.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueMvtStockDetailParPaquet(DateTime dt, Guid societeId, HashSet<Guid> listeProduitIdAIgnorer, HashSet<Guid> listeIdMvtStockDetailParent, HashSet<Guid> listeMvtStockIdAIgnorer)
        {
            var resultat = new BusinessResult<int>();
            var requete = new StringBuilder();
            // DELETE TOP(n) removes up to n matching rows in no defined order. _pasPurgeMvtStock
            // is a string, so it is concatenated straight into the statement.
            requete.AppendLine("DELETE TOP(" + _pasPurgeMvtStock + ") msd FROM GCGestCom.MvtStockDetail msd");
            // Each exclusion set is joined only when it has elements: a LEFT JOIN here, and an IS
            // NULL test below. A row whose key appears in the set gets a non-null Value and is
            // kept. Example: with product P in listeProduitIdAIgnorer, every line of P matches
            // LISTEPDTID and survives.
            if (listeProduitIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" LEFT JOIN @LISTEPDTID LISTEPDTID ON LISTEPDTID.DomainId = msd.DomaineId AND LISTEPDTID.Value = msd.ProduitId ");
            }

            if (listeIdMvtStockDetailParent.IsNotNullOrEmpty())
            {
                // The parent set is matched on msd.Id, not on ParentMvtStockDetailId. Lines that
                // are parents of other lines are therefore kept, while their children can be
                // deleted.
                requete.AppendLine(" LEFT JOIN @LISTEIDMVTPARENT LISTEIDMVTPARENT ON LISTEIDMVTPARENT.DomainId = msd.DomaineId AND LISTEIDMVTPARENT.Value = msd.Id ");
            }

            if (listeMvtStockIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" LEFT JOIN @LISTEIDMVTSTOCK LISTEIDMVTSTOCK ON LISTEIDMVTSTOCK.DomainId = msd.DomaineId AND LISTEIDMVTSTOCK.Value = msd.MvtStockId ");
            }

            requete.AppendLine(" WHERE msd.DomaineId = @DOMAINEID AND msd.SocieteId = @SOCIETEID");
            // Same company, date bound and stock type as ChargerListeIdMvtStockDetailParent, so
            // that method's result lists the parents of the lines this statement can reach.
            requete.AppendLine(" AND msd.Dt <= @DTSUP AND msd.TypeStockQteId = @TYPESTOCK");

            if (listeProduitIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" AND LISTEPDTID.Value IS NULL");
            }

            if (listeIdMvtStockDetailParent.IsNotNullOrEmpty())
            {
                requete.AppendLine(" AND LISTEIDMVTPARENT.Value IS NULL");
            }

            if (listeMvtStockIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" AND LISTEIDMVTSTOCK.Value IS NULL");
            }

            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DTSUP", dt);
                    command.SetParam("@SOCIETEID", societeId);
                    // The stock type is the default value of StockCst.TypeStockQte, converted with
                    // EnumHelper.GetDataValue as it is everywhere else.
                    command.SetParam("@TYPESTOCK", EnumHelper.GetDataValue(default(StockCst.TypeStockQte)));

                    // Each table parameter is added only when its join was added to the SQL, which
                    // keeps placeholders and parameters in step.
                    if (listeProduitIdAIgnorer.IsNotNullOrEmpty())
                    {
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeProduitIdAIgnorer, "@LISTEPDTID"));
                    }

                    if (listeIdMvtStockDetailParent.IsNotNullOrEmpty())
                    {
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIdMvtStockDetailParent, "@LISTEIDMVTPARENT"));
                    }

                    if (listeMvtStockIdAIgnorer.IsNotNullOrEmpty())
                    {
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeMvtStockIdAIgnorer, "@LISTEIDMVTSTOCK"));
                    }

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
        /// Collects the ids of lines referenced as parents by lines in the purge range: the same
        /// company, date bound and default stock type. The HashSet keeps each id once, even when
        /// several children share a parent.
        /// </summary>
        public static BusinessResult<HashSet<Guid>> ChargerListeIdMvtStockDetailParent(DateTime dt, Guid entrepriseId)
        {
            var resultat = new BusinessResult<HashSet<Guid>>
            {
                Value = new HashSet<Guid>()
            };

            // NULL parent ids are filtered out by the WHERE clause, so the Guid.Empty fallback in
            // the loop is not reached by rows of this query.
            const string requete = "SELECT msd.ParentMvtStockDetailId FROM GCGestCom.MvtStockDetail msd WHERE msd.DomaineId = @DOMAINEID " + 
                            "AND msd.ParentMvtStockDetailId IS NOT NULL AND msd.SocieteId = @SOCIETEID AND msd.Dt <= @DTSUP AND msd.TypeStockQteId = @TYPESTOCK";
            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DTSUP", dt);
                    command.SetParam("@SOCIETEID", entrepriseId);
                    command.SetParam("@TYPESTOCK", EnumHelper.GetDataValue(default(StockCst.TypeStockQte)));

                    using (var dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            resultat.Value.Add(dataReader.LitDataReader("ParentMvtStockDetailId", Guid.Empty));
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
        /// Collects the movement ids that the company's documents still reference, as source or
        /// destination company. A movement counts when its line date, or the document date if it
        /// has no line, is on or before dt.
        /// </summary>
        public static BusinessResult<HashSet<Guid>> ChargerListeMvtStockIdNonSupprimable(DateTime dt, Guid entrepriseId)
        {
            var resultat = new BusinessResult<HashSet<Guid>>
            {
                Value = new HashSet<Guid>()
            };

            // The LEFT JOINs keep documents whose movement has no header or no line, and
            // ISNULL(E.Dt, D.Dt) then falls back to the document date. GROUP BY returns each
            // movement id once. Documents without a movement form one NULL group, which the loop
            // drops.
            const string requete = "SELECT D.MvtStockId FROM GCGestCom.Document D " +
                                   " LEFT JOIN GCGestCom.MvtStock M ON M.DomaineId = D.DomaineId AND M.Id = D.MvtStockId " +
                                   " LEFT JOIN GCGestCom.MvtStockDetail E ON E.DomaineId = M.DomaineId AND E.MvtStockId = M.Id " +
                                   " WHERE D.DomaineId = @DOMAINEID AND (D.SocieteId = @SOCIETEID OR D.SocieteDestinationId = @SOCIETEID) AND ISNULL(E.Dt,D.Dt) <= @DT GROUP BY D.MvtStockId";
            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DT", dt);
                    command.SetParam("@SOCIETEID", entrepriseId);

                    using (var dataReader = command.ExecuteReader())
                    {
                        Guid? stockId;
                        while (dataReader.Read())
                        {
                            stockId = dataReader.GetNullableValue<Guid>("MvtStockId");
                            if (stockId.HasValue)
                            {
                                resultat.Value.Add(stockId.Value);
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
        /// Deletes exactly the lines whose Id is in listeIdMvtStockDetailParent, with no date or
        /// company filter. Lines whose product or movement is in an exclusion set are kept. Returns
        /// the number of lines deleted.
        /// </summary>
        public static BusinessResult<int> SupprimerListeMvtStockDetailParent(HashSet<Guid> listeIdMvtStockDetailParent, HashSet<Guid> listeProduitIdAIgnorer, HashSet<Guid> listeMvtStockIdAIgnorer)
        {
            var resultat = new BusinessResult<int> { Value = 0 };
            var requete = new StringBuilder();
            requete.AppendLine("DELETE msd FROM GCGestCom.MvtStockDetail msd");
            // The INNER JOIN restricts the delete to the parent set, while the batched purge uses
            // the same kind of set as an exclusion.
            requete.AppendLine(" INNER JOIN @LISTEIDMVTPARENT LISTEIDMVTPARENT ON LISTEIDMVTPARENT.DomainId = msd.DomaineId AND LISTEIDMVTPARENT.Value = msd.Id");
            
            if (listeProduitIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" LEFT JOIN @LISTEPDTID LISTEPDTID ON LISTEPDTID.DomainId = msd.DomaineId AND LISTEPDTID.Value = msd.ProduitId ");
            }

            if (listeMvtStockIdAIgnorer.IsNotNullOrEmpty())
            {
                 requete.AppendLine(" LEFT JOIN @LISTEIDMVTSTOCK LISTEIDMVTSTOCK ON LISTEIDMVTSTOCK.DomainId = msd.DomaineId AND LISTEIDMVTSTOCK.Value = msd.MvtStockId");
            }

            requete.AppendLine(" WHERE msd.DomaineId = @DOMAINEID");

            if (listeProduitIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" AND LISTEPDTID.Value IS NULL");
            }
            
            if (listeMvtStockIdAIgnorer.IsNotNullOrEmpty())
            {
                requete.AppendLine(" AND LISTEIDMVTSTOCK.Value IS NULL");
            }

            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeIdMvtStockDetailParent.ToList(), "@LISTEIDMVTPARENT"));

                    if (listeProduitIdAIgnorer.IsNotNullOrEmpty())
                    {
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeProduitIdAIgnorer, "@LISTEPDTID"));
                    }

                    if (listeMvtStockIdAIgnorer.IsNotNullOrEmpty())
                    {
                        command.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeMvtStockIdAIgnorer.ToList(), "@LISTEIDMVTSTOCK"));
                    }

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
        /// Deletes movement headers dated on or before dt that no longer have any line and whose id
        /// is not in listeMvtStockIdAIgnorer. A header that still has a line is not deleted.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMvtStock(DateTime dt, HashSet<Guid> listeMvtStockIdAIgnorer)
        {
            var resultat = new BusinessResult<int>();
            // The first LEFT JOIN with D.Id IS NULL keeps only headers without lines, and the
            // second LEFT JOIN with S.Value IS NULL drops the ignored ids. Example: header H,
            // dated before dt, stays while one line remains; once its lines are purged, and if H
            // is not in the set, H is deleted.
            const string requete = "DELETE MS FROM GCGestCom.MvtStock MS LEFT JOIN GCGestCom.MvtStockDetail D " + 
                "ON D.DomaineId = MS.DomaineId AND D.MvtStockId = MS.Id LEFT JOIN @LISTEIDMVTSTOCK S ON S.DomainId = MS.DomaineId AND S.Value = MS.Id WHERE MS.DomaineId = @DOMAINEID AND MS.Dt <= @DT AND D.Id IS NULL AND S.Value IS NULL";
            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DT", dt);
                    // The statement always references @LISTEIDMVTSTOCK, so the ignored ids are
                    // added as a table parameter on every call.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeMvtStockIdAIgnorer.ToList(), "@LISTEIDMVTSTOCK", command);
                    // The deleted count goes into Value of the BusinessResult<int> created above;
                    // the method returns that object typed as BusinessResult.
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
        /// Counts the company's lines dated on or before dtSuppression, across every stock-quantity
        /// type and not only the default one the batched purge deletes.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var resultat = new BusinessResult<int>();
            const string requete = "SELECT COUNT(1) FROM GCGestCom.MvtStockDetail msd WHERE msd.DomaineId = @DOMAINEID AND msd.SocieteId = @SOCIETEID AND msd.Dt <= @DTSUP";

            using (var session = new GCDataAccessSession(resultat, typeof(MvtStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete))
                {
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@DTSUP", dtSuppression);
                    command.SetParam("@SOCIETEID", societeId);

                    // A scalar that yields no integer is counted as 0.
                    resultat.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (resultat.IsSuccess)
                {
                    session.Complete();
                }
            }

            return resultat;
        }
    }
}
