/*
 * Reads and writes stock inventories in SQL Server: headers in GCGestCom.Inventaire, their depots
 * in InventaireDepot and their lines in InventaireDetail, with statements scoped to the domain
 * returned by GCService.RenvoyerDomaine. Most public methods open their own GCDataAccessSession on
 * a BusinessResult and call Complete only when that result reports success; some call private
 * helpers that open separate sessions and merge their results back. Lines are read through
 * ValoriserInventaireDetail from readers selecting the same line columns, and bulk line writes
 * send a table-valued parameter built by CreerSqlMetaData and CreerSqlDataRecords. Other queries
 * look for later inventories, list products to count, close inventories and purge old ones by
 * date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using System.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.Data.SqlClient;
using System.Data;
using Microsoft.SqlServer.Server;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using ProduitCst = Lanlavik.GC.GestionCom.Produits.ProduitCst;
using Lanlavik.GC.Common;

using Lanlavik.GC.Entities.Parametres;
using Lanlavik.GC.GestionCom.Parametres.Entities;

using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Contrats.Parametre;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Entities.Declarations;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Contrats.Declarations;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Static and stateless: it holds only a constant, so calls share nothing but the database and
    /// the domain value each one reads from GCService.
    /// </summary>
    public static class InventaireDAL
    {
        #region Constantes

        // Nous sélectionnons 32 colonnes lors du chargement d'une ligne d'inventaire
        private const int _nbColonnes = 32;

        #endregion

        #region ChargerEntete

        /// <summary>
        /// Charge une instance de inventaire en base de données sur exécution d'un SELECT sur la clef primaire (id)
        /// </summary>
        /// <param name="idInventaire">clef primaire d'inventaire à charger</param>
        /// <returns>Renvoi une instance de type inventaire ou null si aucune instance trouvée pour la clef spécifiée</returns>
        public static BusinessResult<Inventaire> ChargerEntete(Guid idInventaire)
        {
            // The result carries the loaded header; the session is built on the same object, and
            // its IsSuccess gates both the depot query and the Complete call below.
            BusinessResult<Inventaire> businessResult = new BusinessResult<Inventaire>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                // Reads the header only; lines are not loaded here, which is the difference from
                // ChargerParId.
                string cde = " SELECT Id,TypeInventaireId,NrPiece,Dt,Commentaire,DetentionDroitId,TypeArtInventaireId,EstValorisationPmpa,SocieteId,MvtStockId,MvtComptaMatId,InventaireFinCpgId, EstStockParEtatFiscal, TypeEditionId, Observations " +
                                    " FROM GCGestCom.Inventaire WHERE DomaineId = @DOMAINEID AND Id=@ID";
                using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Id.ParameterName, idInventaire));

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        // Id is in the WHERE clause, so at most one row is read; when none
                        // matches, Value is never assigned and the depot query below is skipped.
                        if (dataReader.Read())
                        {
                            // Each LitDataReader call takes a fallback for a NULL column: Dt falls
                            // back to the current time, the two enums to ApresCommercialisation
                            // and VinAlc, the nullable movement links to null. TypeEdition alone
                            // is read through GetStringValue and GetValueOfEnum, with no fallback
                            // given.
                            businessResult.Value = new Inventaire
                            {
                                Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", System.Guid.Empty),
                                TypeInventaireId = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.TypeInventaireEnum>(dataReader, "TypeInventaireId", StockCst.TypeInventaireEnum.ApresCommercialisation),
                                NrPiece = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "NrPiece", 0),
                                Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "Dt", System.DateTime.Now),
                                Commentaire = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Commentaire", string.Empty),
                                DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DetentionDroitId", string.Empty),
                                TypeArtInventaireId = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.StockTypeArticleEnum>(dataReader, "TypeArtInventaireId", StockCst.StockTypeArticleEnum.VinAlc),
                                EstValorisationPmpa = LectureEtConversionDonnees.LitDataReader<Boolean>(dataReader, "EstValorisationPmpa", false),
                                SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", System.Guid.Empty),
                                MvtStockId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MvtStockId", null),
                                MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MvtComptaMatId", null),
                                InventaireFinCpgId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "InventaireFinCpgId", null),
                                EstStockParEtatFiscal = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstStockParEtatFiscal", false),
                                TypeEdition = dataReader.GetStringValue("TypeEditionId").GetValueOfEnum<TypeEditionEnum>(),
                                Observations = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Observations", string.Empty)
                            };
                        }
                    }
                }
                // Depots are loaded only for a header that was found and while no error has been
                // recorded in the result.
                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    // InventaireDepot links one inventory to several depots, so this query can
                    // return many rows, one per depot.
                    string cdeDepot = "SELECT DepotId FROM GCGestCom.InventaireDepot WHERE DomaineId=@DOMAINEID AND InventaireId=@INVENTAIREID ";
                    using (DataAccessCommand commande = session.CreateSqlCommand(cdeDepot))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDepot.InventaireId.ParameterName, idInventaire));
                        using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var depotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotId", System.Guid.Empty);
                                // Empty GUIDs, the fallback LitDataReader is given for a NULL
                                // DepotId, are skipped. The list is created on the first real
                                // depot, so a header with no depot rows keeps whatever DepotsId
                                // the Inventaire object already had.
                                if (!System.Guid.Empty.Equals(depotId))
                                {
                                    if (businessResult.Value.DepotsId == null)
                                        businessResult.Value.DepotsId = new List<Guid>();
                                    businessResult.Value.DepotsId.Add(depotId);
                                }
                            }
                        }
                    }
                }

                // The header is returned even when Complete is not reached, so callers need to
                // look at IsSuccess as well as at Value.
                if (businessResult.IsSuccess) { session.Complete(); }
            }
            return businessResult;
        }

        #endregion

        #region ChargerPourParId

        /// <summary>
        /// Charge une instance de inventaire en base de données sur exécution d'un SELECT sur la clef primaire (id)
        /// </summary>
        /// <param name="idInventaire">clef primaire d'inventaire à charger</param>
        /// <returns>Renvoi une instance de type inventaire ou null si aucune instance trouvée pour la clef spécifiée</returns>
        public static Inventaire ChargerParId(Guid idInventaire, BusinessResult businessResult)
        {
            // Same header and depot reads as ChargerEntete, plus the lines; the caller supplies
            // the BusinessResult and gets the Inventaire directly, null when no header with this
            // Id exists in the domain.
            Inventaire inventaire = null;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                string cde = " SELECT Id,TypeInventaireId,NrPiece,Dt,Commentaire,DetentionDroitId,TypeArtInventaireId,EstValorisationPmpa,SocieteId,MvtStockId,MvtComptaMatId,InventaireFinCpgId, EstStockParEtatFiscal, TypeEditionId, Observations " +
                                " FROM GCGestCom.Inventaire WHERE DomaineId = @DOMAINEID AND Id=@ID";
                using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Id.ParameterName, idInventaire));

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Field-by-field copy of the initializer in ChargerEntete, with the
                            // same fallbacks; a column added to the Inventaire header has to be
                            // read in both places.
                            inventaire = new Inventaire();
                            inventaire.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", System.Guid.Empty);
                            inventaire.TypeInventaireId = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.TypeInventaireEnum>(dataReader, "TypeInventaireId", StockCst.TypeInventaireEnum.ApresCommercialisation);
                            inventaire.NrPiece = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "NrPiece", 0);
                            inventaire.Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "Dt", System.DateTime.Now);
                            inventaire.Commentaire = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Commentaire", string.Empty);
                            inventaire.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DetentionDroitId", string.Empty);
                            inventaire.TypeArtInventaireId = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.StockTypeArticleEnum>(dataReader, "TypeArtInventaireId", StockCst.StockTypeArticleEnum.VinAlc);
                            inventaire.EstValorisationPmpa = LectureEtConversionDonnees.LitDataReader<Boolean>(dataReader, "EstValorisationPmpa", false);
                            inventaire.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", System.Guid.Empty);
                            inventaire.MvtStockId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MvtStockId", null);
                            inventaire.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MvtComptaMatId", null);
                            inventaire.InventaireFinCpgId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "InventaireFinCpgId", null);
                            inventaire.EstStockParEtatFiscal = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstStockParEtatFiscal", false);
                            inventaire.TypeEdition = dataReader.GetStringValue("TypeEditionId").GetValueOfEnum<TypeEditionEnum>();
                            inventaire.Observations = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Observations", string.Empty);
                        }
                    }
                }
                // Depots are read exactly as in ChargerEntete: empty ids skipped, list created on
                // the first real depot.
                if (businessResult.IsSuccess && inventaire != null)
                {
                    string cdeDepot = "SELECT DepotId FROM GCGestCom.InventaireDepot WHERE DomaineId=@DOMAINEID AND InventaireId=@INVENTAIREID ";
                    using (DataAccessCommand commande = session.CreateSqlCommand(cdeDepot))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDepot.InventaireId.ParameterName, idInventaire));
                        using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var depotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotId", System.Guid.Empty);
                                if (!System.Guid.Empty.Equals(depotId))
                                {
                                    if (inventaire.DepotsId == null)
                                        inventaire.DepotsId = new List<Guid>();
                                    inventaire.DepotsId.Add(depotId);
                                }
                            }
                        }
                    }
                }
                // Lines are read third and only for a found header; each row is mapped by
                // ValoriserInventaireDetail and appended to Details, which is used without a null
                // check and so relies on Inventaire providing the collection.
                if (businessResult.IsSuccess && inventaire != null)
                {
                    // The column list must keep the names ValoriserInventaireDetail reads by name;
                    // a renamed or dropped column here breaks the mapping for every caller of that
                    // helper.
                    string cdeL = "SELECT Id,InventaireId,Dt,SocieteId,ProduitId,DepotId,FamPdtId,VinAlcId,CuveeId,MillesimeId,CondiProduitId,UniteStockId,LotId,EmplacementId,EmbalProduitId,DetentionDroitId,EtatFiscalLogeId,EstPriseEnCompte,QuantiteTheorique,QuantiteInventaire,VolumeTheorique,VolumeInventaire,Centilisation,DegreTheorique,Degre,VolAlcPurTheorique,VolAlcPurInventaire,PmpaTheorique,PmpaInventaire,MvtStockDetailId,MvtComptaMatDetailId" +
                                " FROM GCGestCom.InventaireDetail WHERE DomaineId = @DOMAINEID AND InventaireId=@INVENTAIREID";
                    using (DataAccessCommand commande = session.CreateSqlCommand(cdeL))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.InventaireId.ParameterName, idInventaire));

                        using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                InventaireDetail invDetail = ValoriserInventaireDetail(dataReader);
                                if (invDetail != null) { inventaire.Details.Add(invDetail); }
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess) { session.Complete(); }
            }
            return inventaire;
        }

        #endregion

        #region ChargerInventaireDetail

        /// <summary>
        /// Charge une instance de InventaireDetail en base de données sur exécution d'un SELECT
        /// </summary>
        /// <param name="idInventaireDetail">clef primaire d'InventaireDetail</param>
        /// <returns>Renvoi une instance de type InventaireDetail ou null si aucune instance trouvée pour la clef spécifiée</returns>
        public static InventaireDetail ChargerInventaireDetail(Guid idInventaireDetail, BusinessResult br)
        {
            // Loads one line by its own Id rather than by inventory; null when no line with that
            // Id exists in the domain.
            InventaireDetail ligneInventaire = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                string cdeL = "SELECT Id,InventaireId,Dt,SocieteId,ProduitId,DepotId,FamPdtId,VinAlcId,CuveeId,MillesimeId,CondiProduitId,UniteStockId,LotId,EmplacementId,EmbalProduitId,DetentionDroitId,EtatFiscalLogeId,EstPriseEnCompte,QuantiteTheorique,QuantiteInventaire,VolumeTheorique,VolumeInventaire,Centilisation,DegreTheorique,Degre,VolAlcPurTheorique,VolAlcPurInventaire,PmpaTheorique,PmpaInventaire,MvtStockDetailId,MvtComptaMatDetailId" +
                                " FROM GCGestCom.InventaireDetail WHERE DomaineId = @DOMAINEID AND Id=@ID ";
                using (DataAccessCommand commande = session.CreateSqlCommand(cdeL))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.Id.ParameterName, idInventaireDetail));

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // The mapping is shared with every other line query in this class, so
                            // the line comes back with the same fallbacks for NULL columns.
                            ligneInventaire = ValoriserInventaireDetail(dataReader);
                        }
                    }
                }

                if (br.IsSuccess) { session.Complete(); }
            }
            return ligneInventaire;
        }

        #endregion

        #region ChargerLigneCapsuleInventairePosterieure

        /// <summary>
        /// Charge une instance de InventaireDetail en base de données sur exécution d'un SELECT
        /// </summary>
        /// <param name="dt">La date</param>
        /// <param name="mvtComptaMatDetail">Le détail mouvement de compta matière à contrôler (sans contrôle sur mvtComptaMatDetail.CapsuleQt)</param>
        /// <param name="idMvtComptaMatExclu">L'id du mouvement de compta matière au sien duquel le mvtComptaMatDetail est défini (exclu du traitement)</param>
        /// <returns>Renvoi une instance de type InventaireDetail ou null si aucune instance trouvée</returns>
        public static InventaireDetail ChargerLigneCapsuleInventairePosterieure(DateTime dt, MvtComptaMatDetail mvtComptaMatDetail,
            Guid? idMvtComptaMatExclu, BusinessResult br)
        {
            // Looks for a line of a capsule inventory dated on or after dt that matches the
            // capsule movement line on fiscal entity, capsule type, colour, volume and duty
            // status, leaving out the inventory tied to the excluded compta-matière movement; null
            // when none matches.
            InventaireDetail ligneInventaire = null;
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                // Product gives capsule type, colour and Volume; DepotSociete, joined on the
                // inventory's company, gives the fiscal entity of the line's depot; the inventory
                // header gives date and movement link. TOP 1 stops at the first matching row.
                string cdeL = "SELECT TOP 1 id.Id,InventaireId,id.Dt,id.SocieteId,ProduitId,id.DepotId,id.FamPdtId,VinAlcId,id.CuveeId,id.MillesimeId,id.CondiProduitId,id.UniteStockId,LotId,EmplacementId,id.EmbalProduitId,id.DetentionDroitId,EtatFiscalLogeId,EstPriseEnCompte,QuantiteTheorique,QuantiteInventaire,VolumeTheorique,VolumeInventaire,Centilisation,DegreTheorique,id.Degre,VolAlcPurTheorique,VolAlcPurInventaire,PmpaTheorique,PmpaInventaire,MvtStockDetailId,MvtComptaMatDetailId" +
                                " FROM GCGestCom.InventaireDetail id " +
                                "INNER JOIN GCGestCom.Inventaire i on i.DomaineId=id.DomaineId AND i.Id = id.InventaireId " +
                                "INNER JOIN GCGestCom.Produit p ON id.DomaineId=p.DomaineId AND id.ProduitId = p.Id " +
                                "INNER JOIN GCGestCom.DepotSociete ds on ds.DomaineId=id.DomaineId AND ds.DepotId = id.DepotId AND i.SocieteId =ds.SocieteId " +
                                "WHERE id.DomaineId=@DOMAINEID AND ds.EntrFiscId=@ENTRFISCID AND p.TypeCapsuleId=@TYPECAPSULEID AND p.CouleurCapsuleId=@COULEURCAPSULEID AND p.Volume=@CENTILISATION AND id.DetentionDroitId=@DETENTIONDROITID AND i.MvtComptaMatId<>@MVTCOMPTAMATID AND i.Dt >= @DT ";

                using (DataAccessCommand commande = session.CreateSqlCommand(cdeL))
                {
                    commande.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // An empty or missing fiscal entity id is sent as a NULL parameter rather than
                    // as Guid.Empty.
                    commande.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EntrFisc.EntrFiscId.ParameterName,
                        !mvtComptaMatDetail.EntrFiscId.IsNullOrEmpty() ? (Guid?)mvtComptaMatDetail.EntrFiscId : null);

                    // The date parameter is compared with the header date i.Dt, not with the line
                    // date id.Dt.
                    commande.SetParam(ParametresSQLStock.InventaireDetail.Dt.ParameterName, dt);
                    commande.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.TypeCapsule.TypeCapsuleId.ParameterName, mvtComptaMatDetail.TypeCapsuleId);
                    commande.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.CouleurCapsule.CouleurCapsuleId.ParameterName, mvtComptaMatDetail.CouleurCapsuleId);
                    // The movement's Centilisation is matched against p.Volume, the product's own
                    // volume.
                    commande.SetParam(ParametresSQLDeclarations.MvtComptaMatDetail.Centilisation.ParameterName, mvtComptaMatDetail.Centilisation);
                    commande.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, mvtComptaMatDetail.DetentionDroitId);

                    // Same rule for the excluded movement: empty becomes NULL before it reaches
                    // i.MvtComptaMatId<>@MVTCOMPTAMATID.
                    commande.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName,
                          !idMvtComptaMatExclu.IsNullOrEmpty() ? idMvtComptaMatExclu : null);

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            ligneInventaire = ValoriserInventaireDetail(dataReader);
                        }
                    }
                }

                if (br.IsSuccess) { session.Complete(); }
            }
            return ligneInventaire;
        }

        #endregion

        #region ValoriserInventaireDetail

        /// <summary>
        /// Retourne une instance d'InventaireDetail dont les données proviennent de dataReader
        /// </summary>
        /// <param name="dataReader">DataReader source de la valorisation</param>
        /// <returns>Renvoi l'instance valorisée</returns>
        private static InventaireDetail ValoriserInventaireDetail(IDataReader dataReader)
        {
            // Builds a new line from the current row by column name and returns it; it never
            // returns null, and it does not advance the reader, so callers drive Read themselves.
            InventaireDetail ligneInventaire = new InventaireDetail();

            // Ids and the date fall back to Guid.Empty and the current time when NULL; optional
            // links fall back to null.
            ligneInventaire.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", System.Guid.Empty);
            ligneInventaire.InventaireId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "InventaireId", System.Guid.Empty);
            ligneInventaire.Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "Dt", System.DateTime.Now);
            ligneInventaire.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", System.Guid.Empty);
            ligneInventaire.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "ProduitId", System.Guid.Empty);
            ligneInventaire.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "DepotId", System.Guid.Empty);
            ligneInventaire.FamPdtId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "FamPdtId", null);
            ligneInventaire.VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "VinAlcId", null);
            ligneInventaire.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CuveeId", null);
            ligneInventaire.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MillesimeId", null);
            ligneInventaire.CondiProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CondiProduitId", null);
            // UniteStockId falls back to an empty string, while DetentionDroitId and
            // EtatFiscalLogeId below fall back to null.
            ligneInventaire.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockId", string.Empty);
            ligneInventaire.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "LotId", null);
            ligneInventaire.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "EmplacementId", null);
            ligneInventaire.EmbalProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "EmbalProduitId", null);
            ligneInventaire.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DetentionDroitId", null);
            ligneInventaire.EtatFiscalLogeId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "EtatFiscalLogeId", null);
            ligneInventaire.EstPriseEnCompte = LectureEtConversionDonnees.LitDataReader<Boolean>(dataReader, "EstPriseEnCompte", false);
            // Several property names differ from their columns: QuantiteTheorique and
            // QuantiteInventaire feed QtTheorique and QtInventaire, Volume* feeds Vol*, and the
            // Degre column feeds DegreInventaire.
            ligneInventaire.QtTheorique = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteTheorique", 0);
            ligneInventaire.QtInventaire = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteInventaire", 0);
            // Volumes, centilisation and pure-alcohol volumes stay nullable decimals, while
            // quantities are plain doubles defaulting to 0; the types match the SqlMetaData used
            // when the lines are written back.
            ligneInventaire.VolTheorique = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "VolumeTheorique", null);
            ligneInventaire.VolInventaire = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "VolumeInventaire", null);
            ligneInventaire.Centilisation = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "Centilisation", null);
            ligneInventaire.DegreTheorique = LectureEtConversionDonnees.LitDataReader<double?>(dataReader, "DegreTheorique", null);
            ligneInventaire.DegreInventaire = LectureEtConversionDonnees.LitDataReader<double?>(dataReader, "Degre", null);
            ligneInventaire.VolAlcPurTheorique = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "VolAlcPurTheorique", null);
            ligneInventaire.VolAlcPurInventaire = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "VolAlcPurInventaire", null);
            ligneInventaire.PmpaTheorique = LectureEtConversionDonnees.LitDataReader<double?>(dataReader, "PmpaTheorique", null);
            ligneInventaire.PmpaInventaire = LectureEtConversionDonnees.LitDataReader<double?>(dataReader, "PmpaInventaire", null);
            ligneInventaire.MvtStockDetailId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MvtStockDetailId", null);
            ligneInventaire.MvtComptaMatDetailId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MvtComptaMatDetailId", null);
            return ligneInventaire;
        }

        #endregion

        #region Ajouter

        /// <summary>
        /// Méthode d'ajout d'une d'instance d'inventaire dans recetteNet
        /// </summary>
        /// <param name="inventaire">Instance à ajouter</param>
        public static void Ajouter(Inventaire inventaire, BusinessResult businessResult)
        {
            // Works on a local result that is merged into the caller's businessResult only at the
            // end, so the caller's state does not decide whether this session is completed.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                // Inserts the header with the Id and NrPiece already set on the object; DtSysteme
                // is stamped by the server with CURRENT_TIMESTAMP.
                using (DataAccessCommand commande = session.CreateSqlCommand("INSERT INTO GCGestCom.Inventaire " +
                            "( Id,DomaineId,TypeInventaireId,NrPiece,Dt,DtSysteme,Commentaire,DetentionDroitId,TypeArtInventaireId,EstValorisationPmpa,SocieteId,MvtStockId,MvtComptaMatId,InventaireFinCpgId, EstStockParEtatFiscal,TypeEditionId,Observations ) " +
                            " VALUES (@ID,@DOMAINEID,@TYPEINVENTAIREID,@NRPIECE,@DT,CURRENT_TIMESTAMP,@COMMENTAIRE,@DETENTIONDROITID,@TYPEARTINVENTAIREID,@ESTVALORISATIONPMPA,@SOCIETEID,@MVTSTOCKID,@MVTCOMPTAMATID,@INVENTAIREFINCPGID, @ESTSTOCKPARETATFISCAL, @TYPEEDITIONID, @OBSERVATIONS) "
                    )
                )
                {

                    commande.SetParam("@ID", inventaire.Id);
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    // Enums are stored through GetDataValue, the same value the queries in this
                    // class compare TypeInventaireId and TypeArtInventaireId against.
                    commande.SetParam("@TYPEINVENTAIREID", inventaire.TypeInventaireId.GetDataValue());
                    commande.SetParam("@NRPIECE", inventaire.NrPiece);
                    commande.SetParam("@DT", inventaire.Dt);
                    commande.SetParam("@COMMENTAIRE", inventaire.Commentaire);
                    commande.SetParam("@DETENTIONDROITID", inventaire.DetentionDroitId);
                    commande.SetParam("@TYPEARTINVENTAIREID", inventaire.TypeArtInventaireId.GetDataValue());
                    commande.SetParam("@ESTVALORISATIONPMPA", inventaire.EstValorisationPmpa);
                    commande.SetParam("@SOCIETEID", inventaire.SocieteId);
                    commande.SetParam("@MVTSTOCKID", inventaire.MvtStockId);
                    commande.SetParam("@MVTCOMPTAMATID", inventaire.MvtComptaMatId);
                    commande.SetParam("@INVENTAIREFINCPGID", inventaire.InventaireFinCpgId);
                    commande.SetParam("@ESTSTOCKPARETATFISCAL", inventaire.EstStockParEtatFiscal);
                    commande.SetParam("@TYPEEDITIONID", inventaire.TypeEdition.GetDataValue());
                    commande.SetParam("@OBSERVATIONS", inventaire.Observations);
                    commande.ExecuteNonQuery();
                }

                // Depot rows are inserted after the header in the same session, one INSERT per
                // entry of DepotsId, which is enumerated directly.
                foreach (Guid idDepot in inventaire.DepotsId)
                {
                    AjouterInventaireDepot(inventaire, idDepot, session);
                }

                if (br.IsSuccess) { session.Complete(); }
            }
            // The caller sees any error from the insert session through this merge.
            businessResult.Merge(br);
        }

        /// <summary>
        /// Writes one InventaireDepot row inside the caller's session; there is no existence check,
        /// so the same depot listed twice in DepotsId is inserted twice.
        /// </summary>
        private static void AjouterInventaireDepot(Inventaire inventaire, Guid idDepot, GCDataAccessSession session)
        {
            using (DataAccessCommand commande = session.CreateSqlCommand("INSERT INTO GCGestCom.InventaireDepot " +
                        "( DomaineId,InventaireId,DepotId ) " +
                        " VALUES (@DOMAINEID,@INVENTAIREID,@DEPOTID ) "
                )
            )
            {
                commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                commande.SetParam("@INVENTAIREID", inventaire.Id);
                commande.SetParam("@DEPOTID", idDepot);
                commande.ExecuteNonQuery();
            }
        }

        #endregion

        #region Modifier

        /// <summary>
        /// Méthode de modification d'une instance d'Inventaire dans recetteNet
        /// </summary>
        /// <param name="inventaire">Inventaire à modifier</param>
        public static void Modifier(Inventaire inventaire, BusinessResult businessResult)
        {
            // Same local-result pattern as Ajouter: the session is completed on br, and br is
            // merged into the caller's result at the end.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                // TypeInventaireId and NrPiece are not in the SET list, so an inventory keeps the
                // type and number it was inserted with; DtSysteme is restamped on every update.
                using (DataAccessCommand commande = session.CreateSqlCommand("UPDATE GCGestCom.Inventaire " +
                            "SET Dt=@DT,Commentaire=@COMMENTAIRE,DetentionDroitId=@DETENTIONDROITID,TypeArtInventaireId=@TYPEARTINVENTAIREID,EstValorisationPmpa=@ESTVALORISATIONPMPA,SocieteId=@SOCIETEID,MvtStockId=@MVTSTOCKID,MvtComptaMatId=@MVTCOMPTAMATID,DtSysteme=CURRENT_TIMESTAMP, " +
                            "InventaireFinCpgId=@INVENTAIREFINCPGID, EstStockParEtatFiscal=@ESTSTOCKPARETATFISCAL, TypeEditionId=@TYPEEDITIONID, Observations=@OBSERVATIONS " +
                            "WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                {
                    commande.SetParam("@ID", inventaire.Id);
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@DT", inventaire.Dt);
                    commande.SetParam("@COMMENTAIRE", inventaire.Commentaire);
                    commande.SetParam("@DETENTIONDROITID", inventaire.DetentionDroitId);
                    commande.SetParam("@TYPEARTINVENTAIREID", inventaire.TypeArtInventaireId.GetDataValue());
                    commande.SetParam("@ESTVALORISATIONPMPA", inventaire.EstValorisationPmpa);
                    commande.SetParam("@SOCIETEID", inventaire.SocieteId);
                    commande.SetParam("@MVTSTOCKID", inventaire.MvtStockId);
                    commande.SetParam("@MVTCOMPTAMATID", inventaire.MvtComptaMatId);
                    commande.SetParam("@INVENTAIREFINCPGID", inventaire.InventaireFinCpgId);
                    commande.SetParam("@ESTSTOCKPARETATFISCAL", inventaire.EstStockParEtatFiscal);
                    commande.SetParam("@TYPEEDITIONID", inventaire.TypeEdition.GetDataValue());
                    commande.SetParam("@OBSERVATIONS", inventaire.Observations);
                    commande.ExecuteNonQuery();
                }

                // Depots are replaced wholesale: all existing links are deleted through a helper
                // with its own session and result, merged into br, then the current DepotsId list
                // is inserted again.
                br.Merge(SupprimerInventairesDepots(inventaire.Id));
                foreach (Guid idDepot in inventaire.DepotsId)
                {
                    AjouterInventaireDepot(inventaire, idDepot, session);
                }

                if (br.IsSuccess) { session.Complete(); }
            }
            businessResult.Merge(br);
        }

        #endregion

        #region Supprimer

        /// <summary>
        /// Méthode de suppression d'une d'instance d'Inventaire en fonction de sa clef primaire
        /// </summary>
        /// <param name="idInventaire">clef primaire de l'instance à supprimer</param>
        public static void SupprimerParId(Guid idInventaire, BusinessResult businessResult)
        {
            // Children are removed before the header, and each step runs only while the caller's
            // result still reports success.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                // Lines go first, through a helper with its own session whose result is merged
                // here.
                businessResult.Merge(SupprimerLignesInventaire(idInventaire));

                if (businessResult.IsSuccess)
                {
                    // Depot links are removed next, again through a separately opened session.
                    businessResult.Merge(SupprimerInventairesDepots(idInventaire));
                }

                if (businessResult.IsSuccess)
                {
                    //Suppression du parent
                    string cdeParent = "DELETE FROM GCGestCom.Inventaire WHERE DomaineId = @DOMAINEID AND Id=@ID ";
                    // Only once lines and depot links are gone is the header itself deleted.
                    using (DataAccessCommand commande = session.CreateSqlCommand(cdeParent))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Id.ParameterName, idInventaire));
                        commande.ExecuteNonQuery();
                    }
                }

                if (businessResult.IsSuccess) { session.Complete(); }
            }
        }

        /// <summary>
        /// Removes every depot link of the inventory in its own session and returns that session's
        /// result for the caller to merge.
        /// </summary>
        private static BusinessResult SupprimerInventairesDepots(Guid idInventaire)
        {
            BusinessResult br = new BusinessResult();
            string cdeDepot = "DELETE FROM GCGestCom.InventaireDepot WHERE DomaineId=@DOMAINEID AND InventaireId=@INVENTAIREID";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(cdeDepot))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@INVENTAIREID", idInventaire);
                    commande.ExecuteNonQuery();
                }
                if (br.IsSuccess) { session.Complete(); }
            }
            return br;
        }

        private static BusinessResult SupprimerLignesInventaire(Guid idInventaire)
        {
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                // Removes every line of the inventory within the current domain.
                string cdeLigne = "DELETE FROM GCGestCom.InventaireDetail " +
                                    "WHERE InventaireId=@INVENTAIREID AND DomaineId=@DOMAINEID";
                using (DataAccessCommand commande = session.CreateSqlCommand(cdeLigne))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.InventaireId.ParameterName, idInventaire));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    commande.ExecuteNonQuery();
                }

                // Targets MvtStockMetierDetail rows whose Id equals the Id of an InventaireDetail
                // row of this inventory, the same key AjouterContenantInventaireDetail uses to
                // load containers for a line.
                using (DataAccessCommand commande = session.CreateSqlCommand("DELETE msmd FROM GCGestCom.MvtStockMetierDetail msmd JOIN GCGestCom.InventaireDetail inv on msmd.DomaineId = inv.DomaineId AND msmd.Id = inv.Id WHERE msmd.DomaineId = @DOMAINEID AND inv.InventaireId=@INVENTAIREID"))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.InventaireId.ParameterName, idInventaire));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    commande.ExecuteNonQuery();
                }
                if (br.IsSuccess) { session.Complete(); }
            }
            return br;
        }

        #endregion

        #region SupprimerFKMvtComptaMatId
        /// <summary>
        /// Detaches the inventory from its compta-matière movement in one session: the header link,
        /// the link of each of its lines, and the link held by its stock movement.
        /// </summary>
        public static void SupprimerFKMvtComptaMatId(Inventaire inventaire, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                string cde = "UPDATE GCGestCom.Inventaire SET MvtComptaMatId=NULL WHERE DomaineId = @DOMAINEID AND Id=@ID";
                using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Id.ParameterName, inventaire.Id));
                    commande.ExecuteNonQuery();
                }

                // Covers every line of the inventory, not only the lines listed in the object
                // passed in.
                string cdeLigne = "UPDATE GCGestCom.InventaireDetail SET MvtComptaMatDetailId=NULL WHERE DomaineId = @DOMAINEID AND InventaireId=@INVENTAIREID";
                using (DataAccessCommand commande = session.CreateSqlCommand(cdeLigne))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.InventaireId.ParameterName, inventaire.Id));
                    commande.ExecuteNonQuery();
                }

                // The stock movement is taken from the MvtStockId held by the object passed in,
                // not re-read from the database; with no MvtStockId this third update is skipped.
                if (inventaire.MvtStockId.HasValue)
                {
                    string cdeMvt = "UPDATE GCGestCom.MvtStock SET MvtComptaMatId=NULL WHERE DomaineId = @DOMAINEID AND Id=@ID";
                    using (DataAccessCommand commande = session.CreateSqlCommand(cdeMvt))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@ID", inventaire.MvtStockId.Value));
                        commande.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess) { session.Complete(); }
            }
        }
        #endregion

        #region SupprimerFKInventaireFinCampagne
        /// <summary>
        /// Clears the link to an end-of-campaign inventory; when the object has no
        /// InventaireFinCpgId, no session is opened and nothing runs.
        /// </summary>
        public static void SupprimerFKInventaireFinCampagne(Inventaire inventaire, BusinessResult br)
        {
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(inventaire.InventaireFinCpgId))
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
                {
                    string cde = "UPDATE GCGestCom.Inventaire SET InventaireFinCpgId=NULL WHERE DomaineId = @DOMAINEID AND Id=@ID";
                    using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                    {
                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Id.ParameterName, inventaire.Id));
                        commande.ExecuteNonQuery();
                    }
                    if (br.IsSuccess) { session.Complete(); }
                }
            }
        }
        #endregion

        #region SupprimerFKMvtStockDetailId
        /// <summary>
        /// Clears the stock-movement link on every line of the inventory while leaving the header's
        /// MvtStockId as it is.
        /// </summary>
        public static void SupprimerFKMvtStockDetailId(Guid idInventaire, BusinessResult br)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                string cdeLigne = "UPDATE GCGestCom.InventaireDetail SET MvtStockDetailId=NULL WHERE DomaineId = @DOMAINEID AND InventaireId= @INVENTAIREID ";
                using (DataAccessCommand commande = session.CreateSqlCommand(cdeLigne))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.InventaireId.ParameterName, idInventaire));
                    commande.ExecuteNonQuery();
                }
                if (br.IsSuccess) { session.Complete(); }
            }
        }
        #endregion

        #region MettreAJourSuiteValorisation

        /// <summary>
        /// Met à jour le PMPA de l'inventaire actuel
        /// </summary>
        /// <param name="ligneInventaire">Ligne d'inventaire devant être mise à jour</param>
        public static void MettreAJourSuiteValorisation(InventaireDetail ligneInventaire, double pmpa, BusinessResult br)
        {
            // Writes the same PMPA into both the theoretical and the counted value of one line,
            // then carries it to the linked stock-movement line when there is one.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand("UPDATE GCGestCom.InventaireDetail " +
                                                                    "SET PmpaTheorique=@PMPA, PmpaInventaire=@PMPA " +
                                                                    "WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                {
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, ligneInventaire.Id);
                    // The value is passed as a double? to SqlParameterHelper; the single @PMPA
                    // parameter feeds both columns of the SET.
                    commande.Parameters.Add(SqlParameterHelper.GetParameter("@PMPA", (double?)pmpa));
                    commande.ExecuteNonQuery();
                }

                // A line without a stock movement, or with an empty link, has only its own PMPA
                // changed.
                if (!ligneInventaire.MvtStockDetailId.IsNullOrEmpty())
                {
                    using (DataAccessCommand commande = session.CreateSqlCommand("UPDATE GCGestCom.MvtStockDetail " +
                                                                    "SET PrixUnitaire=@PMPA " +
                                                                    "WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                    {

                        commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // The Id parameter here is the movement line's Id, so the UPDATE targets
                        // MvtStockDetail, not the inventory line.
                        commande.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, ligneInventaire.MvtStockDetailId);
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@PMPA", (double?)pmpa));
                        commande.ExecuteNonQuery();
                    }
                }

                if (br.IsSuccess) { session.Complete(); }
            }
        }
        #endregion

        #region ChargerListe

        /// <summary>
        /// Lists inventories of one type with only Id, number, date and comment; the query has no
        /// ORDER BY, so rows come back in whatever order SQL Server returns them.
        /// </summary>
        public static List<InventaireListe> ChargerListe(StockCst.TypeInventaireEnum typeInventaire, BusinessResult businessResult)
        {
            List<InventaireListe> result = new List<InventaireListe>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                string cde = " SELECT Id,NrPiece,Dt,Commentaire FROM GCGestCom.Inventaire WHERE DomaineId=@DOMAINEID AND TypeInventaireId=@TYPEINVENTAIREID";
                using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeInventaireId.ParameterName, typeInventaire.GetDataValue()));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            InventaireListe inventaire = new InventaireListe();
                            inventaire.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", System.Guid.Empty);
                            inventaire.NrPiece = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "NrPiece", 0);
                            inventaire.Dt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "Dt", System.DateTime.Now);
                            inventaire.Commentaire = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Commentaire", string.Empty);
                            result.Add(inventaire);
                        }
                    }
                }

                if (businessResult.IsSuccess) { session.Complete(); }
            }
            return result;
        }

        #endregion

        #region ChargerListeProduits

        public static List<CalculStockResultat> ChargerListeProduits(StockCst.StockTypeArticleEnum typeArticles, List<Guid> listeProduitId,
            bool modeERP, bool modeCuve, bool estConcerneBourbes, BusinessResult businessResult)
        {
            // The session is built on businessResult, so a missing result is refused before
            // anything is opened.
            Lanlavik.Requires.NotNull(businessResult, "businessResult");
            List<CalculStockResultat> listeResultat = new List<CalculStockResultat>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                //Construction de la requête
                StringBuilder sbReq = new StringBuilder();
                List<SqlParameter> listeParametres = new List<SqlParameter>();
                // The builder appends the SQL and fills listeParametres with the values for the
                // placeholders it chose; the fixed placeholders are set later by
                // RenseignerParametreChargerListeProduits, so the two methods have to be kept in
                // step.
                ConstruireRequeteChargerListeProduit(sbReq, typeArticles, listeParametres, listeProduitId, modeCuve, modeERP, estConcerneBourbes);

                using (DataAccessCommand commande = session.CreateSqlCommand(sbReq.ToString()))
                {
                    // Passes listeProduitId and estConcerneBourbes again so the parameters match
                    // the optional product join and the optional BOURBES filter written by the
                    // builder.
                    RenseignerParametreChargerListeProduits(commande, listeProduitId, estConcerneBourbes, listeParametres);

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            CalculStockResultat resultat = new CalculStockResultat();
                            resultat.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
                            resultat.FamPdtId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "FamPdtId", Guid.Empty);
                            resultat.VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "VinAlcId", null);
                            resultat.TypeVinAlcId = LectureEtConversionDonnees.LitDataReader<int?>(dataReader, "TypeVinAlcId", null);
                            resultat.QualiteAlcId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "QualiteAlcId", null);
                            resultat.EstMillesime = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstMillesime", false);
                            resultat.CondiId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CondiProduitId", null);
                            resultat.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CuveeId", null);
                            resultat.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MillesimeId", null);
                            resultat.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockId", string.Empty);
                            resultat.EmbalProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "EmbalProduitId", null);
                            resultat.Centilisation = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "Centilisation", null);
                            resultat.CondiLoge = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstLoge", false);
                            resultat.GestionStockLot = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "GestionStockLot", false);
                            resultat.Visibilite = LectureEtConversionDonnees.LitDataReader<Int32>(dataReader, "Visibilite", 0);
                            resultat.CouleurCapsuleId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CouleurCapsuleId", string.Empty);
                            // The taxable category is derived from the capsule colour for every
                            // row, including rows whose colour was NULL and was read as an empty
                            // string.
                            resultat.CategPdtImposable = CapsuleRules.RenvoyerCategPdtImposableCapsule(resultat.CouleurCapsuleId);

                            // The fiscal label of the wine or alcohol is read only to feed the
                            // pure-alcohol test below; it is not stored on the result.
                            string dematLibFiscalId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DRMDematLibelleFiscalId", null);
                            // Stock totals start at zero: quantity for every product, volume only
                            // for products linked to a wine or alcohol, pure-alcohol volume only
                            // when VinAlcRules says it applies.
                            resultat.QtStockFin = 0;
                            if (!resultat.VinAlcId.IsNullOrEmpty())
                            {
                                // The Degre column exists only in the VinAlc version of the query,
                                // and this read is reached only when the family has a VinAlcId.
                                resultat.Degre = LectureEtConversionDonnees.LitDataReader<double?>(dataReader, "Degre", null);
                                resultat.VolStockFin = 0;
                                // A missing degree becomes 0; for example a bulk wine whose
                                // millesime degree and non-millesime degree are both NULL ends up
                                // with Degre 0.
                                if (resultat.Degre == null) { resultat.Degre = 0; }
                            }
                            // TypeVinAlcId is tested for null first, so families without a wine or
                            // alcohol type never get a pure-alcohol volume.
                            if (resultat.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(resultat.TypeVinAlcId, resultat.QualiteAlcId, dematLibFiscalId))
                            {
                                resultat.VolAlcPurStockFin = 0;
                            }
                            listeResultat.Add(resultat);
                        }
                    }
                }

                if (businessResult.IsSuccess) { session.Complete(); }
            }

            return listeResultat;
        }

        private static void ConstruireRequeteChargerListeProduit(StringBuilder sbReq, StockCst.StockTypeArticleEnum typeArticles,
            List<SqlParameter> listeParametres, List<Guid> listeProduitId, bool modeCuve, bool modeERP, bool estConcerneBourbes)
        {
            // Centilisation prefers the volume of the packaging product C and falls back to the
            // product's own volume when there is no packaging or it has none.
            sbReq.Append("SELECT P.Id,P.FamPdtId,F.VinAlcId,V.TypeVinAlcId,V.QualiteAlcId, V.DRMDematLibelleFiscalId ,V.EstMillesime,P.CondiProduitId,P.CuveeId,P.MillesimeId,P.UniteStockId,P.EmbalProduitId,ISNULL(C.Volume,P.Volume) as Centilisation,C.EstLoge,P.Visibilite, P.CouleurCapsuleId ");

            // Lot : si c'est du vrac, facteLot pour vrac, facteLot pour gestion g/g et tire-bouche est utilisé sinon facteLot de la famille est utilisé
            sbReq.Append(",CASE P.TypeProduitId WHEN @TYPEPRODUITVRAC THEN " +
                            "CASE P.UniteStockId WHEN @UNITESTOCKVO THEN F.StockDetailLotVrac " +
                                                "ELSE F.StockDetailLotTirBou " +
                            " END  ELSE P.GestionStockLot END AS GestionStockLot");
            // For VinAlc lists the degree is chosen per product: a bulk product of a millesime
            // wine takes the millesime degree, then the non-millesime degree when that is NULL; a
            // non-millesime bulk takes the non-millesime degree; any other product keeps its own
            // Degre.
            if (typeArticles == StockCst.StockTypeArticleEnum.VinAlc)
            {
                sbReq.Append(",CASE P.TypeProduitId WHEN @TYPEPRODUITVRAC THEN CASE V.EstMillesime WHEN 1 THEN ISNULL(VM.Degre, V.DegreNonMillesime) ELSE V.DegreNonMillesime END ELSE P.Degre END AS Degre ");
            }

            sbReq.Append(" FROM GCGestCom.Produit P ");
            sbReq.Append("INNER JOIN GCGestCom.FamPdt F ON F.DomaineId=P.DomaineId AND F.Id=P.FamPdtId ");
            // LEFT JOIN keeps products with no packaging product; their C columns, and so
            // C.EstLoge, come back NULL.
            sbReq.Append("LEFT JOIN GCGestCom.Produit C ON C.DomaineId=P.DomaineId AND C.Id=P.CondiProduitId ");
            sbReq.Append("LEFT JOIN GCComptaMat.VinAlc V ON V.DomaineId=F.DomaineId AND V.Id=F.VinAlcId ");
            if (typeArticles == StockCst.StockTypeArticleEnum.VinAlc)
            {
                // The millesime join is added only for VinAlc because only that branch selects
                // VM.Degre.
                sbReq.Append("LEFT JOIN GCComptaMat.VinEtAlcoolMillesime VM on VM.VinAlcId=V.Id and V.DomaineId=F.DomaineId AND VM.MillesimeId=P.MillesimeId ");
            }
            // With an explicit product list the result is narrowed by joining the table-valued
            // @PDTIDS; with no list, no join is written and @PDTIDS is never set.
            if(!EnumerableHelper.IsNullOrEmpty(listeProduitId))
            {
                sbReq.Append("INNER JOIN @PDTIDS PDTIDS ON PDTIDS.Id = P.Id ");
            }
            // @TYPEFAMPDTID is referenced unconditionally here, and each of the three branches
            // below adds a value for it.
            sbReq.Append("WHERE F.DomaineId=@DOMAINEID AND F.TypeFamPdtId=@TYPEFAMPDTID ");

            //Filtrage type de produit
            if (typeArticles == StockCst.StockTypeArticleEnum.VinAlc)
            {
                //Filtrage famille vins et alcools
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEFAMPDTID", ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL));
                // Wine and alcohol inventories cover sellable, non-sellable and bulk products.
                sbReq.Append("AND (P.TypeProduitId=@TYPEPRODUITID0 OR P.TypeProduitId=@TYPEPRODUITID1 OR P.TypeProduitId=@TYPEPRODUITID2) ");
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID0", ProduitCst.TypeProduit.COMMERCIALISABLE));
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID1", ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID2", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
            }
            else if (typeArticles == StockCst.StockTypeArticleEnum.Capsules)
            {
                //Filtrage famille articles
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEFAMPDTID", ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE));

                //Filtrage type produit Article
                sbReq.Append("AND P.TypeProduitId=@TYPEPRODUITID0 ");
                // Capsule inventories keep only products of type CAPSULE.
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID0", ProduitCst.TypeProduit.CAPSULE));

                //Filtrage type capsule
                sbReq.Append("AND P.TypeCapsuleId<>@TYPECAPSULE ");
                // Capsules of the Methode type are left out, compared through the enum's data
                // value.
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPECAPSULE", ParametreCst.TypeCapsuleEnum.Methode.GetDataValue()));

                //Filtrage couleur capsule
                sbReq.Append("AND P.CouleurCapsuleId NOT IN (@COULEURCAPSULE0,@COULEURCAPSULE1,@COULEURCAPSULE2) ");
                // Three capsule colour codes are left out by NOT IN.
                listeParametres.Add(SqlParameterHelper.GetParameter("@COULEURCAPSULE0", ParametreCst.CouleurCapsuleCode.Rouge));
                listeParametres.Add(SqlParameterHelper.GetParameter("@COULEURCAPSULE1", ParametreCst.CouleurCapsuleCode.JauneOr));
                listeParametres.Add(SqlParameterHelper.GetParameter("@COULEURCAPSULE2", ParametreCst.CouleurCapsuleCode.Blanche));
            }
            else
            {
                //Filtrage famille articles
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEFAMPDTID", ProduitCst.FamArtTypeFamille.FAMILLE_ARTICLE));

                //Filtrage type produit Article
                string typeProduitIn;
                // The article list depends on the two modes: cuve without ERP gives
                // CONDITIONNEMENT, EMBALLAGE, the two cuve product types and, since modeCuve is
                // set, MATIERE_SECHE and CUVE_PRODUIT_ENTRETIEN, six types; neither mode gives the
                // seven types of the else branch plus the two cuve types, nine in all.
                if (modeCuve && !modeERP)
                {
                    //on inverse pour ne pas avoir des articles avec VolCentilisation à 1(cf docuware 511387)
                    typeProduitIn = "AND (P.TypeProduitId=@TYPEPRODUITID0 OR P.TypeProduitId=@TYPEPRODUITID1 ";
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID0", ProduitCst.TypeProduit.CONDITIONNEMENT));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID1", ProduitCst.TypeProduit.EMBALLAGE));
                }
                else
                {
                    // The opening parenthesis is left open here; it is closed further down, either
                    // with the extra types or with a lone ")".
                    typeProduitIn = " AND (P.TypeProduitId=@TYPEPRODUITID0 OR P.TypeProduitId=@TYPEPRODUITID1 OR P.TypeProduitId=@TYPEPRODUITID2 " +
                                    " OR P.TypeProduitId=@TYPEPRODUITID3 OR P.TypeProduitId=@TYPEPRODUITID4 OR P.TypeProduitId=@TYPEPRODUITID5 OR P.TypeProduitId=@TYPEPRODUITID6 ";
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID0", ProduitCst.TypeProduit.COMMERCIALISABLE));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID1", ProduitCst.TypeProduit.EMBALLAGE));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID2", ProduitCst.TypeProduit.CONDITIONNEMENT));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID3", ProduitCst.TypeProduit.CAPSULE));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID4", ProduitCst.TypeProduit.PALETTE));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID5", ProduitCst.TypeProduit.NON_COMMERCIALISABLE));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID6", ProduitCst.TypeProduit.PRODUIT_DERIVE));
                }
                // The additional and oenological cuve product types are added in every article
                // case.
                typeProduitIn += " OR P.TypeProduitId=@TYPEPRODUITID10 OR P.TypeProduitId = @TYPEPRODUITID7 ";
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID10", ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL));
                listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID7", ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE));

                // La matière sèche et le produit d'entretien ne sont pas disponible en Gestion de Cuve
                if (modeERP || modeCuve)
                {
                    // This branch also closes the parenthesis opened by typeProduitIn; both modes
                    // true gives the seven standard types, the two cuve types and these two,
                    // eleven in all.
                    typeProduitIn += " OR P.TypeProduitId=@TYPEPRODUITID8 OR P.TypeProduitId=@TYPEPRODUITID9) ";
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID8", ProduitCst.TypeProduit.MATIERE_SECHE));
                    listeParametres.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITID9", ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN));
                }
                else
                {
                    // Without either mode, only the parenthesis is closed, so MATIERE_SECHE and
                    // CUVE_PRODUIT_ENTRETIEN stay out of the list.
                    typeProduitIn += ")";
                }

                sbReq.Append(typeProduitIn);
            }
            //Filtrage visibilite
            if (!EnumerableHelper.IsNullOrEmpty(listeProduitId))
            {
                // An explicit product list accepts any visibility except 2; without a list only
                // products with visibility 0 are returned.
                sbReq.Append("AND P.Visibilite <> 2 ");
            }
            else
            {
                sbReq.Append("AND P.Visibilite =0 ");
            }
            // Products without a stock unit are never listed.
            sbReq.Append("AND P.UniteStockId IS NOT NULL ");
            // The VCI product is always excluded by code; BOURBES is excluded too unless the
            // caller says it is concerned.
            sbReq.Append("AND P.Code <> @PRODUITDERIVEID_VCI ");

            if (!estConcerneBourbes)
            {
                sbReq.Append("AND P.Code <> @PRODUITDERIVEID_BOURBES ");
            }
            // Domain filter on the product itself, in addition to the family filter in the WHERE
            // above.
            sbReq.Append("AND P.DomaineId=@DOMAINEID");
        }

        /// <summary>
        /// Sets the parameters whose placeholders ConstruireRequeteChargerListeProduit writes in
        /// every case, plus the two conditional ones, then adds the values the builder collected.
        /// </summary>
        private static void RenseignerParametreChargerListeProduits(DataAccessCommand command, List<Guid> listeProduitId, bool estConcerneBourbes, List<SqlParameter> listeParametres)
        {
            if (!EnumerableHelper.IsNullOrEmpty(listeProduitId))
            {
                // The @PDTIDS table is filled only under the same non-empty test that wrote the
                // join in the query text.
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeProduitId, command, "@PDTIDS", false);
            }
            command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITVRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
            command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKVO", StockCst.UniteStockCode.Volume));
            command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITDERIVEID_VCI", ProduitCst.CodeProduitCst.VCI));
            if (!estConcerneBourbes)
            {
                // Added under the same !estConcerneBourbes test that wrote the BOURBES condition,
                // so the placeholder and its value appear together.
                command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITDERIVEID_BOURBES", ProduitCst.CodeProduitCst.BOURBES));
            }

            // Each parameter the builder collected is added once, since every branch of the
            // builder adds a given name only once.
            if (listeParametres.Count > 0)
            {
                foreach (SqlParameter param in listeParametres)
                {
                    command.Parameters.Add(param);
                }
            }
        }

        #endregion

        #region ExisteInventairePosterieur

        /// <summary>
        /// Vérifie si un l'inventaire spécifié en paramètre est posterieur à un autre inventaire
        /// </summary>
        /// <param name="date">Inventaire à vérifié</param>
        /// <param name="societeId">La société de l'inventaire</param>
        /// <param name="idMvtStockExclu">Identifiant du mouvement de stock à exclure du contrôle</param>
        /// <param name="businessResult">le résultat de l'exécution de la méthode</param>
        /// <returns>True si un inventaire postérieur existe</returns>
        public static bool ExisteInventairePosterieur(DateTime date, Guid societeId,
                                                    Guid? idMvtStockExclu, BusinessResult businessResult)
        {
            // Answers whether the company has any inventory dated on or after date, whatever its
            // article type or inventory type.
            bool result = false;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                StringBuilder sb = new StringBuilder();
                // The IF EXISTS ... SELECT 1 ELSE SELECT 0 shape always yields a single scalar,
                // read below as a count.
                sb.Append("IF EXISTS (");
                // The comparison is inclusive: an inventory on the same date as date counts as
                // later.
                sb.Append("SELECT TOP 1 Id FROM GCGestCom.Inventaire WHERE DomaineId=@DOMAINEID AND SocieteId=@SOCIETEID AND Dt >= @DATE_FIN ");
                // When an excluded stock movement is given, headers linked to it are ignored;
                // under SQL comparison rules a header whose MvtStockId is NULL also fails
                // MvtStockId<>@MVTSTOCKID.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
                {
                    sb.Append(" AND MvtStockId<>@MVTSTOCKID");
                }
                sb.Append(") SELECT 1 ELSE SELECT 0");

                string commandeText = sb.ToString();
                using (DataAccessCommand commande = session.CreateSqlCommand(commandeText))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter("@DATE_FIN", date));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.SocieteId.ParameterName, societeId));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // Added under the same test that wrote the exclusion clause, so the
                    // placeholder and its value go together.
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.MvtStockId.ParameterName, idMvtStockExclu));
                    }

                    // A NULL scalar counts as 0, giving false.
                    int nombreLigne = commande.ExecuteScalar().CommandResultAsInt ?? 0;
                    result = nombreLigne > 0;
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region ExisteInventaireVAPosterieurAutreEtatFiscal
        /// <summary>
        /// Looks for a strictly later inventory of the same company and article type whose
        /// stock-by-fiscal-state flag differs from this one's and that shares a depot or a fiscal
        /// entity with it; when one is found, an error naming its number is added to br and true is
        /// returned.
        /// </summary>
        public static bool ExisteInventaireVAPosterieurAutreEtatFiscal(Inventaire inventaire, BusinessResult br)
        {
            bool result = false;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                // A later inventory qualifies either when one of its depots is also a depot of
                // this inventory, or when its depot belongs to a fiscal entity, EntrFiscId not
                // NULL, that one of this inventory's depots also belongs to within the same
                // company.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 I.NrPiece FROM GCGestCom.Inventaire I " +
                                                                            " inner Join GCGestCom.InventaireDepot ID on ID.DomaineId = I.DomaineId AND ID.InventaireId=I.Id " +
                                                                            " inner join Gcgestcom.DepotSociete DS on DS.DomaineId = I.DomaineId and DS.SocieteId=@SOCIETEID AND DS.DepotId=ID.DepotId" +
                                                                            " WHERE I.DomaineId=@DOMAINEID AND I.Dt > @DT AND I.SocieteId=@SOCIETEID" +
                                                                            " and I.TypeArtInventaireId=@TYPEARTINVENTAIREID and I.EstStockParEtatFiscal<>@ESTSTOCKPARETATFISCAL " +
                                                                            " AND (EXISTS(" +
                                                                            "   Select ID1.InventaireId From GCGestCom.InventaireDepot  ID1 Where ID.DomaineId=ID1.DomaineId and ID1.DepotId=ID.DepotId AND ID1.InventaireId=@ID " +
                                                                            " )" +
                                                                            " OR" +
                                                                            " (DS.EntrFiscId IS NOT NULL " +
                                                                            "  AND " +
                                                                            "  EXISTS(Select ID1.InventaireId From" +
                                                                            "  GCGestCom.InventaireDepot  ID1" +
                                                                            "  INNER Join GCGestCom.DepotSociete DS1 on DS1.DomaineId=ID1.DomaineId AND DS1.SocieteId=@SOCIETEID AND DS1.DepotId=ID1.DepotId" +
                                                                            "  Where" +
                                                                            "  ID1.DomaineId=@DOMAINEID and DS1.EntrFiscId=DS.EntrFiscId AND ID1.InventaireId=@ID)" +
                                                                            ") )"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Id.ParameterName, inventaire.Id));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.SocieteId.ParameterName, inventaire.SocieteId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Dt.ParameterName, inventaire.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.EstStockParEtatFiscal.ParameterName, inventaire.EstStockParEtatFiscal));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeArtInventaireId.ParameterName,
                        inventaire.TypeArtInventaireId.GetDataValue()));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // The violation carries the piece number of the first row returned;
                            // TOP 1 has no ORDER BY, so which later inventory is named is not
                            // fixed.
                            int nrPieceInventairePostVAEtatFiscal = LectureEtConversionDonnees.LitDataReader<Int32>(dataReader, "NrPiece", 0);
                            br.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.InventairePosterieurAutreEtatFiscal, BusinessViolationLevel.Error,
                                BusinessErrorResGestionCom.Inventaire.InventairePosterieurAutreEtatFiscal, nrPieceInventairePostVAEtatFiscal);

                            result = true;
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion

        #region ChargerIdPremierInventairePosterieur

        /// <summary>
        /// Renvoie l'id du premier inventaire postérieur à la date spécifiée
        /// </summary>
        /// <param name="date">Inventaire à vérifié</param>
        /// <param name="societeId">La société de l'inventaire</param>
        /// <param name="typeArticles">Gestion inventaire sur Volume ou Quantité</param>
        /// <param name="idMvtStockExclu">Identifiant du mouvement de stock à exclure du contrôle</param>
        /// <param name="businessResult">le résultat de l'exécution de la méthode</param>
        /// <returns>L'id de l'inventaire trouvé ou Guid.Empty</returns>
        public static Guid ChargerIdPremierInventairePosterieur(DateTime date, Guid societeId, StockCst.StockTypeArticleEnum typeArticles,
                                                                       Guid? idMvtStockExclu, BusinessResult businessResult)
        {
            // Returns the earliest inventory of the company and article type dated on or after
            // date, or Guid.Empty when there is none.
            Guid inventaireId = Guid.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT TOP 1 Id FROM GCGestCom.Inventaire WHERE Dt >= @DATE_FIN AND SocieteId=@SOCIETEID AND TypeArtInventaireId=@TYPEARTINVENTAIREID AND DomaineId=@DOMAINEID ");
                // Same optional stock-movement exclusion as in ExisteInventairePosterieur, under
                // the same test for text and parameter.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
                {
                    sb.Append(" AND MvtStockId<>@MVTSTOCKID");
                }
                // ORDER BY Dt with TOP 1 picks the earliest matching date; two inventories on that
                // same date give no fixed winner.
                sb.Append(" ORDER BY Dt");

                string commandeText = sb.ToString();
                using (DataAccessCommand commande = session.CreateSqlCommand(commandeText))
                {
                    commande.Parameters.Add(SqlParameterHelper.GetParameter("@DATE_FIN", date));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.SocieteId.ParameterName, societeId));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeArtInventaireId.ParameterName, typeArticles.GetDataValue()));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.MvtStockId.ParameterName, idMvtStockExclu));
                    }

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            inventaireId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return inventaireId;
        }

        #endregion

        #region ExisteLigneInventairePosterieure

        /// <summary>
        /// Returns the Id of the earliest counted line in VueSituationStockInvent, dated on or
        /// after dt, matching the stock line's company, depot, product and unit and each of its
        /// optional dimensions that is set; null when no line matches.
        /// </summary>
        public static Guid? ExisteLigneInventairePosterieure(DateTime dt, Stock stockMvtStockDetail, Guid? idMvtStockExclu, bool inventaireValorise, BusinessResult businessResult)
        {
            Guid? resultat = null;
            string cde = "SELECT TOP 1 VueSituationStockInvent.Id FROM GCGestCom.VueSituationStockInvent ";
            // The Inventaire header is joined only when a condition needs it: excluding a stock
            // movement or keeping only valued inventories.
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu) || inventaireValorise)
            {
                cde += " INNER JOIN GCGestCom.Inventaire ON Inventaire.Id=VueSituationStockInvent.InventaireId AND Inventaire.DomaineId=VueSituationStockInvent.DomaineId ";
            }
            cde += "WHERE VueSituationStockInvent.DomaineId=@DOMAINEID AND VueSituationStockInvent.EstPriseEnCompte=@ESTPRISEENCOMPTE AND VueSituationStockInvent.Dt >= @DT " +
                    "AND VueSituationStockInvent.SocieteId=@SOCIETEID AND VueSituationStockInvent.DepotId=@DEPOTID AND VueSituationStockInvent.ProduitId=@PRODUITID AND VueSituationStockInvent.UniteStockId=@UNITESTOCKID ";

            // An unset dimension adds no condition, so it matches any value in the view, including
            // NULL, rather than only lines where that dimension is empty.
            if (!stockMvtStockDetail.CondiProduitId.IsNullOrEmpty())
            {
                cde += "AND VueSituationStockInvent.CondiProduitId=@CONDIPRODUITID ";
            }
            if (!stockMvtStockDetail.CuveeId.IsNullOrEmpty())
            {
                cde += "AND VueSituationStockInvent.CuveeId=@CUVEEID ";
            }
            if (!string.IsNullOrEmpty(stockMvtStockDetail.DetentionDroitId))
            {
                cde += "AND VueSituationStockInvent.DetentionDroitId=@DETENTIONDROITID ";
            }
            if (!stockMvtStockDetail.EmplacementId.IsNullOrEmpty())
            {
                cde += "AND VueSituationStockInvent.EmplacementId=@EMPLACEMENTID ";
            }
            if (!string.IsNullOrEmpty(stockMvtStockDetail.EtatFiscalLogeId))
            {
                cde += "AND VueSituationStockInvent.EtatFiscalLogeId=@ETATFISCALLOGEID ";
            }
            if (!stockMvtStockDetail.LotId.IsNullOrEmpty())
            {
                cde += "AND VueSituationStockInvent.LotId=@LOTID ";
            }
            if (!stockMvtStockDetail.MillesimeId.IsNullOrEmpty())
            {
                cde += "AND VueSituationStockInvent.MillesimeId=@MILLESIMEID ";
            }
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
            {
                cde += " AND Inventaire.MvtStockId<>@MVTSTOCKID ";
            }
            if (inventaireValorise)
            {
                // With inventaireValorise the filter is on EstValorisationPmpa, set to true by the
                // parameter method.
                cde += " AND Inventaire.EstValorisationPmpa=@ESTVALORISATIONPMPA ";
            }
            cde += "ORDER BY VueSituationStockInvent.Dt";

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(InventaireDAL)))
            {

                using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                {
                    // ExisteLigneInventaireParametresCommande repeats each condition test made
                    // above, so every placeholder written here gets its value.
                    ExisteLigneInventaireParametresCommande(commande, dt, stockMvtStockDetail, idMvtStockExclu, inventaireValorise);

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // A NULL Id would come back as Guid.Empty rather than null, since the
                            // fallback passed is Guid.Empty.
                            resultat = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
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
        /// Public so the same parameter set can be built outside this class; the tests here must
        /// stay identical to the clauses written in ExisteLigneInventairePosterieure, and
        /// EstPriseEnCompte is always true.
        /// </summary>
        public static void ExisteLigneInventaireParametresCommande(DataAccessCommand command, DateTime dt, Stock stockMvtStockDetail, Guid? idMvtStockExclu, bool inventaireValorise)
        {
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.Dt.ParameterName, dt));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.SocieteId.ParameterName, stockMvtStockDetail.SocieteId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.ProduitId.ParameterName, stockMvtStockDetail.ProduitId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DepotId.ParameterName, stockMvtStockDetail.DepotId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.UniteStockId.ParameterName, stockMvtStockDetail.UniteStockId));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.EstPriseEnCompte.ParameterName, true));

            if (!stockMvtStockDetail.CondiProduitId.IsNullOrEmpty())
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.CondiProduitId.ParameterName, stockMvtStockDetail.CondiProduitId));
            }
            if (!stockMvtStockDetail.CuveeId.IsNullOrEmpty())
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.CuveeId.ParameterName, stockMvtStockDetail.CuveeId));
            }
            if (!string.IsNullOrEmpty(stockMvtStockDetail.DetentionDroitId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DetentionDroitId.ParameterName, stockMvtStockDetail.DetentionDroitId));
            }
            if (!stockMvtStockDetail.EmplacementId.IsNullOrEmpty())
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.EmplacementId.ParameterName, stockMvtStockDetail.EmplacementId));
            }
            if (!string.IsNullOrEmpty(stockMvtStockDetail.EtatFiscalLogeId))
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.EtatFiscalLogeId.ParameterName, stockMvtStockDetail.EtatFiscalLogeId));
            }
            if (!stockMvtStockDetail.LotId.IsNullOrEmpty())
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.LotId.ParameterName, stockMvtStockDetail.LotId));
            }
            if (!stockMvtStockDetail.MillesimeId.IsNullOrEmpty())
            {
                command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.MillesimeId.ParameterName, stockMvtStockDetail.MillesimeId));
            }
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
            {
                command.SetParam(ParametresSQLStock.Inventaire.MvtStockId.ParameterName, idMvtStockExclu);
            }
            if (inventaireValorise)
            {
                command.SetParam(ParametresSQLStock.Inventaire.EstValorisationPmpa.ParameterName, true);
            }
        }

        #endregion

        #region ChargerLigneInventairePosterieur

        /// <summary>
        /// Like ExisteLigneInventairePosterieure but reads from InventaireDetail and returns the
        /// whole line, and it first checks whether the product, its family and the stock settings
        /// actually track each dimension of the stock line.
        /// </summary>
        public static BusinessResult<InventaireDetail> ChargerLigneInventairePosterieur(DateTime dt, Stock stockMvtStockDetail,
                                                 Guid? idMvtStockExclu, bool inventaireValorise, Produit produit, FamArt famArt,
                                                 VinAlc vinAlc, Conditionnement condi, ParamStock paramStock)
        {
            // Several checks below return this result before any session is opened; Value is then
            // never assigned.
            BusinessResult<InventaireDetail> result = new BusinessResult<InventaireDetail>();

            //Construction de la requête
            string cde = "SELECT TOP 1 InvDet.Id,InvDet.InventaireId,InvDet.Dt,InvDet.SocieteId,InvDet.ProduitId,InvDet.DepotId,InvDet.FamPdtId,InvDet.VinAlcId,InvDet.CuveeId,InvDet.MillesimeId " +
                                    ",InvDet.CondiProduitId,InvDet.UniteStockId,InvDet.LotId,InvDet.EmplacementId,InvDet.EmbalProduitId,InvDet.DetentionDroitId,InvDet.EtatFiscalLogeId,InvDet.EstPriseEnCompte " +
                                    ",InvDet.QuantiteTheorique,InvDet.QuantiteInventaire,InvDet.VolumeTheorique,InvDet.VolumeInventaire,InvDet.Centilisation,InvDet.DegreTheorique,InvDet.Degre,InvDet.VolAlcPurTheorique " +
                                    ",InvDet.VolAlcPurInventaire,InvDet.PmpaTheorique,InvDet.PmpaInventaire,InvDet.MvtStockDetailId,InvDet.MvtComptaMatDetailId ";
            cde += " FROM [GcGestCom].[InventaireDetail] InvDet ";
            // The header join is written only when a later clause refers to Inv.
            if ((!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu)) || inventaireValorise)
            {
                cde += " INNER JOIN [GcGestCom].[Inventaire] Inv ON InvDet.DomaineId= Inv.DomaineId AND InvDet.InventaireId = Inv.Id ";
            }
            cde += "WHERE InvDet.DomaineId=@DOMAINEID AND InvDet.EstPriseEnCompte=@ESTPRISEENCOMPTE AND InvDet.Dt >= @DT AND InvDet.SocieteId=@SOCIETEID AND InvDet.DepotId=@DEPOTID AND InvDet.ProduitId=@PRODUITID AND InvDet.UniteStockId=@UNITESTOCKID ";

            // A packaging on the stock line becomes a filter only for bulk products; for any other
            // product it must equal the product's own packaging, or the method returns without
            // querying.
            if (!stockMvtStockDetail.CondiProduitId.IsNullOrEmpty())
            {
                if (produit.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
                {
                    cde += "AND InvDet.CondiProduitId=@CONDIPRODUITID ";
                }
                else if (!Lanlavik.GuidHelper.IsEqual(produit.CondiProduitId, stockMvtStockDetail.CondiProduitId))
                {
                    return result;
                }
            }
            // Millesime is filtered only for a bulk product whose wine is millesime; otherwise it
            // must be the product's own millesime. For example, a bottled product whose
            // MillesimeId equals the stock line's adds no filter and goes on, while a different
            // MillesimeId ends the method here.
            if (!stockMvtStockDetail.MillesimeId.IsNullOrEmpty())
            {
                if (produit.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) && vinAlc != null && vinAlc.Millesime)
                {
                    cde += "AND InvDet.MillesimeId=@MILLESIMEID ";
                }
                else if (!Lanlavik.GuidHelper.IsEqual(produit.MillesimeId, stockMvtStockDetail.MillesimeId))
                {
                    return result;
                }
            }
            // Cuvee is filtered only for a bulk product whose family keeps stock detail by cuvee;
            // otherwise it must match the product's cuvee.
            if (!stockMvtStockDetail.CuveeId.IsNullOrEmpty())
            {
                if (produit.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) && famArt.StockDetailCuvee)
                {
                    cde += "AND InvDet.CuveeId=@CUVEEID ";
                }
                else if (!Lanlavik.GuidHelper.IsEqual(produit.CuveeId, stockMvtStockDetail.CuveeId))
                {
                    return result;
                }
            }
            // Fiscal state is filtered only when ParamStock keeps physical stock by fiscal state;
            // otherwise only the Aucun code is accepted, and any other value returns.
            if (!string.IsNullOrEmpty(stockMvtStockDetail.EtatFiscalLogeId))
            {
                if (paramStock.StockPhyBtParFisca)
                {
                    cde += "AND InvDet.EtatFiscalLogeId=@ETATFISCALLOGEID ";
                }
                else if (!stockMvtStockDetail.EtatFiscalLogeId.Equals(ParametreCst.EtatFiscalLogeCode.Aucun, StringComparison.Ordinal))
                {
                    return result;
                }
            }
            if (!stockMvtStockDetail.LotId.IsNullOrEmpty())
            {
                // Lot is filtered for a bulk product with a packaging whose family keeps lot
                // detail for that packaging kind, logé with tire-bouché detail or not logé with
                // vrac detail, and for a non-bulk product that manages lots; any other case
                // returns without querying.
                if ((produit.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) && condi != null && ((condi.Loge && famArt.StockDetailTireBouche) || (!condi.Loge && famArt.StockDetailLotVrac)))
                        || (!produit.TypeProduitId.Equals(ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) && produit.GestionStockLot))
                {
                    cde += "AND InvDet.LotId = @LOTID ";
                }
                else
                {
                    return result;
                }
            }
            if (!stockMvtStockDetail.EmplacementId.IsNullOrEmpty())
            {
                // A location is filtered only when the product manages locations; otherwise the
                // method returns without querying.
                if (produit.GestionEmplacement)
                {
                    cde += "AND InvDet.EmplacementId=@EMPLACEMENTID ";
                }
                else
                {
                    return result;
                }
            }
            // Duty status is filtered whenever it is set, with no product check.
            if (!string.IsNullOrEmpty(stockMvtStockDetail.DetentionDroitId))
            {
                cde += "AND InvDet.DetentionDroitId=@DETENTIONDROITID ";
            }
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
            {
                cde += " AND Inv.MvtStockId<>@MVTSTOCKID ";
            }
            if (inventaireValorise)
            {
                cde += " AND Inv.EstValorisationPmpa=@ESTVALORISATIONPMPA ";
            }

            // Ordering by line date makes TOP 1 the earliest matching line.
            cde += "ORDER BY InvDet.Dt";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {

                using (DataAccessCommand commande = session.CreateSqlCommand(cde))
                {
                    // The parameter method sets a value for every dimension present on the stock
                    // line, which covers every condition the text above can contain.
                    ValoriserParamSqlChargerLigneInvPost(commande, stockMvtStockDetail, idMvtStockExclu, dt, inventaireValorise);

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Value stays unassigned when no line matches.
                            result.Value = ValoriserInventaireDetail(dataReader);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Sets values under the stock line's own tests alone, so it can set a dimension parameter
        /// for which ChargerLigneInventairePosterieur wrote no condition; each condition it can
        /// write has its parameter here.
        /// </summary>
        public static void ValoriserParamSqlChargerLigneInvPost(DataAccessCommand command, Stock stockMvtStockDetail, Guid? idMvtStockExclu, DateTime dt, bool inventaireValorise)
        {
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("@ESTPRISEENCOMPTE", true);
            command.SetParam("@DT", dt);
            command.SetParam("@SOCIETEID", stockMvtStockDetail.SocieteId);
            command.SetParam("@DEPOTID", stockMvtStockDetail.DepotId);
            command.SetParam("@PRODUITID", stockMvtStockDetail.ProduitId);
            command.SetParam("@UNITESTOCKID", stockMvtStockDetail.UniteStockId);

            if (!stockMvtStockDetail.CondiProduitId.IsNullOrEmpty())
            {
                command.SetParam("@CONDIPRODUITID", stockMvtStockDetail.CondiProduitId);
            }
            if (!stockMvtStockDetail.CuveeId.IsNullOrEmpty())
            {
                command.SetParam("@CUVEEID", stockMvtStockDetail.CuveeId);
            }
            if (!string.IsNullOrEmpty(stockMvtStockDetail.DetentionDroitId))
            {
                command.SetParam("@DETENTIONDROITID", stockMvtStockDetail.DetentionDroitId);
            }
            if (!stockMvtStockDetail.EmplacementId.IsNullOrEmpty())
            {
                command.SetParam("@EMPLACEMENTID", stockMvtStockDetail.EmplacementId);
            }
            if (!string.IsNullOrEmpty(stockMvtStockDetail.EtatFiscalLogeId))
            {
                command.SetParam("@ETATFISCALLOGEID", stockMvtStockDetail.EtatFiscalLogeId);
            }
            if (!stockMvtStockDetail.LotId.IsNullOrEmpty())
            {
                command.SetParam("@LOTID", stockMvtStockDetail.LotId);
            }
            if (!stockMvtStockDetail.MillesimeId.IsNullOrEmpty())
            {
                command.SetParam("@MILLESIMEID", stockMvtStockDetail.MillesimeId);
            }
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(idMvtStockExclu))
            {
                command.SetParam("@MVTSTOCKID", idMvtStockExclu);
            }
            if (inventaireValorise)
            {
                command.SetParam("@ESTVALORISATIONPMPA", true);
            }
        }

        #endregion

        #region ExisteInventaire

        /// <summary>
        /// Renvoi true si la date saisie pour un nouvel inventaire est déjà utilisée
        /// </summary>
        /// <param name="inventaireEnCoursId"></param>
        /// <param name="typeInventaire"></param>
        /// <param name="dateInventaire"></param>
        /// <param name="typeArticles"></param>
        /// <param name="detentionDroitId"></param>
        /// <param name="societeId"></param>
        /// <param name="listeDepotsId"></param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static bool ExisteInventaire(Guid? inventaireEnCoursId, StockCst.TypeInventaireEnum? typeInventaire, DateTime dateInventaire,
                                            StockCst.StockTypeArticleEnum typeArticles, string detentionDroitId, Guid societeId,
                                            List<Guid> listeDepotsId, BusinessResult br)
        {
            // Checks whether an inventory other than inventaireEnCoursId already exists for the
            // company at this date and type, optionally restricted to a duty status and to a set
            // of depots.
            bool result = false;
            
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("IF EXISTS (");
                sb.Append("SELECT TOP 1 I.Id FROM GCGestCom.Inventaire I ");
                sb.Append("INNER JOIN GCGestCom.InventaireDepot ID on ID.DomaineId=I.DomaineId AND ID.InventaireId = I.Id ");
                // With a depot list, only inventories linked to at least one of those depots
                // count; without it, any inventory with at least one depot link counts.
                if(!EnumerableHelper.IsNullOrEmpty(listeDepotsId))
                {
                    sb.Append("INNER JOIN @DEPOTIDS DEPOTIDS ON DEPOTIDS.Id = ID.DepotId ");
                }

                // End-of-campaign and start inventories clash by calendar month: any inventory of
                // the same type dated on any day of the same month and year counts, whatever its
                // article type.
                if (typeInventaire == StockCst.TypeInventaireEnum.FinCampagne || typeInventaire == StockCst.TypeInventaireEnum.Demarrage)
                {
                    sb.Append("WHERE MONTH(I.Dt)=@INV_MOIS AND YEAR(I.Dt)=@INV_ANNEE AND I.TypeInventaireId = @TYPEINVENTAIREID ");
                }
                else
                {
                    // Other types clash on the exact date and article type; a null typeInventaire
                    // takes this branch and does not filter on inventory type at all.
                    sb.Append("WHERE I.Dt=@DT AND I.TypeArtInventaireId=@TYPEARTINVENTAIREID ");
                    if (typeInventaire == StockCst.TypeInventaireEnum.ApresCommercialisation)
                    {
                        sb.Append("AND I.TypeInventaireId = @TYPEINVENTAIREID ");
                    }
                }
                sb.Append("AND I.SocieteId=@SOCIETEID AND I.DomaineId=@DOMAINEID ");
                if (!string.IsNullOrEmpty(detentionDroitId))
                {
                    sb.Append(" AND I.DetentionDroitId = @DETENTIONDROITID ");
                }
                // Excluding the inventory being edited keeps it from being reported as its own
                // duplicate.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(inventaireEnCoursId))
                {
                    sb.Append(" AND I.Id <> @INVENTAIREID ");
                }
                sb.Append(") SELECT 1 ELSE SELECT 0");

                string commandeText = sb.ToString();

                using (DataAccessCommand commande = session.CreateSqlCommand(commandeText))
                {
                    // The parameter branches follow the same three cases as the WHERE branches
                    // above, so the month, year and type values match the text that was built.
                    if (typeInventaire == StockCst.TypeInventaireEnum.FinCampagne)
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@INV_MOIS", dateInventaire.Month));
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@INV_ANNEE", dateInventaire.Year));
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeInventaireId.ParameterName, StockCst.TypeInventaireEnum.FinCampagne.GetDataValue()));
                    }
                    else if (typeInventaire == StockCst.TypeInventaireEnum.Demarrage)
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@INV_MOIS", dateInventaire.Month));
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@INV_ANNEE", dateInventaire.Year));
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeInventaireId.ParameterName, StockCst.TypeInventaireEnum.Demarrage.GetDataValue()));
                    }
                    else
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Dt.ParameterName, dateInventaire));
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeArtInventaireId.ParameterName, typeArticles.GetDataValue()));

                        if (typeInventaire == StockCst.TypeInventaireEnum.ApresCommercialisation)
                        {
                            commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeInventaireId.ParameterName, StockCst.TypeInventaireEnum.ApresCommercialisation.GetDataValue()));
                        }
                    }
                    if (!EnumerableHelper.IsNullOrEmpty(listeDepotsId))
                    {
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeDepotsId, commande, "@DEPOTIDS", false);
                    }
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.SocieteId.ParameterName, societeId));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    if (!string.IsNullOrEmpty(detentionDroitId))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.DetentionDroitId.ParameterName, detentionDroitId));
                    }
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(inventaireEnCoursId))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("@INVENTAIREID", inventaireEnCoursId));
                    }
                    // A NULL scalar counts as 0, giving false.
                    int nombreLigne = commande.ExecuteScalar().CommandResultAsInt ?? 0;

                    result = nombreLigne > 0;
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region DonnerNrInventaireExistant

        public static BusinessResult<List<Int32>> DonnerNrInventaireExistant(DateTime date, Guid? entrFiscId, StockCst.TypeInventaireEnum? typeInventaire)
        {
            // Returns the distinct piece numbers of inventories dated exactly on date, optionally
            // of one type and for the depots of one fiscal entity; the list is empty, never null,
            // when none match.
            BusinessResult<List<Int32>> result = new BusinessResult<List<Int32>>();
            result.Value = new List<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ImpressionDeclarationStockService)))
            {
                // The command is created with empty text so parameters can be set while the query
                // is assembled; the final text is assigned before execution.
                using (DataAccessCommand commande = session.CreateSqlCommand(""))
                {
                    var declaration = "SELECT i.NrPiece FROM GCGestCom.Inventaire i";
                    var where = " WHERE i.DomaineId = @DOMAINEID AND i.Dt = @DATE";

                    if (typeInventaire != null)
                    {
                        where += " AND i.TypeInventaireId = @TYPEINVENTAIRE";
                        // Parameter names are given here without the @ prefix used in the query
                        // text.
                        commande.SetParam("TYPEINVENTAIRE", typeInventaire.Value.GetDataValue());
                    }
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(entrFiscId))
                    {
                        // The depot joins are written only with a fiscal entity, since only
                        // ds.EntrFiscId needs them.
                        declaration += " INNER JOIN GCGestCom.InventaireDepot id ON id.DomaineId = i.DomaineId AND InventaireId = i.Id";
                        declaration += " INNER JOIN GCGestCom.DepotSociete ds ON ds.DomaineId = id.DomaineId AND ds.DepotId = id.DepotId";

                        where += " AND ds.EntrFiscId = @ENTRFISCID";
                        commande.SetParam("ENTRFISCID", entrFiscId);
                    }
                    StringBuilder nrPieces = new StringBuilder();
                    nrPieces.Append(declaration);
                    nrPieces.Append(where);
                    // An inventory with several depots in the fiscal entity yields one row per
                    // depot; grouping by NrPiece keeps each number once.
                    nrPieces.Append(" GROUP BY i.NrPiece");

                    commande.CommandText = nrPieces.ToString();
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("DATE", date);

                    using (IDataReader dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(LectureEtConversionDonnees.LitDataReader<Int32>(dataReader, "NrPiece", 0));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #region ExisteInventaire
        public static bool ExisteInventaire(Guid IdAVerifier, BusinessResult gestionErreurs)
        {
            // Existence test by key, delegated to AdministrationBDD with the header Id parameter
            // and a domain-scoped query.
            return AdministrationBDD.ExisterElementDansTable<Guid>(IdAVerifier, ParametresSQLStock.Inventaire.Id,
                "SELECT Id FROM GCGestCom.Inventaire WHERE DomaineId = @DOMAINEID AND Id = @ID", gestionErreurs);
        }
        #endregion

        #region RenvoyerIdMvtComptaMat

        /// <summary>
        /// Renvoi l'id du mouvement de compta matière de l'inventaire
        /// </summary>
        /// <param name="inventaireId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public static Guid? RenvoyerIdMvtComptaMat(Guid inventaireId, BusinessResult gestionErreur)
        {
            // Reads the header's compta-matière movement id through AdministrationBDD; the column
            // is aliased Result.
            const String requete = "SELECT MvtComptaMatId as Result FROM GCGestCom.Inventaire  WHERE DomaineId = @DOMAINEID AND Id = @ID";
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(requete, inventaireId, gestionErreur);
        }

        #endregion

        #region RenvoyerIdMvtStock

        /// <summary>
        /// Renvoi l'id du mouvement de stock de l'inventaire
        /// </summary>
        /// <param name="inventaireId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public static Guid? RenvoyerIdMvtStock(Guid inventaireId, BusinessResult gestionErreur)
        {
            // Same shape as RenvoyerIdMvtComptaMat, reading the header's stock movement id
            // instead.
            const String requete = "SELECT MvtStockId as Result FROM GCGestCom.Inventaire  WHERE DomaineId = @DOMAINEID AND Id = @ID";
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(requete, inventaireId, gestionErreur);
        }

        #endregion

        #region DonnerListeInventaireDetail

        /// <summary>
        /// Renvoi la liste des articles d'inventaire déclarés sur une annnée à une date postérieur à la date en entrée.
        /// Le filtre sur l'année se fait sur le champ dt de la table Inventaire.
        /// </summary>
        /// <param name="date">Filtre sur la date en entrée</param>
        /// <param name="typeArticles">Le type des articles d'inventaire</param>
        /// <param name="societeId"></param>
        /// <param name="listeDepotsId"></param>
        /// <param name="detentionDroit">Détention droit facultatif</param>
        /// <param name="idInventaireExclus">Id de l'inventaire non souhaité, optionnel</param>
        /// <param name="br"></param>
        /// <returns>Un list d'article d'inventaire</returns>
        public static List<InventaireDetail> DonnerListeInventaireDetail(DateTime date,
            StockCst.StockTypeArticleEnum typeArticles, Guid societeId, List<Guid> listeDepotsId, string detentionDroit,
            Guid? idInventaireExclus, BusinessResult br)
        {
            // Collects the counted lines of inventories dated exactly on date, of the given
            // article type and company, restricted to the given depots, optionally to a duty
            // status, and leaving out one inventory.
            List<InventaireDetail> result = new List<InventaireDetail>();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                // The @DEPOTIDS join is always written, so the depot list parameter is always set
                // below.
                string commandeInventaireDetail = "SELECT ID.Id,ID.InventaireId,ID.Dt,ID.SocieteId,ID.ProduitId,ID.DepotId,ID.FamPdtId,ID.VinAlcId,ID.CuveeId,ID.MillesimeId,ID.CondiProduitId,ID.UniteStockId,ID.LotId,ID.EmplacementId,ID.EmbalProduitId,ID.DetentionDroitId,ID.EtatFiscalLogeId,ID.EstPriseEnCompte,ID.QuantiteTheorique,ID.QuantiteInventaire,ID.VolumeTheorique,ID.VolumeInventaire,ID.Centilisation,ID.DegreTheorique,ID.Degre,ID.VolAlcPurTheorique,ID.VolAlcPurInventaire,ID.PmpaTheorique,ID.PmpaInventaire,ID.MvtStockDetailId,ID.MvtComptaMatDetailId" +
                                                  " FROM GCGestCom.InventaireDetail ID" +
                                                  " INNER JOIN GCGestCom.Inventaire I ON I.DomaineId=ID.DomaineId AND ID.InventaireId=I.Id" +
                                                  " INNER JOIN @DEPOTIDS DEPOTIDS ON DEPOTIDS.Id = ID.DepotId" +
                                                  " WHERE I.Dt=@DT AND I.DomaineId=@DOMAINEID AND I.TypeArtInventaireId=@TYPEARTINVENTAIREID AND ID.SocieteId=@SOCIETEID AND ID.EstPriseEnCompte=@ESTPRISEENCOMPTE ";
                if (!string.IsNullOrEmpty(detentionDroit))
                {
                    commandeInventaireDetail += "AND ID.DetentionDroitId=@DETENTIONDROITID ";
                }
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(idInventaireExclus))
                {
                    commandeInventaireDetail += "AND I.Id<>@IDINVENTAIREEXCLUS ";
                }

                using (DataAccessCommand commande = session.CreateSqlCommand(commandeInventaireDetail))
                {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeDepotsId, commande, "@DEPOTIDS", false);

                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.Dt.ParameterName, date));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.TypeArtInventaireId.ParameterName, (typeArticles.GetDataValue())));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.SocieteId.ParameterName, societeId));
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.EstPriseEnCompte.ParameterName, true));
                    if (!string.IsNullOrEmpty(detentionDroit))
                    {
                        commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DetentionDroitId.ParameterName, detentionDroit));
                    }
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(idInventaireExclus))
                    {
                        // This parameter is added by the bare name IDINVENTAIREEXCLUS, without the
                        // @ used in the text.
                        commande.Parameters.Add(SqlParameterHelper.GetParameter("IDINVENTAIREEXCLUS", idInventaireExclus));
                    }
                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            InventaireDetail ligneInventaire = ValoriserInventaireDetail(dataReader);
                            if (ligneInventaire != null)
                            {
                                result.Add(ligneInventaire);
                            }
                        }
                    }
                }

                if (br.IsSuccess) { session.Complete(); }
            }
            return result;
        }

        #endregion

        #region ChargerListeInventaireDetail

        /// <summary>
        /// Renvoi la liste des articles d'un inventaire
        /// </summary>
        /// <param name="inventaireId"></param>
        /// <returns></returns>
        public static BusinessResult<List<InventaireDetail>> ChargerListeInventaireDetail(Guid inventaireId, Guid? aPartirDe, out Guid? idSuivant)
        {
            // Returns the lines of one inventory in pages of at most 500, ordered by Id; idSuivant
            // holds the Id at which the next page starts, or null when this page reaches the end.
            idSuivant = null;
            BusinessResult<List<InventaireDetail>> result = new BusinessResult<List<InventaireDetail>>();
            result.Value = new List<InventaireDetail>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {
                string commande = "SELECT Id,InventaireId,Dt,SocieteId,ProduitId,DepotId,FamPdtId,VinAlcId,CuveeId,MillesimeId,CondiProduitId,UniteStockId,LotId,EmplacementId,EmbalProduitId,DetentionDroitId,EtatFiscalLogeId,EstPriseEnCompte,QuantiteTheorique,QuantiteInventaire,VolumeTheorique,VolumeInventaire,Centilisation,DegreTheorique,Degre,VolAlcPurTheorique,VolAlcPurInventaire,PmpaTheorique,PmpaInventaire,MvtStockDetailId,MvtComptaMatDetailId" +
                                 " FROM GCGestCom.InventaireDetail WHERE DomaineId=@DOMAINEID AND InventaireId=@INVENTAIREID";
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(aPartirDe))
                {
                    // The bound is inclusive because the Id passed in is the first line not
                    // returned by the previous page.
                    commande += " AND Id >= @ID ";
                }
                commande += " ORDER BY Id ";

                using (DataAccessCommand sqlCde = session.CreateSqlCommand(commande))
                {
                    sqlCde.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Inventaire.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    sqlCde.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.InventaireId.ParameterName, inventaireId));
                    if (!Lanlavik.GuidHelper.IsNullOrEmpty(aPartirDe))
                    {
                        sqlCde.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.Id.ParameterName, aPartirDe.Value));
                    }
                    int nombreLigne = 0;
                    using (DataAccessReaderResult dataReader = sqlCde.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            if (nombreLigne < 500)
                            {
                                result.Value.Add(ValoriserInventaireDetail(dataReader));
                                nombreLigne++;
                            }
                            else
                            {
                                idSuivant = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
                                break;
                            }
                        }
                    }
                }

                // Container loading reports into its own result, merged into the page result
                // before the Complete test.
                BusinessResult br = new BusinessResult();

                AjouterContenantInventaireDetail(result.Value, br);
                result.Merge(br);

                if (result.IsSuccess) { session.Complete(); }

                // The return happens inside the using block, so the session is disposed after the
                // result has been built.
                return result;
            }
        }

        /// <summary>
        /// Appends to each line the container ids of the MvtStockMetierDetail rows stored under the
        /// line's Id, one StockDAL query per line, so a full page of 500 lines costs 500 extra
        /// queries.
        /// </summary>
        private static void AjouterContenantInventaireDetail(List<InventaireDetail> unInventaireDetail, BusinessResult br)
        {
            // on charge les détails des contenants
            if (unInventaireDetail.Count > 0)
            {
                foreach (InventaireDetail invdet in unInventaireDetail)
                {
                    // All lookups report into the same br, so an error on one line is kept while
                    // the loop goes on with the others.
                    List<MvtStockMetierDetailContenant> lstMvtStckMetierCt =
                        StockDAL.ChargerMvtStockMetierDetail(invdet.Id, br);
                    if (lstMvtStckMetierCt.Count > 0)
                    {
                        foreach (MvtStockMetierDetailContenant mvtStMetierCont in lstMvtStckMetierCt)
                        {
                            invdet.ListeContenantId.Add(mvtStMetierCont.ContenantId);
                        }
                    }
                }
            }
        }
        #endregion

        #region CloturerInventaire
        /// <summary>
        /// Sets the edition type to Definitive on the end-of-campaign and CRD inventories of the
        /// fiscal entity's depots dated the day before date.
        /// </summary>
        public static BusinessResult CloturerInventaire(Guid entrefiscalId, DateTime date)
        {
            BusinessResult result = new BusinessResult();

            // The UPDATE joins depot links and DepotSociete to reach the fiscal entity; an
            // inventory with several depots in that entity is matched more than once but receives
            // the same value.
            const String cdeText = "UPDATE inventaire "
                                       + "SET inventaire.TypeEditionId = @TYPEEDITIONID "
                                       + "FROM GCGestCom.Inventaire inventaire "
                                       + "INNER JOIN GCGestCom.InventaireDepot InvDepot on inventaire.DomaineId = InvDepot.DomaineId AND inventaire.Id = InvDepot.InventaireId "
                                       + "INNER JOIN GCGestCom.DepotSociete DepotSoc on InvDepot.DomaineId = DepotSoc.DomaineId AND InvDepot.DepotId = DepotSoc.DepotId AND DepotSoc.SocieteId = inventaire.SocieteId "
                                       + "WHERE Inventaire.DomaineId = @DOMAINEID "
                                       + "  AND DepotSoc.EntrFiscId =@ENTREFISCALID "
                                       + "  AND Inventaire.Dt =@DATE "
                                       + "  AND (inventaire.TypeInventaireId = @FINCAMPAGNE OR inventaire.TypeInventaireId = @TYPECRD)";

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(cdeText))
                {
                    commande.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("ENTREFISCALID", entrefiscalId);
                    // The inventory date compared is date minus one day; passing day D updates
                    // inventories dated D-1.
                    commande.SetParam("DATE", date.AddDays(-1));
                    commande.SetParam("TYPEEDITIONID", Lanlavik.GC.Common.CommonCst.TypeEdition.Definitive);
                    commande.SetParam("TYPECRD", Lanlavik.GC.Common.CommonCst.TypeInventaire.CRD);
                    // The type constants here come from CommonCst, not from the StockCst enums
                    // used by the rest of this class.
                    commande.SetParam("FINCAMPAGNE", Lanlavik.GC.Common.CommonCst.TypeInventaire.FinCampagne);
                    commande.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion

        #region AjouterListeInventaireDetail
        /// <summary>
        /// Inserts every line of listeDetail into the inventory in one statement; the lines travel
        /// as a table-valued parameter, and any line without an Id is given a new one on the object
        /// passed in.
        /// </summary>
        public static BusinessResult AjouterListeInventaireDetail(Inventaire inventaire, List<InventaireDetail> listeDetail)
        {
            BusinessResult br = new BusinessResult();

            // Columns are read from the table parameter by name; DtSysteme is stamped by the
            // server, and DomaineId, InventaireId and Dt come from the values CreerSqlDataRecords
            // took from the domain and the header.
            const string req = "INSERT INTO [GCGestCom].[InventaireDetail] " +
                               "(Id, VinAlcId, CondiProduitId, SocieteId, EmplacementId, MvtStockDetailId, EtatFiscalLogeId, LotId, MvtComptaMatDetailId, ProduitId " +
                               ", InventaireId, EmbalProduitId, DetentionDroitId, CuveeId, DepotId, DomaineId, MillesimeId, UniteStockId, FamPdtId, Dt, DtSysteme, EstPriseEnCompte " +
                               ", QuantiteTheorique, QuantiteInventaire, VolumeTheorique, VolumeInventaire, Centilisation, DegreTheorique, Degre, VolAlcPurTheorique, VolAlcPurInventaire, PmpaTheorique, PmpaInventaire) " +
                               "SELECT Id, VinAlcId, CondiProduitId, SocieteId, EmplacementId, MvtStockDetailId, EtatFiscalLogeId, LotId, MvtComptaMatDetailId, ProduitId " +
                               ", InventaireId, EmbalProduitId, DetentionDroitId, CuveeId, DepotId, DomaineId, MillesimeId, UniteStockId, FamPdtId, Dt, CURRENT_TIMESTAMP, EstPriseEnCompte " +
                               ", QuantiteTheorique, QuantiteInventaire, VolumeTheorique, VolumeInventaire, Centilisation, DegreTheorique, Degre, VolAlcPurTheorique, VolAlcPurInventaire, PmpaTheorique, PmpaInventaire " +
                               "FROM @table";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(req))
                {
                    SqlParameter param = CreerSqlParamTypeTable(inventaire, listeDetail, "@table");
                    commande.Parameters.Add(param);
                    commande.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }
        #endregion

        #region ModifierListeInventaireDetail
        /// <summary>
        /// Synchronises the stored lines of the inventory with listeDetails in one MERGE: changed
        /// lines are updated, new lines inserted, and lines no longer in the list deleted.
        /// </summary>
        public static BusinessResult ModifierListeInventaireDetail(Inventaire inventaire, List<InventaireDetail> listeDetails)
        {
            BusinessResult br = new BusinessResult();

            // Matched lines are updated only when quantity, inclusion flag, counted PMPA or a
            // movement link differs; ISNULL with @GUID_EMPTY makes a NULL link comparable, so a
            // link going from NULL to a value counts as a change. The delete branch is limited to
            // this inventory, so an empty list removes all of its lines.
            const string query = "MERGE INTO [GCGestCom].[InventaireDetail] AS Target " +
                                 "USING @table AS Source " +
                                 "ON Source.DomaineId = Target.DomaineId AND Source.Id = Target.Id " +
                                 "WHEN MATCHED AND (Target.QuantiteInventaire <> Source.QuantiteInventaire OR Target.EstPriseEnCompte <> Source.EstPriseEnCompte OR Target.PmpaInventaire <> Source.PmpaInventaire " +
                                 " OR ISNULL(Target.MvtStockDetailId, @GUID_EMPTY) <> ISNULL(Source.MvtStockDetailId, @GUID_EMPTY) " +
                                 " OR ISNULL(Target.MvtComptaMatDetailId, @GUID_EMPTY) <> ISNULL(Source.MvtComptaMatDetailId, @GUID_EMPTY) ) " +
                                 "THEN UPDATE SET Target.DtSysteme = CURRENT_TIMESTAMP, Target.EstPriseEnCompte = Source.EstPriseEnCompte, Target.QuantiteInventaire = Source.QuantiteInventaire, Target.VolumeInventaire = Source.VolumeInventaire, " +
                                                 "Target.PmpaInventaire = Source.PmpaInventaire, Target.VolAlcPurInventaire = Source.VolAlcPurInventaire, Target.MvtStockDetailId = Source.MvtStockDetailId, Target.MvtComptaMatDetailId = Source.MvtComptaMatDetailId " +
                                 "WHEN NOT MATCHED BY TARGET " +
                                 "THEN INSERT (Id, VinAlcId, CondiProduitId, SocieteId, EmplacementId, MvtStockDetailId, EtatFiscalLogeId, LotId, MvtComptaMatDetailId, ProduitId " +
                                                "                , InventaireId, EmbalProduitId, DetentionDroitId, CuveeId, DepotId, DomaineId, MillesimeId, UniteStockId, FamPdtId, Dt, DtSysteme, EstPriseEnCompte " +
                                                "                , QuantiteTheorique, QuantiteInventaire, VolumeTheorique, VolumeInventaire, Centilisation, DegreTheorique, Degre, VolAlcPurTheorique, VolAlcPurInventaire, PmpaTheorique, PmpaInventaire) " +
                                                "VALUES (Source.Id, Source.VinAlcId, Source.CondiProduitId, Source.SocieteId, Source.EmplacementId, Source.MvtStockDetailId, Source.EtatFiscalLogeId, Source.LotId, Source.MvtComptaMatDetailId, Source.ProduitId " +
                                                "        , Source.InventaireId, Source.EmbalProduitId, Source.DetentionDroitId, Source.CuveeId, Source.DepotId, Source.DomaineId, Source.MillesimeId, Source.UniteStockId, Source.FamPdtId, Source.Dt, CURRENT_TIMESTAMP, Source.EstPriseEnCompte " +
                                                "        , Source.QuantiteTheorique, Source.QuantiteInventaire, Source.VolumeTheorique, Source.VolumeInventaire, Source.Centilisation, Source.DegreTheorique, Source.Degre, Source.VolAlcPurTheorique, Source.VolAlcPurInventaire, Source.PmpaTheorique, Source.PmpaInventaire) " +
                                 "WHEN NOT MATCHED BY SOURCE AND Target.DomaineId =@DOMAINEID AND Target.InventaireId = @INVENTAIREID" +
                                 " THEN DELETE;";
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(InventaireDetail)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(query))
                {
                    commande.SetParam("@INVENTAIREID", inventaire.Id);
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    SqlParameter param = CreerSqlParamTypeTable(inventaire, listeDetails, "@table");
                    commande.Parameters.Add(param);
                    // Guid.Empty is only the placeholder ISNULL compares with; no row is expected
                    // to carry it as a real link.
                    commande.Parameters.Add(new SqlParameter("@GUID_EMPTY", Guid.Empty));
                    commande.ExecuteNonQuery();
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return br;
        }

        /// <summary>
        /// Wraps the lines as a structured parameter of the table type TypeTableInventaireDetail;
        /// the record columns are matched to the type by position, so the metadata order has to
        /// follow the type's column order.
        /// </summary>
        private static SqlParameter CreerSqlParamTypeTable(Inventaire inventaire, List<InventaireDetail> listeDetail, string nomParam)
        {
            List<SqlDataRecord> records = CreerSqlDataRecords(CreerSqlMetaData(), inventaire, listeDetail);
            SqlParameter param = new SqlParameter
            {
                ParameterName = nomParam,
                SqlDbType = SqlDbType.Structured,
                Direction = ParameterDirection.Input,
                TypeName = "[GCGestCom].[TypeTableInventaireDetail]",
                Value = (object)records
            };
            return param;
        }

        /// <summary>
        /// Describes the table type's columns; the string columns are nvarchar(5), and every
        /// decimal uses precision 15 with scale 3 + 1 = 4, so decimal(15,4).
        /// </summary>
        private static SqlMetaData[] CreerSqlMetaData()
        {
            const byte longDetentionId = 5;
            const byte longEtatFiscalLogeId = 5;
            const byte longUniteStockId = 5;
            const byte precisonDefaut = 15;
            const byte scaleDefaut = 3;

            // Order matters: CreerSqlDataRecords writes by ordinal, with DomaineId at 0, Id at 1
            // and PmpaInventaire at 31.
            SqlMetaData[] metaData =
            {
                  new SqlMetaData("DomaineId", SqlDbType.Int)
                , new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("VinAlcId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("CondiProduitId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("SocieteId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("EmplacementId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("MvtStockDetailId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("EtatFiscalLogeId", SqlDbType.NVarChar, longEtatFiscalLogeId)
                , new SqlMetaData("LotId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("MvtComptaMatDetailId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("ProduitId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("InventaireId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("EmbalProduitId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("DetentionDroitId", SqlDbType.NVarChar, longDetentionId)
                , new SqlMetaData("CuveeId",  SqlDbType.UniqueIdentifier)
                , new SqlMetaData("DepotId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("MillesimeId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("UniteStockId", SqlDbType.NVarChar, longUniteStockId)
                , new SqlMetaData("FamPdtId", SqlDbType.UniqueIdentifier)
                , new SqlMetaData("Dt", SqlDbType.Date)
                , new SqlMetaData("EstPriseEnCompte", SqlDbType.Bit)
                , new SqlMetaData("QuantiteTheorique", SqlDbType.Float)
                , new SqlMetaData("QuantiteInventaire", SqlDbType.Float)
                , new SqlMetaData("VolumeTheorique", SqlDbType.Decimal, precisonDefaut, scaleDefaut + 1)
                , new SqlMetaData("VolumeInventaire", SqlDbType.Decimal, precisonDefaut, scaleDefaut + 1)
                , new SqlMetaData("Centilisation", SqlDbType.Decimal, precisonDefaut, scaleDefaut + 1)
                , new SqlMetaData("DegreTheorique", SqlDbType.Float)
                , new SqlMetaData("Degre", SqlDbType.Float)
                , new SqlMetaData("VolAlcPurTheorique", SqlDbType.Decimal, precisonDefaut, scaleDefaut + 1)
                , new SqlMetaData("VolAlcPurInventaire", SqlDbType.Decimal, precisonDefaut, scaleDefaut + 1)
                , new SqlMetaData("PmpaTheorique", SqlDbType.Float)
                , new SqlMetaData("PmpaInventaire", SqlDbType.Float)
            };

            return metaData;
        }

        /// <summary>
        /// Builds one record per line in list order, setting every column by ordinal; nullable
        /// values that are missing or, for GUIDs, empty are written as DBNull.
        /// </summary>
        private static List<SqlDataRecord> CreerSqlDataRecords(SqlMetaData[] metaData, Inventaire inventaire, List<InventaireDetail> listeDetail)
        {
            List<SqlDataRecord> records = new List<SqlDataRecord>(listeDetail.Count);

            foreach (InventaireDetail invDetail in listeDetail)
            {
                var record = new SqlDataRecord(metaData);

                // Ordinal 0 is DomaineId, which is why each later ordinal is written as n + 1.
                record.SetInt32(0, GCService.RenvoyerDomaine());

                // A missing or empty line Id is replaced by a new GUID on the line object itself,
                // so the caller sees the Id that was stored.
                if (Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.Id)) { invDetail.Id = Guid.NewGuid(); }
                record.SetGuid(0 + 1, invDetail.Id);

                // An empty GUID is treated like null and stored as DBNull, so Guid.Empty never
                // reaches these optional columns.
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.VinAlcId)) { record.SetGuid(1 + 1, (Guid)invDetail.VinAlcId); }
                else { record.SetDBNull(1 + 1); }

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.CondiProduitId)) { record.SetGuid(2 + 1, (Guid)invDetail.CondiProduitId); }
                else { record.SetDBNull(2 + 1); }

                record.SetGuid(3 + 1, invDetail.SocieteId);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.EmplacementId)) { record.SetGuid(4 + 1, (Guid)invDetail.EmplacementId); }
                else { record.SetDBNull(4 + 1); }

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.MvtStockDetailId)) { record.SetGuid(5 + 1, (Guid)invDetail.MvtStockDetailId); }
                else { record.SetDBNull(5 + 1); }

                // Strings are written as they stand, with no null or length check; the metadata
                // limits these columns to 5 characters.
                record.SetString(6 + 1, invDetail.EtatFiscalLogeId);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.LotId)) { record.SetGuid(7 + 1, (Guid)invDetail.LotId); }
                else { record.SetDBNull(7 + 1); }

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.MvtComptaMatDetailId)) { record.SetGuid(8 + 1, (Guid)invDetail.MvtComptaMatDetailId); }
                else { record.SetDBNull(8 + 1); }

                record.SetGuid(9 + 1, invDetail.ProduitId);

                // The inventory Id comes from the header, not from the line, so every record is
                // tied to the inventory passed in.
                record.SetGuid(10 + 1, inventaire.Id);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.EmbalProduitId)) { record.SetGuid(11 + 1, (Guid)invDetail.EmbalProduitId); }
                else { record.SetDBNull(11 + 1); }

                record.SetString(12 + 1, invDetail.DetentionDroitId);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.CuveeId)) { record.SetGuid(13 + 1, (Guid)invDetail.CuveeId); }
                else { record.SetDBNull(13 + 1); }

                record.SetGuid(14 + 1, invDetail.DepotId);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.MillesimeId)) { record.SetGuid(15 + 1, (Guid)invDetail.MillesimeId); }
                else { record.SetDBNull(15 + 1); }

                record.SetString(16 + 1, invDetail.UniteStockId);

                if (!Lanlavik.GuidHelper.IsNullOrEmpty(invDetail.FamPdtId)) { record.SetGuid(17 + 1, (Guid)invDetail.FamPdtId); }
                else { record.SetDBNull(17 + 1); }

                // The line date is also taken from the header; the column is SqlDbType.Date, so
                // only the date part is kept.
                record.SetDateTime(18 + 1, inventaire.Dt);
                
                record.SetBoolean(19 + 1, invDetail.EstPriseEnCompte);

                // Quantities are never null and are written directly.
                record.SetDouble(20 + 1, invDetail.QtTheorique);

                record.SetDouble(21 + 1, invDetail.QtInventaire);

                if (invDetail.VolTheorique.HasValue) { record.SetDecimal(22 + 1, (Decimal)invDetail.VolTheorique); }
                else { record.SetDBNull(22 + 1); }

                if (invDetail.VolInventaire.HasValue) { record.SetDecimal(23 + 1, (Decimal)invDetail.VolInventaire); }
                else { record.SetDBNull(23 + 1); }

                if (invDetail.Centilisation.HasValue) { record.SetDecimal(24 + 1, (Decimal)invDetail.Centilisation); }
                else { record.SetDBNull(24 + 1); }

                if (invDetail.DegreTheorique.HasValue) { record.SetDouble(25 + 1, (Double)invDetail.DegreTheorique); }
                else { record.SetDBNull(25 + 1); }

                if (invDetail.DegreInventaire.HasValue) { record.SetDouble(26 + 1, (Double)invDetail.DegreInventaire); }
                else { record.SetDBNull(26 + 1); }

                if (invDetail.VolAlcPurTheorique.HasValue) { record.SetDecimal(27 + 1, (Decimal)invDetail.VolAlcPurTheorique); }
                else { record.SetDBNull(27 + 1); }

                if (invDetail.VolAlcPurInventaire.HasValue) { record.SetDecimal(28 + 1, (Decimal)invDetail.VolAlcPurInventaire); }
                else { record.SetDBNull(28 + 1); }

                if (invDetail.PmpaTheorique.HasValue) { record.SetDouble(29 + 1, (Double)invDetail.PmpaTheorique); }
                else { record.SetDBNull(29 + 1); }

                if (invDetail.PmpaInventaire.HasValue) { record.SetDouble(30 + 1, (Double)invDetail.PmpaInventaire); }
                else { record.SetDBNull(30 + 1); }

                records.Add(record);
            }
            return records;
        }
        #endregion

        #region ChargerDernierInventaireDate

        /// <summary>
        /// Returns the latest date of an end-of-campaign or start inventory of the fiscal entity in
        /// the campaign starting at dtDebutCampagne, or null when there is none.
        /// </summary>
        public static BusinessResult<DateTime?> DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(Guid entrFiscId, DateTime dtDebutCampagne)
        {
            BusinessResult<DateTime?> resultat = new BusinessResult<DateTime?>();
            resultat.Value = null;

            // End-of-campaign inventories are accepted from the day before the campaign start,
            // start inventories only from the start itself; with start day S, an end-of-campaign
            // inventory of S-1 qualifies and a start inventory of S-1 does not. Grouping by type
            // gives at most two rows.
            const String requeteText = "SELECT I.TypeInventaireId, MAX(I.Dt) as Date " +
                                       "FROM GCGestCom.Inventaire I " +
                                       "INNER JOIN GCGestCom.InventaireDepot ID ON ID.DomaineId = I.DomaineId AND ID.InventaireId = I.Id " +
                                       "INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = ID.DomaineId AND DS.SocieteId = I.SocieteId AND DS.DepotId = ID.DepotId " +
                                       "WHERE I.DomaineId = @DOMAINEID " +
                                       "AND I.TypeInventaireId in (@FC,@DEM) " +
                                       "AND DS.EntrFiscId = @ENTRFISCID " +
                                       "AND I.Dt >= CASE WHEN I.TypeInventaireId = @FC THEN DATEADD(DAY, -1, @DtDebutCampagne) ELSE @DtDebutCampagne END " +
                                       " GROUP BY I.TypeInventaireId";

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requeteText))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@ENTRFISCID", entrFiscId);
                    commande.SetParam("@FC", ParametreCst.TypeInventaire.FinCampagne.GetDataValue());
                    commande.SetParam("@DEM", ParametreCst.TypeInventaire.Demarrage.GetDataValue());
                    commande.SetParam("@DtDebutCampagne", dtDebutCampagne);

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        // Only the first row is read; without an ORDER BY, which type's date comes
                        // back when both exist is not fixed.
                        if (dataReader.Read())
                        {
                            resultat.Value = dataReader.GetValue<DateTime>("Date");
                        }
                    }
                }
                if (resultat.IsSuccess) { session.Complete(); }
            }
            return resultat;
        }

        /// <summary>
        /// Returns the latest start-inventory date of the fiscal entity, over all campaigns, or
        /// null when there is none.
        /// </summary>
        public static BusinessResult<DateTime?> DonnerDateDernierInventaireDepart(Guid entrFiscId)
        {
            BusinessResult<DateTime?> resultat = new BusinessResult<DateTime?>();
            resultat.Value = null;

            // Only one type is filtered, so the grouping yields at most one row and the ORDER BY
            // has no effect on the result.
            const String requeteText = "SELECT I.TypeInventaireId, MAX(I.Dt) as Date " +
                                        "FROM GCGestCom.Inventaire I " +
                                        "INNER JOIN GCGestCom.InventaireDepot ID ON ID.DomaineId = I.DomaineId AND ID.InventaireId = I.Id " +
                                        "INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = ID.DomaineId AND DS.SocieteId = I.SocieteId AND DS.DepotId = ID.DepotId " +
                                        "WHERE I.DomaineId = @DOMAINEID " +
                                        "AND I.TypeInventaireId = @DEM " +
                                        "AND DS.EntrFiscId = @ENTRFISCID " +
                                        "GROUP BY I.TypeInventaireId " +
                                        "ORDER BY Date desc";

            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requeteText))
                {
                    commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    commande.SetParam("@ENTRFISCID", entrFiscId);
                    commande.SetParam("@DEM", ParametreCst.TypeInventaire.Demarrage.GetDataValue());

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            resultat.Value = dataReader.GetValue<DateTime>("Date");
                        }
                    }
                }
                if (resultat.IsSuccess) { session.Complete(); }
            }
            return resultat;
        }

        #endregion

        #region ChargerInventairesATraiter

        /// <summary>
        /// Lists the Id of every line of the company's inventories dated on or before
        /// dtSuppression.
        /// </summary>
        public static BusinessResult<List<Guid>> ChargerInventaireDetailIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<List<Guid>> resultat = new BusinessResult<List<Guid>>();
            resultat.Value = new List<Guid>();
            using (GCDataAccessSession session = new GCDataAccessSession(resultat, typeof(MisesBtDAL)))
            {
                // The lines are found by joining their header, so this has to run before
                // PurgerHistoriqueInventaire removes the headers.
                string req = "SELECT id.Id FROM GCGestCom.Inventaire i " +
                            "INNER JOIN GCGestCom.InventaireDetail id ON id.DomaineId = i.DomaineId AND id.InventaireId = i.Id " +
                            "WHERE i.DomaineId = @DOMAINEID AND i.SocieteId = @SOCIETEID AND i.Dt <= @DTSUP";

                using (DataAccessCommand commande = session.CreateSqlCommand(req))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            resultat.Value.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }
                if (resultat.IsSuccess) { session.Complete(); }
            }
            return resultat;
        }
        #endregion

        #region PurgerHistoriqueInventaireDepot

        /// <summary>
        /// Deletes the depot links of the company's inventories dated on or before dtSuppression.
        /// </summary>
        public static BusinessResult PurgerHistoriqueInventaireDepot(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {
                // The links are selected through their header's date, so this delete only finds
                // them while the headers still exist and must run before
                // PurgerHistoriqueInventaire.
                string req = "DELETE id FROM GCGestCom.InventaireDepot id INNER JOIN GCGestCom.Inventaire i ON i.DomaineId = id.DomaineId AND i.Id = id.InventaireId " +
                            "WHERE id.DomaineId = @DOMAINEID AND i.SocieteId = @SOCIETEID AND i.Dt <= @DTSUP";

                using (DataAccessCommand commande = session.CreateSqlCommand(req))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }
                if (result.IsSuccess) { session.Complete(); }
            }
            return result;
        }
        #endregion

        #region PurgerHistoriqueInventaireDetail

        /// <summary>
        /// Deletes the lines of the company's inventories dated on or before dtSuppression; like
        /// the depot purge it depends on the headers still being present.
        /// </summary>
        public static BusinessResult PurgerHistoriqueInventaireDetail(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {
                string req = "DELETE id FROM GCGestCom.InventaireDetail id INNER JOIN GCGestCom.Inventaire i ON i.DomaineId = id.DomaineId AND i.Id = id.InventaireId " +
                            "WHERE id.DomaineId = @DOMAINEID AND i.SocieteId = @SOCIETEID AND i.Dt <= @DTSUP";

                using (DataAccessCommand commande = session.CreateSqlCommand(req))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }
                if (result.IsSuccess) { session.Complete(); }
            }
            return result;
        }
        #endregion

        #region PurgerHistoriqueInventaire

        /// <summary>
        /// Deletes the headers themselves for the company on or before dtSuppression and returns
        /// the count reported by ExecuteNonQuery; it comes after the depot and line purges, which
        /// locate their rows through these headers.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueInventaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {
                string req = "DELETE FROM GCGestCom.Inventaire WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (DataAccessCommand commande = session.CreateSqlCommand(req))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    result.Value = commande.ExecuteNonQuery().CommandResult;
                }
                if (result.IsSuccess) { session.Complete(); }
            }
            return result;
        }

        #endregion

        #region CompterNombreEnregistrement

        /// <summary>
        /// Counts the headers the purge would delete, with the same inclusive date and company
        /// filter; a NULL scalar gives 0.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            const string requete = "SELECT COUNT(1) FROM GCGestCom.Inventaire WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(InventaireDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    result.Value = commande.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }
                if (result.IsSuccess) { session.Complete(); }
            }
            return result;
        }

        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
    }
}
