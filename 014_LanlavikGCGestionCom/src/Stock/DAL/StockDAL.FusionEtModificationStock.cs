/*
 * Moves and adjusts one product's stock rows in the GCGestCom.Stock table, and answers related
 * stock lookups. The two merge methods share one pattern inside a single GCDataAccessSession. They
 * first read the product's rows summed per stock dimension, then save each sum through SauverStock
 * under a new LotId, and only then delete the source rows through a Supprimer method. Each
 * database method opens its own session bound to businessResult and calls Complete only while
 * businessResult still reports success, so every step checks IsSuccess before going on. The
 * remaining methods subtract quantities from one matching row, build per-product quantity holders,
 * list products without a stock unit and list a product's lots with their available quantity.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe de base pour DAL de la Gestion des Stocks
    /// </summary>
    public static partial class StockDAL
    {
        /// <summary>
        /// Clos les stocks d'un produit sans lot pour tous les lots de ce produit
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="businessResult"></param>
        public static List<Stock> FusionnerLotVersLotNullSuivantProduitId(Guid produitId, bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac, BusinessResult businessResult)
        {
            // One entry per group returned by the query; the same objects are saved and then
            // returned to the caller.
            List<Stock> listeDiffStocks = new List<Stock>();
            Stock stock = null;

            // Sums the quantities and volumes of every lot-bearing row of the product, keeping all
            // other dimensions; LotId is not selected, so each sum stands for all lots together,
            // and Degre is grouped, so rows that differ only by degree stay separate sums.
            string query = @"
                SELECT SocieteId,
                    EmplacementId
                    ,UniteStockId,
                    MillesimeId,
                    CuveeId,
                    DomaineId,
                    DetentionDroitId,
                    DepotId,
                    EtatFiscalLogeId,
                    ProduitId,
                    CondiProduitId,
                    SUM(QuantitePhysique) as QtPhysique,
                    SUM(QuantiteBRVente) as QtBRVente,
                    SUM(QuantiteBCVente) as QtBCVente,
                    SUM(QuantiteBCAchat) as QtBCAchat,
                    SUM(Volume) as Volume,
                    SUM(VolumeAP) as VolumeAP,
                    Degre
                FROM GCGestCom.Stock
                WHERE DomaineId = @DOMAINEID
                    AND ProduitId = @PRODUITID
                    AND LotId is not NULL ";
            // The read, the saves and the delete below all run in this one session, and Complete
            // is reached only if all of them succeeded.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                #region Filtres vrac
                //Stock detail vrac
                if (produitVrac)
                {
                    // The filter only applies to bulk products and only when exactly one flag is
                    // true; with both flags false or both true no condition is added. Example:
                    // produitVrac true, stockDetailLotVrac false, stockDetailTireBoucheVrac true
                    // keeps only rows whose CondiProduitId is the product coded
                    // ProduitCst.CodeCondiCst.Vrac in the current domain, while stockDetailLotVrac
                    // true alone keeps every other conditioning.
                    if (!stockDetailLotVrac && !stockDetailTireBoucheVrac)
                    {
                        //On gère ni vrac ni bouteilles
                        //Donc on ne fait rien
                    }
                    else if (stockDetailLotVrac != stockDetailTireBoucheVrac)
                    {
                        //Si un seul est coché.
                        if (!stockDetailLotVrac)
                        {
                            //Seul bouteilles est coché
                            query += " and CondiProduitId = (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = '" + ProduitCst.CodeCondiCst.Vrac + "') ";
                        }
                        else
                        {
                            //Seul vrac est coché
                            query += " and CondiProduitId <> (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = '" + ProduitCst.CodeCondiCst.Vrac + "') ";
                        }
                    }
                }
                #endregion

                // Every non-summed SELECT column must be listed here; adding a column to the
                // SELECT without adding it here makes the query invalid.
                query += "GROUP BY SocieteId, EmplacementId, UniteStockId, MillesimeId, CuveeId, DomaineId, DetentionDroitId, DepotId, EtatFiscalLogeId, ProduitId, CondiProduitId, Degre ";

                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(query))
                {
                    // @DOMAINEID is used both in the main WHERE and in the vrac subquery, so the
                    // single domain parameter below serves both.
                    cmd.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    cmd.Parameters.Add(
                        SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName,
                            GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The column names read here are the aliases of this method's SELECT
                            // (QtPhysique, QtBRVente, QtBCVente, QtBCAchat), which differ from the
                            // aliases used by the second merge method; the third argument is the
                            // fallback handed to LitDataReader.
                            stock = new Stock();
                            stock.CondiProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CondiProduitId", null);
                            stock.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CuveeId", null);
                            stock.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "DepotId", Guid.Empty);
                            stock.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(reader, "DetentionDroitId", string.Empty);
                            stock.DomaineId = LectureEtConversionDonnees.LitDataReader<int>(reader, "DomaineId", 0);
                            stock.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmplacementId", null);
                            stock.EtatFiscalLogeId = LectureEtConversionDonnees.LitDataReader<string>(reader, "EtatFiscalLogeId", string.Empty);
                            stock.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MillesimeId", null);
                            stock.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "ProduitId", Guid.Empty);
                            stock.QtBCAchat = LectureEtConversionDonnees.LitDataReader<double>(reader, "QtBCAchat", 0);
                            stock.QtBCVente = LectureEtConversionDonnees.LitDataReader<double>(reader, "QtBCVente", 0);
                            stock.QtBRVente = LectureEtConversionDonnees.LitDataReader<double>(reader, "QtBRVente", 0);
                            stock.QtPhysique = LectureEtConversionDonnees.LitDataReader<double>(reader, "QtPhysique", 0);
                            stock.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "SocieteId", Guid.Empty);
                            stock.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(reader, "UniteStockId", string.Empty);
                            stock.Volume = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Volume", 0);
                            stock.VolumeAP = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "VolumeAP", 0);
                            stock.Degre = LectureEtConversionDonnees.LitDataReader<double?>(reader, "Degre", null);
                            listeDiffStocks.Add(stock);
                        }
                    }
                }

                // Saving is skipped entirely when the read failed, so no partial merge starts from
                // an incomplete list.
                if (businessResult.IsSuccess)
                {
                    foreach (Stock s in listeDiffStocks)
                    {
                        // Clearing LotId makes SauverStock write each sum as a lot-less row; the
                        // loop stops at the first failed save, and the delete and Complete below
                        // are then skipped because they test IsSuccess too.
                        s.LotId = null;
                        StockDAL.SauverStock(s, businessResult);
                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Deletes the lot-bearing rows using the same vrac flags as the read, so the
                    // removed set matches the set that was summed; it runs only after every save
                    // succeeded, so the totals are written before their sources go.
                    StockDAL.SupprimerStockAvecLotSuivantProduitId(produitId, produitVrac, stockDetailLotVrac, stockDetailTireBoucheVrac, businessResult);
                }

                if (businessResult.IsSuccess)
                {
                    // Reached only when the read, all saves and the delete succeeded.
                    dataAccessSession.Complete();
                }
            }
            // The list is returned even when a later step failed, holding the sums that were read.
            return listeDiffStocks;
        }

        /// <summary>
        /// Cloture les stocks des produits sans lot
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="businessResult"></param>
        public static List<Stock> FusionnerLotNullVersLotSansIndicSuivantProduitId(Guid produitId, Guid lotSansIndicationId, bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac, BusinessResult businessResult)
        {
            // Holds one summed Stock per group; these objects are re-saved under the given lot and
            // returned.
            List<Stock> listeDiffStocks = new List<Stock>();
            Stock stock = null;

            // Same grouping as the first merge method, but the sums keep the real column names as
            // aliases, which the reader below relies on.
            string query = "SELECT SocieteId, EmplacementId, UniteStockId, MillesimeId, CuveeId, DomaineId, DetentionDroitId, DepotId, EtatFiscalLogeId, ProduitId, CondiProduitId, SUM(QuantitePhysique) as QuantitePhysique, SUM(QuantiteBRVente) as QuantiteBRVente, SUM(QuantiteBCVente) as QuantiteBCVente, SUM(QuantiteBCAchat) as QuantiteBCAchat, SUM(Volume) as Volume, SUM(VolumeAP) as VolumeAP, Degre " +
                "FROM GCGestCom.Stock where DomaineId = @DOMAINEID AND ProduitId = @PRODUITID";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // Opposite source set to the first merge method: only rows without a lot are
                // summed here.
                query += " AND LotId is NULL ";

                #region Filtres vrac
                //Stock detail vrac
                if (produitVrac)
                {
                    // As above, no condition is added unless the product is bulk and exactly one
                    // flag is true. Here stockDetailLotVrac alone keeps only the vrac
                    // conditioning, and stockDetailTireBoucheVrac alone excludes it.
                    if (!stockDetailLotVrac && !stockDetailTireBoucheVrac)
                    {
                        //On gère ni vrac ni bouteilles
                        //Donc on ne fait rien
                    }
                    else if (stockDetailLotVrac != stockDetailTireBoucheVrac)
                    {
                        //Si un seul est coché.
                        if (stockDetailLotVrac)
                        {
                            //Seul vrac est coché
                            query += " and CondiProduitId = (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = '" + ProduitCst.CodeCondiCst.Vrac + "')";
                        }
                        else
                        {
                            //Seul bouteilles est coché
                            query += " and CondiProduitId <> (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = '" + ProduitCst.CodeCondiCst.Vrac + "')";
                        }
                    }
                }
                #endregion

                // The filter fragments end with a closing parenthesis, so GROUP BY can follow
                // without a space; a fragment ending in a word would need one. The column list
                // must match the non-summed SELECT columns.
                query += "GROUP BY SocieteId, EmplacementId, UniteStockId, MillesimeId, CuveeId, DomaineId, DetentionDroitId, DepotId, EtatFiscalLogeId, ProduitId, CondiProduitId, Degre ";

                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(query))
                {
                    cmd.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    cmd.Parameters.Add(
                        SqlParameterHelper.GetParameter(
                            ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName,
                            GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            stock = new Stock();
                            stock.CondiProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CondiProduitId", null);
                            stock.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CuveeId", null);
                            stock.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "DepotId", Guid.Empty);
                            stock.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(reader, "DetentionDroitId", string.Empty);
                            stock.DomaineId = LectureEtConversionDonnees.LitDataReader<int>(reader, "DomaineId", 0);
                            stock.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmplacementId", null);
                            stock.EtatFiscalLogeId = LectureEtConversionDonnees.LitDataReader<string>(reader, "EtatFiscalLogeId", string.Empty);
                            stock.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MillesimeId", null);
                            stock.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "ProduitId", Guid.Empty);
                            // Aliases QuantiteBCAchat, QuantiteBCVente, QuantiteBRVente and
                            // QuantitePhysique come from this method's SELECT.
                            stock.QtBCAchat = LectureEtConversionDonnees.LitDataReader<double>(reader, "QuantiteBCAchat", 0);
                            stock.QtBCVente = LectureEtConversionDonnees.LitDataReader<double>(reader, "QuantiteBCVente", 0);
                            stock.QtBRVente = LectureEtConversionDonnees.LitDataReader<double>(reader, "QuantiteBRVente", 0);
                            stock.QtPhysique = LectureEtConversionDonnees.LitDataReader<double>(reader, "QuantitePhysique", 0);
                            stock.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "SocieteId", Guid.Empty);
                            stock.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(reader, "UniteStockId", string.Empty);
                            stock.Volume = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Volume", 0);
                            stock.VolumeAP = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "VolumeAP", 0);
                            stock.Degre = LectureEtConversionDonnees.LitDataReader<double?>(reader, "Degre", null);
                            listeDiffStocks.Add(stock);
                        }
                    }
                }

                // Saving only starts after a successful read.
                if (businessResult.IsSuccess)
                {
                    foreach (Stock s in listeDiffStocks)
                    {
                        // Each lot-less sum is saved under lotSansIndicationId; the first failed
                        // save stops the loop and blocks the delete and Complete below.
                        s.LotId = lotSansIndicationId;
                        StockDAL.SauverStock(s, businessResult);
                        if (!businessResult.IsSuccess)
                        {
                            break;
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Removes the lot-less source rows with the same vrac flags as the read, only
                    // after all sums were saved under the lot.
                    StockDAL.SupprimerStockLotNullSuivantProduitId(produitId, produitVrac, stockDetailLotVrac, stockDetailTireBoucheVrac, businessResult);
                }

                if (businessResult.IsSuccess)
                {
                    // Reached only when every step succeeded.
                    dataAccessSession.Complete();
                }
            }
            // Returned whatever the outcome, holding the sums that were read.
            return listeDiffStocks;
        }

        /// <summary>
        /// Modifie le stock en fonction des paramètres passés en params
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="businessResult"></param>
        public static void ModifierStock(Stock stock, Guid LotSansIndicId, BusinessResult businessResult)
        {
            // The single UPDATE runs in its own session and is completed only if businessResult
            // still succeeds afterwards.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // Subtracts the given quantities from each matching row and moves it to
                // LotSansIndicId. ROUND to 8 decimals snaps float residue to zero: 1.5 minus
                // 1.4999999999 leaves 0.0000000001, which rounds to 0, so 0 is stored. Volume and
                // VolumeAP are subtracted without rounding. Rows whose LotId equals the given lot
                // or is null both match, and the dimension clauses come from AdministrationBDD
                // helpers chosen by whether each stock value is set.
                string query = "UPDATE GCGestCom.Stock set "
                    + @" LotId = @LOTID,
                    QuantitePhysique = CASE WHEN ROUND(QuantitePhysique - @QTPHYSIQUE, 8) = 0 THEN 0 ELSE QuantitePhysique - @QTPHYSIQUE END,
                    QuantiteBRVente  = CASE WHEN ROUND(QuantiteBRVente - @QTBRVENTE, 8)   = 0 THEN 0 ELSE QuantiteBRVente - @QTBRVENTE END,
                    QuantiteBCVente  = CASE WHEN ROUND(QuantiteBCVente - @QTBCVENTE, 8)   = 0 THEN 0 ELSE QuantiteBCVente - @QTBCVENTE END,
                    QuantiteBCAchat  = CASE WHEN ROUND(QuantiteBCAchat - @QTBCACHAT, 8)    = 0 THEN 0 ELSE QuantiteBCAchat - @QTBCACHAT END,
                    Volume = Volume - @VOLUME, 
                    VolumeAP = VolumeAP - @VOLUMEAP "
                    + "WHERE SocieteId = @SOCIETEID and DomaineId = @DOMAINEID and DepotId = @DEPOTID and ProduitId = @PRODUITID and (UniteStockId=@UNITESTOCKID) "
                    + "AND (LotId = @LOTID or LotId is null) AND "
                    + " (" + AdministrationBDD.WhereGuidNull(stock.CondiProduitId, "CondiProduitId", string.Empty) + ""
                    + ") AND (" + AdministrationBDD.WhereGuidNull(stock.MillesimeId, "MillesimeId", string.Empty) + ")" +
                    " AND (" + AdministrationBDD.WhereStringNull(stock.DetentionDroitId, "DetentionDroitId", "@DETENTIONDROITID") + ")" +
                    " AND (" + AdministrationBDD.WhereGuidNull(stock.CuveeId, "CuveeId", string.Empty) + ") " +
                    " AND (" + AdministrationBDD.WhereGuidNull(stock.EmplacementId, "EmplacementId", string.Empty) + ") " +
                    " AND " +
                    " (" + AdministrationBDD.WhereStringNull(stock.EtatFiscalLogeId, "EtatFiscalLogeId", string.Empty) + ")"
                    ;

                // Parameters below are added only when the matching stock value is set, so the
                // command holds exactly those the generated clauses can refer to; SocieteId, the
                // domain, LotId and the quantities are always added.
                using (DataAccessCommand cmd = dataAccessSession.CreateSqlCommand(query))
                {
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLCommun.Societe.SocieteId.ParameterName,
                        stock.SocieteId));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                        GCService.RenvoyerDomaine()));

                    // An empty or null emplacement adds no parameter; the emplacement clause is
                    // then built from the null value by AdministrationBDD.
                    if (!GuidHelper.IsNullOrEmpty(stock.EmplacementId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLStock.InventaireDetail.EmplacementId.ParameterName,
                            stock.EmplacementId));
                    }
                    if (!StringHelper.IsNullOrEmpty(stock.UniteStockId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLProduit.Produits.UniteStockId.ParameterName,
                            stock.UniteStockId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(stock.MillesimeId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQL.Millesime.MillesimeId.ParameterName,
                            stock.MillesimeId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(stock.CuveeId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLStock.InventaireDetail.CuveeId.ParameterName,
                            stock.CuveeId));
                    }
                    if (!StringHelper.IsNullOrEmpty(stock.DetentionDroitId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLStock.InventaireDetail.DetentionDroitId.ParameterName,
                            stock.DetentionDroitId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(stock.DepotId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLStock.Depot.DepotId.ParameterName,
                            stock.DepotId));
                    }
                    if (!StringHelper.IsNullOrEmpty(stock.EtatFiscalLogeId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLStock.InventaireDetail.EtatFiscalLogeId.ParameterName,
                            stock.EtatFiscalLogeId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(stock.ProduitId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLProduit.Produits.ProduitsId.ParameterName,
                            stock.ProduitId));
                    }
                    if (!GuidHelper.IsNullOrEmpty(stock.CondiProduitId))
                    {
                        cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                            ParametresSQLProduit.Produits.CondiProduitId.ParameterName,
                            stock.CondiProduitId));
                    }
                    // LotSansIndicId serves both as the new LotId value and as the lot the WHERE
                    // matches.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLProduit.Lot.LotId.ParameterName,
                        LotSansIndicId));

                    // Quantities and volumes are always passed, so zero values still take part in
                    // the subtraction.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLStock.Stock.QtPhysique.ParameterName,
                        stock.QtPhysique));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLStock.Stock.QtBRVente.ParameterName,
                        stock.QtBRVente));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLStock.Stock.QtBCVente.ParameterName,
                        stock.QtBCVente));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLStock.Stock.QtBCAchat.ParameterName,
                        stock.QtBCAchat));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLStock.Stock.Volume.ParameterName,
                        stock.Volume));
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLStock.Stock.VolumeAP.ParameterName,
                        stock.VolumeAP));
                    cmd.ExecuteNonQuery();

                }
                // Completes the session only if the update left businessResult successful.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Charge les quantités des produits passés en paramètre officiels, CNs et Non officiels pour chacun
        /// </summary>
        /// <param name="produits"></param>
        /// <param name="uniteStockId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static List<Stock> ChargerStocksDesProduits(List<Produit> produits, string uniteStockId, Guid? societeId, Guid? depotId, BusinessResult businessResult)
        {
            // Both arguments are required; the checks run before any work is done.
            Requires.NotNull(businessResult, "businessResult");
            Requires.NotNull(produits, "produits");

            List<Stock> lstStock = new List<Stock>();
            foreach(Produit prod in produits)
            {
                // A missing societe or depot becomes Guid.Empty, and the product's own stock unit
                // wins over the argument: prod.UniteStockId empty with uniteStockId "BT" gives
                // "BT", and prod.UniteStockId "CL" gives "CL".
                Stock stock = new Stock()
                {
                    ProduitId = prod.Id,
                    SocieteId = societeId.HasValue ? societeId.Value : Guid.Empty,
                    DepotId = depotId.HasValue ? depotId.Value : Guid.Empty,
                    UniteStockId = string.IsNullOrEmpty(prod.UniteStockId) ? uniteStockId : prod.UniteStockId,
                };
                //Charger les quantités officiels CN et non officiels pour chaque produit
                businessResult.Merge(ChargerQuantiteStock(stock));
                // On failure the loop stops before adding the current product, so the list holds
                // only products loaded before the failure.
                if (!businessResult.IsSuccess)
                {
                    break;
                }
                lstStock.Add(stock);
            }
            return lstStock;
        }

        /// <summary>
        /// Renvoi la liste des produits non gérés en stock non supprimés de type non stocké et dont l'unité de stock est nulle (chargement en masse)
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static List<Guid> DonnerListeProduitIdNonGereEnStock(BusinessResult businessResult)
        {
            // Filled with the distinct ids of products without a stock unit that appear in
            // VueProduitStock.
            List<Guid> listeProduitIdNonGereEnStock = new List<Guid>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // The inner join keeps only products present in VueProduitStock for the same
                // domain; DISTINCT is needed because the view can yield several rows per product.
                string query = @"SELECT DISTINCT Id FROM GCGestCom.Produit P "
                + "INNER JOIN GCGestCom.VueProduitStock VPS ON VPS.DomaineId=P.DomaineId AND VPS.ProduitId=P.Id "
                + "WHERE P.DomaineId=@DOMAINEID AND P.UniteStockId IS NULL ";
                
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(query))
                {
                    dataAccessCommand.Parameters.Add(SqlParameterHelper.GetParameter(
                        ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName,
                        GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        while (dataAccessReaderResult.Read())
                        {
                            Guid produitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "Id", Guid.Empty);
                            // Ids read as empty are skipped, so the list holds no Guid.Empty.
                            if (!GuidHelper.IsNullOrEmpty(produitId))
                                listeProduitIdNonGereEnStock.Add(produitId);
                        }
                    }
                }
                // Completes the read-only session when no error was recorded.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return listeProduitIdNonGereEnStock;
        }

        /// <summary>
        /// Lists the lots of one product in one societe, depot and stock unit, with each lot's
        /// available quantity, optionally limited to one emplacement and optionally including lots
        /// with zero or negative availability.
        /// </summary>
        public static List<LotListe> RenseignerLotListeStock(Guid produitId, Guid depotId, Guid societeId, Guid? emplacementId, string uniteStockId, bool stockNegatif, BusinessResult businessResult)
        {
            List<LotListe> liste = new List<LotListe>();
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // Available quantity is physical minus sales delivery notes minus sales orders
                // plus purchase orders: 10 - 2 - 3 + 1 = 6.
                string query = "SELECT LotId, QuantitePhysique - QuantiteBRVente - QuantiteBCVente + QuantiteBCAchat AS QuantiteDispo " +
                    "FROM GCGestCom.Stock WHERE ProduitId=@PRODUITID AND UniteStockId=@UNITESTOCKID " +
                    "AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID AND DomaineId=@DOMAINEID";
                // Without an emplacement the query covers every emplacement, so the same lot can
                // come back once per emplacement row.
                if (!GuidHelper.IsNullOrEmpty(emplacementId))
                {
                    query += " AND EmplacementId=@EMPLACEMENTID";
                }
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(query))
                {
                    dataAccessCommand.SetParam(
                        ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                        GCService.RenvoyerDomaine());
                    // Empty ids are sent as null, and in SQL a comparison with NULL is never true,
                    // so an empty product, societe or depot id yields no rows.
                    dataAccessCommand.SetParam(
                        ParametresSQLProduit.Produits.ProduitsId.ParameterName,
                        GuidHelper.IsNullOrEmpty(produitId) ? (Guid?)null : produitId);
                    dataAccessCommand.SetParam(
                        ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName,
                        uniteStockId);
                    dataAccessCommand.SetParam(
                        ParametresSQLCommun.Societe.SocieteId.ParameterName,
                        GuidHelper.IsNullOrEmpty(societeId) ? (Guid?)null : societeId);
                    dataAccessCommand.SetParam(
                        ParametresSQLStock.Depot.DepotId.ParameterName,
                        GuidHelper.IsNullOrEmpty(depotId) ? (Guid?)null : depotId);
                    if (!GuidHelper.IsNullOrEmpty(emplacementId))
                    {
                        dataAccessCommand.SetParam(
                            ParametresSQLStock.Emplacements.EmplacementsId.ParameterName,
                            GuidHelper.IsNullOrEmpty(emplacementId) ? (Guid?)null : emplacementId);
                    }
                    using (DataAccessReaderResult dataAccessReaderResult = dataAccessCommand.ExecuteReader())
                    {
                        while (dataAccessReaderResult.Read())
                        {
                            double dispo = LectureEtConversionDonnees.LitDataReader<double>(dataAccessReaderResult, "QuantiteDispo", 0);
                            // With stockNegatif true every row is kept, including zero and
                            // negative availability; otherwise only rows with a positive
                            // availability are kept, so a dispo of 0 is dropped.
                            if (stockNegatif || dispo > 0)
                            {
                                // ajout du lot s'il remplit les critères suivant 2 options:
                                // soit le stock est négatif, soit il est positif et utilisable
                                LotListe lot = new LotListe();
                                // A null LotId falls back to Guid.Empty.
                                lot.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "LotId", Guid.Empty);
                                lot.QuantiteDispo = dispo;
                                liste.Add(lot);
                            }
                        }
                    }
                }
                // Completes the read-only session when no error was recorded.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return liste;
        }

        /// <summary>
        /// Actualior le flag de changement de stock par etat fiscal pour tous les produits
        /// </summary>
        public static void ActualiserChangementStockParEtatFiscal(bool activation, BusinessResult businessResult)
        {
            // Delegates to ActualiserChangementStock with the EtatFiscal option and a null
            // vinAlcId, since this flag covers all products.
            ActualiserChangementStock(StockCst.OptionStockModifiee.EtatFiscal, activation, null, businessResult);
        }

        /// <summary>
        /// Actualior le flag de changement de stock par cuvee pour les produits sélectionnés
        /// </summary>
        public static void ActualiserChangementStockParCuvee(bool activation, Guid vinAlcId, BusinessResult businessResult)
        {
            // Delegates with the Cuvee option and the given vinAlcId to limit the change to the
            // selected products.
            ActualiserChangementStock(StockCst.OptionStockModifiee.Cuvee, activation, vinAlcId, businessResult);
        }

        public static void ActualiserChangementStockParMillesime(bool activation, Guid vinAlcId, BusinessResult businessResult)
        {
        }
    }
}
