/*
 * Keeps the stock table of the current domain in line when stock is split or merged on one
 * attribute: the fiscal state (EtatFiscalLogeId), the cuvée (CuveeId) or the vintage
 * (MillesimeId). It also turns edited external movements into a cancel-and-add list.
 * ActualiserChangementStock first asks ExisterDoublonStock whether two stock rows already share
 * one sector. Only when none do does it build a single SQL batch, run it in a data-access session,
 * and then check for duplicates again. With activation it moves summed movement amounts from
 * neutral rows into rows that carry the attribute; without it, it folds rows that carry the
 * attribute back into neutral rows and deletes them.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Internal;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {
        #region Méthodes privées

        /// <summary>
        /// Permet de savoir si il existe 2 lignes de stock avec un meme secteur (societeId, depotId, etc...)
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        private static Boolean ExisterDoublonStock(BusinessResult br)
        {
            // Stays false when the query returns no row, which also covers a domain with no stock
            // at all.
            Boolean existe = false;

            // The session is opened on the caller's br, so anything reported while reading goes
            // into that result and not into the one used for the stock update.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(StockDAL)))
            {
                // Rows are grouped on every sector column listed plus P.Code from the join. HAVING
                // COUNT(*)>1 keeps only sectors held by two or more rows, and TOP 1 returns just
                // the first such group. GROUP BY puts NULLs of a column into one group, so two
                // rows with no LotId and otherwise equal columns count as duplicates.
                using (DataAccessCommand cmd = session.CreateSqlCommand("SELECT TOP 1 S.SocieteId, S.DepotId, S.DetentionDroitId, S.DomaineId, S.EmplacementId, S.CondiProduitId, S.LotId, S.ProduitId, S.UniteStockId , S.EtatFiscalLogeId, S.CuveeId,  S.MillesimeId, P.Code \r\n" +
                                                                       "FROM GcGestCom.Stock S \r\n" +
                                                                       "INNER JOIN GcGestCom.Produit P on P.DomaineId=S.DomaineId AND P.Id=S.ProduitId\r\n" +
                                                                       "WHERE S.DomaineId=@DOMAINEID \r\n" +
                                                                       "GROUP BY S.SocieteId, S.DepotId, S.DetentionDroitId, S.DomaineId, S.EmplacementId, S.CondiProduitId, S.LotId, S.ProduitId, S.UniteStockId , S.EtatFiscalLogeId, S.CuveeId,  S.MillesimeId, P.Code \r\n" +
                                                                       "HAVING COUNT(*)>1 "))
                {
                    // The domain comes from GCService.RenvoyerDomaine, so the check only covers
                    // the current domain's stock.
                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

                    using (DataAccessReaderResult reader = cmd.ExecuteReader())
                    {
                        // A single Read is enough because the query returns at most one row, so at
                        // most one violation is added per call.
                        if (reader.Read())
                        {
                            existe = true;

                            // The product code of the duplicated group is passed with the message
                            // resource, so the caller can tell which product is affected.
                            br.Violations.Add(
                                                    BusinessErrorKindsGestionCom.Stock.DoublonStock,
                                                    BusinessViolationLevel.Error,
                                                    BusinessErrorResGestionCom.Stock.DoublonStock,
                                                    LectureEtConversionDonnees.LitDataReader<string>(reader, "Code")
                                              );
                        }
                    }
                }

                // Whatever br held before the call also decides whether the session is completed,
                // since only its overall state is tested.
                if (br.IsSuccess)
                    session.Complete();
            }

            // The caller decides from the returned flag; which product is duplicated travels only
            // inside br.
            return existe;
        }

        /// <summary>
        /// Cette méthode permet de
        /// 1-Faire une mise a jour des quantités impactées par un changement de stock
        /// 2-Faire ensuite supprimer les lignes de stock avec les quantités restantes
        /// 3-Forcer un recalcul des lignes de stock impactées
        /// </summary>
        /// <param name="optionStockModifiee">stockEtatFiscalLogeCuveeNonApplicable : Pas de changeant sur des cuvées pour le produit associé, stockEtatFiscalLogeNonApplicable : Pas de changeant sur l'état fiscal du produit associé</param>
        /// <param name="activation">True si l’état du module est activé et False si il est désactivé</param>
        /// <param name="vinAlcId">Id du vin alcool. Il ne sera renseigné que si le changement est apporté par l’action Ajustement des taxes. Cette valeur sera donc toujours renseigné dans les option 1=  « StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne » et 2 = « StockCst.OptionStockModifiee.stockEtatFiscalAjout » même si valeur null (par sécurité). Cette valeur sera non renseignée (car pas utilisé) dans les option 0 =  « StockCst.OptionStockModifiee.stockEtatFiscalActivation »</param>
        /// <param name="businessResult"></param>
        private static void ActualiserChangementStock(StockCst.OptionStockModifiee optionStockModifiee, Boolean activation, Guid? vinAlcId, BusinessResult businessResult)
        {
            // br is kept apart from businessResult and used only for the duplicate checks. Its
            // content reaches the caller only through the Merge calls below, which run only when a
            // duplicate is reported.
            BusinessResult br = new BusinessResult();

            // No stock is changed when duplicates already exist; the else branch reports
            // DebutRecalculStock instead. The UPDATE statements below join stock rows by sector,
            // so two rows in one sector would both receive the same amounts.
            if (!ExisterDoublonStock(br))
            {
                // This session reports into businessResult, so errors from the batch reach the
                // caller directly, unlike the checks that report into br.
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
                {
                    // The command starts with empty text. The SQL is assembled in cmdTxt and
                    // assigned only just before execution, while parameters are added to cmd as
                    // each branch builds its text.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(""))
                    {
                        string cmdTxt = "";

                        // Activation moves amounts taken from movement details into rows that
                        // carry the new attribute value and takes the same amounts off the neutral
                        // rows. Deactivation sums the existing stock rows that carry the attribute
                        // into neutral rows and then deletes them.
                        if (activation)
                        {
                            #region Activation (Mise à jour du stock)
                            // The name joins the fiscal-state parameter name, "_" and the Aucun
                            // code. In this branch the SQL names the fiscal state only as
                            // @ETATFISCALLOGEID_U, and this is the only fiscal-state parameter the
                            // branch adds.
                            String StockEtatFiscalLogeAucun = ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + ParametreCst.EtatFiscalLogeCode.Aucun;

                            #region Prepare l'action pour modifier le stock
                            string mouvsSelect = "";
                            // Every statement of this branch reads movement details of the current
                            // domain only; each option appends its own condition to this filter.
                            string filtreSelection = " (D.DomaineId=@DOMAINEID) ";
                            String mouvsGroupBy = "", mouvsSelectInsert = "", mouvsSelectUpdate = "";
                            // These nine columns are shared by every option and come from the view
                            // VS. CondiProduitId is kept only for @TYPEPRODUITID_V products; for
                            // other products it becomes NULL, so their amounts are not split by
                            // CondiProduitId.
                            mouvsSelect +=
                                     " VS.DomaineId, VS.SocieteId, VS.DepotId, VS.EmplacementId, VS.ProduitId, VS.UniteStockId, VS.DetentionDroitId, VS.LotId," +
                                     " CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CondiProduitId ELSE NULL END";
                            // The UPDATE's select list starts from the same columns and later
                            // differs only in the column of the attribute being introduced, where
                            // it holds the neutral value instead of the new one.
                            mouvsSelectUpdate = mouvsSelect;

                            // The GROUP BY repeats the non-aggregated select expressions word for
                            // word, CASE included, because SQL Server rejects a select column that
                            // is neither grouped nor aggregated.
                            mouvsGroupBy +=
                                     " VS.DomaineId, VS.SocieteId, VS.DepotId, VS.EmplacementId, VS.ProduitId, VS.UniteStockId, VS.DetentionDroitId, VS.LotId, " +
                                     " CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CondiProduitId ELSE NULL END ";
                            // mouvsSelectInsert serves as the GROUP BY of the ECRITUREMVTSTOCK CTE
                            // below. It leaves out the column that mouvsSelectUpdate fills with a
                            // constant, which needs no grouping.
                            mouvsSelectInsert = mouvsGroupBy;

                            // Target column list for both the INSERT and the CTE. Select lists are
                            // matched to it by position, not by alias, so the Quantite alias feeds
                            // QuantitePhysique. The 18 columns must stay in the same order as in
                            // mouvsSelect and mouvsSelectUpdate.
                            String rajoutCase = "DomaineId, SocieteId, DepotId, EmplacementId, ProduitId, UniteStockId, DetentionDroitId, LotId, CondiProduitId, EtatFiscalLogeId, CuveeId, MillesimeId, QuantitePhysique, Volume, VolumeAP, QuantiteBCAchat, QuantiteBCVente, QuantiteBRVente  ";

                            // Each option picks the attribute being introduced. The INSERT side
                            // takes its value from the movement detail D, the UPDATE side uses its
                            // neutral value, and the other two attributes come from VS on both
                            // sides.
                            switch (optionStockModifiee)
                            {
                                case StockCst.OptionStockModifiee.stockEtatFiscalActivation:
                                    {
                                        // The new fiscal state comes from D only when the
                                        // product's family has a VinAlcId; other families get
                                        // @ETATFISCALLOGEID_U, the same value the UPDATE side
                                        // uses.
                                        mouvsSelect += ", CASE WHEN F.VinAlcId IS NULL THEN @ETATFISCALLOGEID_U ELSE D.EtatFiscalLogeId END " +
                                                    ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                    ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";
                                        mouvsSelectUpdate += ", @ETATFISCALLOGEID_U " +
                                                    ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                    ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";
                                        mouvsGroupBy += ", CASE WHEN F.VinAlcId IS NULL THEN @ETATFISCALLOGEID_U ELSE D.EtatFiscalLogeId END " +
                                                    ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                    ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";
                                        mouvsSelectInsert += ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";

                                        // Only movements whose resulting fiscal state differs from
                                        // @ETATFISCALLOGEID_U are moved. A family without VinAlcId
                                        // yields that value on both sides, fails this test, and
                                        // its stock stays where it is.
                                        filtreSelection += " AND (CASE WHEN F.VinAlcId IS NULL THEN @ETATFISCALLOGEID_U ELSE D.EtatFiscalLogeId END <> @ETATFISCALLOGEID_U) ";
                                        break;
                                    }
                                case StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne:
                                    {
                                        // The new cuvée comes from D.CuveeId, while the UPDATE
                                        // side writes NULL for it. The moved amounts therefore
                                        // leave rows that have no cuvée.
                                        mouvsSelect += ", VS.EtatFiscalLogeId " +
                                                        ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN D.CuveeId ELSE NULL END " +
                                                        ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";
                                        mouvsSelectUpdate += ", VS.EtatFiscalLogeId " +
                                                        ", NULL " +
                                                        ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";
                                        mouvsGroupBy += ", VS.EtatFiscalLogeId " +
                                                        ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN D.CuveeId ELSE NULL END " +
                                                        ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";
                                        mouvsSelectInsert += ", VS.EtatFiscalLogeId " +
                                                        ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.MillesimeId ELSE NULL END ";

                                        // Only details that carry a cuvée, belong to
                                        // @TYPEPRODUITID_V products and to families of @VINALCID
                                        // are read, so the CASE on D.CuveeId always yields the
                                        // detail's cuvée here.
                                        filtreSelection += " AND (D.CuveeId IS NOT NULL AND P.TypeProduitId = @TYPEPRODUITID_V) " +
                                        " AND (F.VinAlcId = @VINALCID) ";
                                        break;
                                    }
                                case StockCst.OptionStockModifiee.stockEtatFiscalAjout:
                                    {
                                        // Same scheme for the vintage: new rows take
                                        // D.MillesimeId, and the UPDATE side writes NULL for
                                        // MillesimeId.
                                        mouvsSelect += ", VS.EtatFiscalLogeId " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN D.MillesimeId ELSE NULL END ";
                                        mouvsSelectUpdate += ", VS.EtatFiscalLogeId " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                       ", NULL ";
                                        mouvsGroupBy += ", VS.EtatFiscalLogeId " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN D.MillesimeId ELSE NULL END ";
                                        mouvsSelectInsert += ", VS.EtatFiscalLogeId " +
                                                       ", CASE P.TypeProduitId WHEN @TYPEPRODUITID_V THEN VS.CuveeId ELSE NULL END ";

                                        // Only details that carry a vintage, belong to
                                        // @TYPEPRODUITID_V products and to families of @VINALCID
                                        // are read.
                                        filtreSelection += " AND (D.MillesimeId IS NOT NULL  AND P.TypeProduitId = @TYPEPRODUITID_V) " +
                                        " AND (F.VinAlcId = @VINALCID) ";
                                        break;
                                    }
                            }

                            // Quantite, Volume and VolumeAP count only physical movements:
                            // positive for @MVTSTOCKSENSID_E, negative otherwise. For example,
                            // physical details of 10 in and 4 out give Quantite 6. VolumeAP sums
                            // Volume times Degre, and a missing volume or degree counts as 0. The
                            // three order and reservation totals add Quantite without a sign, each
                            // for its own type only.
                            String mouvsOperations = ", SUM(CASE VS.TypeStockQteId WHEN @TYPESTOCKQTEID_PHYS THEN CASE VS.MvtStockSensId WHEN @MVTSTOCKSENSID_E THEN VS.Quantite ELSE -VS.Quantite END ELSE 0 END) As Quantite " +
                                                     ", SUM(CASE VS.TypeStockQteId WHEN @TYPESTOCKQTEID_PHYS THEN CASE VS.MvtStockSensId WHEN @MVTSTOCKSENSID_E THEN ISNULL(VS.Volume,0) ELSE ISNULL(-VS.Volume,0) END ELSE 0 END) As Volume " +
                                                     ", SUM(ISNULL(CASE VS.TypeStockQteId WHEN @TYPESTOCKQTEID_PHYS THEN CASE VS.MvtStockSensId WHEN @MVTSTOCKSENSID_E THEN ISNULL(VS.Volume * VS.Degre,0) ELSE ISNULL(-VS.Volume * VS.Degre,0) END ELSE 0 END, 0)) As VolumeAP " +
                                                     ", SUM(CASE VS.TypeStockQteId WHEN @TYPESTOCKQTEID_CMDAC THEN VS.Quantite ELSE 0 END) As QuantiteBCAchat " +
                                                     ", SUM(CASE VS.TypeStockQteId WHEN @TYPESTOCKQTEID_CMDVT THEN VS.Quantite ELSE 0 END) As QuantiteBCVente " +
                                                     ", SUM(CASE VS.TypeStockQteId WHEN @TYPESTOCKQTEID_RESVT THEN VS.Quantite ELSE 0 END) As QuantiteBRVente ";

                            // Both select lists get the same six totals, so the amount added by
                            // the INSERT equals the amount taken off by the UPDATE for the same
                            // movements.
                            mouvsSelect += mouvsOperations;
                            mouvsSelectUpdate += mouvsOperations;

                            // The INSERT adds one stock row per group, keyed by NEWID(), holding
                            // the new attribute value and the summed amounts.
                            cmdTxt += " INSERT INTO GCGestCom.Stock (Id, " + rajoutCase + " ) " +
                                    " (SELECT NEWID(), " + mouvsSelect +
                                    " FROM GCGestCom.MvtStockDetail D " +
                                    " INNER JOIN GCGestCom.VueSituationStockGenerale VS on VS.DomaineId = D.DomaineId AND VS.Id=D.Id " +
                                    " INNER JOIN GcGestCom.Produit P ON P.DomaineId = D.DomaineId AND P.Id= D.ProduitId " +
                                    " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = D.DomaineId AND F.Id= P.FamPdtId ";

                            // The statement ends with a semicolon because the next one starts with
                            // WITH, which SQL Server requires to follow a terminated statement.
                            cmdTxt += " WHERE " + filtreSelection +
                                        " GROUP BY " + mouvsGroupBy + "); ";

                            // The CTE sums the same movements without the new attribute, and the
                            // UPDATE subtracts those totals from the matching rows. If 6 units
                            // move to a row with cuvée X, 6 is taken off the row of the same
                            // sector whose CuveeId is NULL, and the sector total is unchanged.
                            // LotId, CondiProduitId and EmplacementId use an explicit IS NULL pair
                            // because = never matches NULL to NULL.
                            cmdTxt += " WITH ECRITUREMVTSTOCK ( " + rajoutCase + " ) AS " +
                                        " ( SELECT " + mouvsSelectUpdate +
                                        " FROM GCGestCom.MvtStockDetail D " +
                                        " INNER JOIN GCGestCom.VueSituationStockGenerale VS on VS.DomaineId = D.DomaineId AND VS.Id=D.Id " +
                                        " INNER JOIN GcGestCom.Produit P ON P.DomaineId = D.DomaineId AND P.Id= D.ProduitId " +
                                        " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = D.DomaineId AND F.Id= P.FamPdtId " +
                                        " WHERE " + filtreSelection +
                                        " GROUP BY " + mouvsSelectInsert + ")" +
                                        " UPDATE S " +
                                        " SET S.QuantitePhysique = S.QuantitePhysique - ECRITUREMVTSTOCK.QuantitePhysique " +
                                        " ,S.Volume = S.Volume - ECRITUREMVTSTOCK.Volume " +
                                        " ,S.VolumeAP = S.VolumeAP - ECRITUREMVTSTOCK.VolumeAP " +
                                        " ,S.QuantiteBCAchat = S.QuantiteBCAchat - ECRITUREMVTSTOCK.QuantiteBCAchat " +
                                        " ,S.QuantiteBCVente = S.QuantiteBCVente - ECRITUREMVTSTOCK.QuantiteBCVente " +
                                        " ,S.QuantiteBRVente = S.QuantiteBRVente - ECRITUREMVTSTOCK.QuantiteBRVente " +
                                        " FROM GCGestCom.Stock S " +
                                        " INNER JOIN ECRITUREMVTSTOCK " +
                                        " ON S.DomaineId=ECRITUREMVTSTOCK.DomaineId " +
                                        " AND S.SocieteId=ECRITUREMVTSTOCK.SocieteId AND " +
                                        " S.DepotId=ECRITUREMVTSTOCK.DepotId " +
                                        " AND S.ProduitId=ECRITUREMVTSTOCK.ProduitId AND S.UniteStockId=ECRITUREMVTSTOCK.UniteStockId " +
                                        "  AND S.DetentionDroitId=ECRITUREMVTSTOCK.DetentionDroitId " +
                                        " AND (S.LotId=ECRITUREMVTSTOCK.LotId OR (S.LotId IS NULL AND ECRITUREMVTSTOCK.LotId IS NULL )) " +
                                        " AND (S.CondiProduitId=ECRITUREMVTSTOCK.CondiProduitId OR (S.CondiProduitId IS NULL AND ECRITUREMVTSTOCK.CondiProduitId IS NULL)) " +
                                        " AND (S.EmplacementId=ECRITUREMVTSTOCK.EmplacementId OR (S.EmplacementId IS NULL AND ECRITUREMVTSTOCK.EmplacementId IS NULL)) ";

                            // Restricts the UPDATE to rows holding the neutral value of the
                            // attribute being introduced: @ETATFISCALLOGEID_U for the fiscal
                            // state, or a NULL cuvée or vintage.
                            switch (optionStockModifiee)
                            {
                                case StockCst.OptionStockModifiee.stockEtatFiscalActivation:
                                    {
                                        cmdTxt += " AND (S.EtatFiscalLogeId = @ETATFISCALLOGEID_U) ";
                                        break;
                                    }
                                case StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne:
                                    {
                                        cmdTxt += " AND (S.CuveeId IS NULL) ";
                                        break;
                                    }
                                case StockCst.OptionStockModifiee.stockEtatFiscalAjout:
                                    {
                                        cmdTxt += " AND (S.MillesimeId IS NULL) ";
                                        break;
                                    }
                            }

                            // The two attributes the option does not introduce must match between
                            // S and the CTE. Cuvée and vintage use the NULL-safe comparison; the
                            // fiscal state uses plain equality.
                            cmdTxt += optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalActivation ? "AND (S.EtatFiscalLogeId = ECRITUREMVTSTOCK.EtatFiscalLogeId) " : "";
                            cmdTxt += optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ?
                                " AND (S.CuveeId=ECRITUREMVTSTOCK.CuveeId OR ( S.CuveeId IS NULL AND ECRITUREMVTSTOCK.CuveeId IS NULL)) " : "";
                            cmdTxt += optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalAjout ?
                                " AND (S.MillesimeId=ECRITUREMVTSTOCK.MillesimeId OR ( S.MillesimeId IS NULL AND ECRITUREMVTSTOCK.MillesimeId IS NULL)) " : "";

                            // The SQL text names these parameters only through placeholders, so
                            // any change to how a name is built here must also be made in the text
                            // above.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(StockEtatFiscalLogeAucun, ParametreCst.EtatFiscalLogeCode.Aucun));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName + "_" + StockCst.MvtStockSensCode.Entree, StockCst.MvtStockSensCode.Entree));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName+"_"+ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                            // vinAlcId.Value throws InvalidOperationException when vinAlcId is
                            // null, so the two Ajout options need a value. The activation option
                            // never reads it.
                            if (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne
                                || optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout)
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.VinAlc.VinAlcId.ParameterName, vinAlcId.Value));
                            // One parameter for each of the four TypeStockQte values used in
                            // mouvsOperations; both the name suffix and the value come from
                            // EnumHelper.GetDataValue.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.TypeStockQte.TypeStockQteId.ParameterName + "_" + EnumHelper.GetDataValue(StockCst.TypeStockQte.Physique), EnumHelper.GetDataValue(StockCst.TypeStockQte.Physique)));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.TypeStockQte.TypeStockQteId.ParameterName + "_" + EnumHelper.GetDataValue(StockCst.TypeStockQte.CommandeVente), EnumHelper.GetDataValue(StockCst.TypeStockQte.CommandeVente)));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.TypeStockQte.TypeStockQteId.ParameterName + "_" + EnumHelper.GetDataValue(StockCst.TypeStockQte.CommandeAchat), EnumHelper.GetDataValue(StockCst.TypeStockQte.CommandeAchat)));
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.TypeStockQte.TypeStockQteId.ParameterName + "_" + EnumHelper.GetDataValue(StockCst.TypeStockQte.ReservationVente), EnumHelper.GetDataValue(StockCst.TypeStockQte.ReservationVente)));

                            #endregion

                            #endregion Activation
                        }
                        else
                        {
                            #region Désactivation (Recalcul Stock)
                            // Objectif du recalcul
                            // -Mise à jour de la quantité des lignes de stock existantes pour chaque secteur concerné.
                            // -Insertion des secteurs restants, puis suppression des lignes de stock concernées par le changement.
                            String StockEtatFiscalLogeAucun = ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + ParametreCst.EtatFiscalLogeCode.Aucun;

                            // The loop relies on Etape1Update coming before Etape2Insert in
                            // RecalculActionEnum, and both passes append to one batch, UPDATE
                            // first. If the INSERT ran first, its new neutral rows would satisfy
                            // the UPDATE's EXISTS test, and their amounts would be added a second
                            // time.
                            for (RecalculActionEnum recalculAction = RecalculActionEnum.Etape1Update; recalculAction <= RecalculActionEnum.Etape2Insert; recalculAction++)
                            {
                                // Names the CTE's output columns: nine sector columns, the two
                                // option columns, then six totals, in the same order as
                                // stockMembresGroupBy.
                                String stockMembresSelect = "SocieteId, DepotId, DetentionDroitId, DomaineId, EmplacementId, CondiProduitId, LotId, ProduitId, UniteStockId ";
                                // stockMembresGroupBy is the CTE's select list, aggregates
                                // included; the actual GROUP BY clause is written out separately
                                // further down.
                                String stockMembresGroupBy = "S.SocieteId, S.DepotId, S.DetentionDroitId, S.DomaineId, S.EmplacementId, S.CondiProduitId, S.LotId, S.ProduitId, S.UniteStockId ";
                                // Only stock rows of the current domain are folded; each option
                                // adds which rows carry the attribute being removed.
                                string filtreSelection = " S.DomaineId=@DOMAINEID ";

                                switch (optionStockModifiee)
                                {
                                    case StockCst.OptionStockModifiee.stockEtatFiscalActivation:
                                        {
                                            // For the fiscal state, rows keep cuvée and vintage
                                            // and lose the fiscal state. Rows whose fiscal state
                                            // differs from the Aucun parameter are folded. The
                                            // parameter name is written into the text, so the
                                            // comparison is against the parameter's value.
                                            stockMembresSelect += ", CuveeId,  MillesimeId ";
                                            stockMembresGroupBy += ", S.CuveeId, S.MillesimeId ";
                                            filtreSelection += " AND S.EtatFiscalLogeId <> " + StockEtatFiscalLogeAucun;
                                            break;
                                        }
                                    case StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne:
                                        {
                                            stockMembresSelect += ", EtatFiscalLogeId,  MillesimeId ";
                                            stockMembresGroupBy += ", S.EtatFiscalLogeId, S.MillesimeId ";
                                            // For the cuvée, rows with a cuvée in families of
                                            // @VINALCID are folded. F is available through the
                                            // CTE's joins on Produit and FamPdt.
                                            filtreSelection += " AND (S.CuveeId IS NOT NULL)  AND (F.VinAlcId = @VINALCID) ";
                                            break;
                                        }
                                    case StockCst.OptionStockModifiee.stockEtatFiscalAjout:
                                        {
                                            stockMembresSelect += ", EtatFiscalLogeId,  CuveeId ";
                                            stockMembresGroupBy += ", S.EtatFiscalLogeId, S.CuveeId ";
                                            // For the vintage, rows with a vintage in families of
                                            // @VINALCID are folded.
                                            filtreSelection += " AND (S.MillesimeId IS NOT NULL)  AND (F.VinAlcId = @VINALCID) ";
                                            break;
                                        }
                                }

                                // Each total sums one column over all rows that fold into the same
                                // target sector. For example, two rows with cuvées X and Y holding
                                // 4 and 3 in one sector give a group total of 7.
                                stockMembresSelect += ", QuantitePhysique, Volume, VolumeAP, QuantiteBCAchat, QuantiteBCVente, QuantiteBRVente ";
                                stockMembresGroupBy += " , SUM(S.QuantitePhysique) As QuantitePhysique, SUM(S.Volume) AS Volume, SUM(S.VolumeAP) AS VolumeAP, SUM(S.QuantiteBCAchat) As QuantiteBCAchat" +
                                                      ", SUM(S.QuantiteBCVente) As QuantiteBCVente, SUM(S.QuantiteBRVente) AS QuantiteBRVente ";

                                cmdTxt += " WITH ECRITURESSTOCK ( " + stockMembresSelect + ")" +
                                            " As ( SELECT " + stockMembresGroupBy +
                                            " FROM GCGestCom.Stock S " +
                                            " INNER JOIN GcGestCom.Produit P ON P.DomaineId=S.DomaineId AND P.Id= S.ProduitId " +
                                            " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id= P.FamPdtId ";

                                // Etape1 keeps groups whose neutral target row already exists;
                                // Etape2, with NOT, keeps the rest, so each group is either added
                                // to an existing row or inserted, not both. The subquery looks for
                                // a row of the same sector with the neutral value and equal values
                                // for the other two attributes. It reads only columns that are
                                // also grouped, so every row of a group gets the same answer.
                                cmdTxt += " WHERE " + filtreSelection + " AND " + (recalculAction == RecalculActionEnum.Etape2Insert ? "NOT" : "") + " EXISTS" +
                                            "(SELECT S1.Id " +
                                            "FROM GCGestCom.Stock S1 " +
                                            "  WHERE" +
                                            "  (S1.SocieteId=S.SocieteId)" +
                                            "  AND" +
                                            "  (S1.DepotId=S.DepotId)" +
                                            "  AND" +
                                            "  (S1.DetentionDroitId=S.DetentionDroitId)" +
                                            "  AND" +
                                            "  (S1.DomaineId=S.DomaineId)" +
                                            "  AND" +
                                            "  (S1.EmplacementId=S.EmplacementId or (S1.EmplacementId IS NULL AND S.EmplacementId is null))" +
                                            "  AND" +
                                            "  (S1.LotId=S.LotId or (S1.LotId IS NULL and S.LotId is null))" +
                                            "  AND" +
                                            "  (S1.ProduitId=S.ProduitId)" +
                                            "  AND" +
                                            "  (S1.UniteStockId=S.UniteStockId)" +
                                            "  AND" +
                                            "  (S1.CondiProduitId=S.CondiProduitId or (S1.CondiProduitId IS NULL and S.CondiProduitId is null)) " +
                                            (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalActivation ? "AND S1.EtatFiscalLogeId=" + StockEtatFiscalLogeAucun : "") +
                                            (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ? "AND S1.CuveeId IS NULL " : "") +
                                            (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout ? "AND S1.MillesimeId IS NULL " : "") +
                                            (optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ? " AND (S1.CuveeId=S.CuveeId or (S1.CuveeId IS NULL and S.CuveeId is null)) " : "") +
                                            (optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalAjout ? " AND (S1.MillesimeId=S.MillesimeId or (S1.MillesimeId IS NULL and S.MillesimeId is null)) " : "") +
                                            (optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalActivation ? " AND (S1.EtatFiscalLogeId=S.EtatFiscalLogeId) " : "") +
                                            ")" +
                                            " GROUP BY S.CondiProduitId, S.SocieteId, S.DepotId, S.DetentionDroitId, S.DomaineId, S.EmplacementId, S.LotId, S.ProduitId, S.UniteStockId " +
                                            (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ? "" : ", S.CuveeId ") +
                                            (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalActivation ? "" : ", S.EtatFiscalLogeId ") +
                                            (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout ? "" : ", S.MillesimeId ") + "" +
                                            " ) ";

                                // The same CTE text feeds one of two statements, chosen by the
                                // current pass.
                                switch (recalculAction)
                                {
                                    case RecalculActionEnum.Etape1Update:
                                        {
                                            // Adds each group's totals to its existing neutral
                                            // row: a neutral row holding 10 and a group total of 7
                                            // ends at 17. The WHERE clause keeps S to neutral
                                            // rows, so a folded row never joins with itself.
                                            cmdTxt += " UPDATE S " +
                                                "Set QuantiteBCAchat = S.QuantiteBCAchat + SM.QuantiteBCAchat," +
                                                " QuantiteBCVente = S.QuantiteBCVente + SM.QuantiteBCVente, " +
                                                " QuantiteBRVente = S.QuantiteBRVente + SM.QuantiteBRVente, " +
                                                " QuantitePhysique= S.QuantitePhysique + SM.QuantitePhysique," +
                                                " Volume = S.Volume + SM.Volume," +
                                                " VolumeAP = S.VolumeAP + SM.VolumeAP " +
                                                " FROM GCGestCom.Stock S" +
                                                " Inner join ECRITURESSTOCK SM" +
                                                " ON " +
                                                "	(SM.CondiProduitId=S.CondiProduitId or (SM.CondiProduitId IS NULL and S.CondiProduitId is null))" +
                                                "	AND" +
                                                "	(SM.SocieteId=S.SocieteId)" +
                                                "	and (SM.DepotId=S.DepotId)" +
                                                "	and (SM.DetentionDroitId=S.DetentionDroitId)" +
                                                "	and (SM.DomaineId=S.DomaineId)" +
                                                "	and (SM.EmplacementId=S.EmplacementId or (SM.EmplacementId IS NULL and S.EmplacementId is null))" +
                                                "	and (SM.LotId=S.LotId or (SM.LotId IS NULL and S.LotId is null))" +
                                                "	and (SM.ProduitId=S.ProduitId)" +
                                                "	and (SM.UniteStockId=S.UniteStockId) " +
                                                (optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalActivation ? " AND (SM.EtatFiscalLogeId=S.EtatFiscalLogeId) " : "") +
                                                (optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ?
                                                " AND (SM.CuveeId=S.CuveeId or (SM.CuveeId IS NULL and S.CuveeId is null)) " : "") +
                                                (optionStockModifiee != StockCst.OptionStockModifiee.stockEtatFiscalAjout ?
                                                " AND (SM.MillesimeId=S.MillesimeId or (SM.MillesimeId IS NULL and S.MillesimeId is null)) " : "") +
                                                " WHERE S.DomaineId = @DOMAINEID " +
                                                (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalActivation ? " AND S.EtatFiscalLogeId=" + StockEtatFiscalLogeAucun : "") +
                                                (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ? " AND S.CuveeId IS NULL " : "") +
                                                (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout ? " AND S.MillesimeId IS NULL " : "") + ";";
                                            break;
                                        }
                                    // New rows take NULL or the Aucun parameter for the removed
                                    // attribute and copy the totals, giving one new neutral row
                                    // per group that had none.
                                    case RecalculActionEnum.Etape2Insert:
                                        {
                                            //Insert dans stock les colonnes restantes
                                            cmdTxt += " INSERT INTO GCGestCom.Stock " +
                                                    "(Id, SocieteId, DepotId, DetentionDroitId, DomaineId, EmplacementId, CondiProduitId, LotId, ProduitId, UniteStockId" +
                                                    ", CuveeId, EtatFiscalLogeId, MillesimeId" +
                                                    ", QuantitePhysique, Volume, VolumeAP, QuantiteBCAchat, QuantiteBCVente, QuantiteBRVente) " +
                                                    " (SELECT NEWID(), SocieteId, DepotId, DetentionDroitId, DomaineId, EmplacementId, CondiProduitId, LotId, ProduitId, UniteStockId" +
                                                    (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ? ", NULL " : ", CuveeId ") +
                                                    (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalActivation ? ", " + StockEtatFiscalLogeAucun : ", EtatFiscalLogeId ") +
                                                    (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout ? ", NULL  " : ", MillesimeId ") +
                                                    ", QuantitePhysique, Volume, VolumeAP, QuantiteBCAchat, QuantiteBCVente, QuantiteBRVente " +
                                                    " FROM ECRITURESSTOCK);";
                                            break;
                                        }
                                }
                            }

                            //Delete les ligne sans rapport avec l' etat fiscal choisit 
                            cmdTxt += " DELETE " +
                                        " S " +
                                       " FROM " +
                                       " GCGestCom.Stock S ";

                            // The cuvée and vintage options join Produit and FamPdt so that the
                            // DELETE can restrict itself to families of @VINALCID.
                            if (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne
                                || optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout)
                            {
                                cmdTxt += "INNER JOIN GcGestCom.Produit P on P.DomaineId=S.DomaineId AND P.Id=S.ProduitId " +
                                          "INNER JOIN GcGestCom.FamPdt F on F.DomaineId=P.DomaineId AND F.Id=P.FamPdtId ";
                            }

                            // Removes exactly the rows whose amounts were just folded, using the
                            // same conditions as the CTE's filter. It comes last in the batch, so
                            // the sums were read from these rows before they go.
                            cmdTxt += " WHERE " +
                                     " S.DomaineId=@DOMAINEID " +
                                     (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalActivation ? " AND (EtatFiscalLogeId<>" + StockEtatFiscalLogeAucun + ") " : "") +
                                     (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne ? " AND (S.CuveeId IS NOT NULL) " : "") +
                                     (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout ? " AND (S.MillesimeId IS NOT NULL) " : "");


                            // Keeps the DELETE to the family of @VINALCID, matching the CTE's
                            // filter so that no row is deleted unless its amounts were folded.
                            if (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne
                                || optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout)
                            {
                                cmdTxt += " AND F.VinAlcId=@VINALCID ";
                            }

                            // Ajoute les parametres abstrait
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine())); ;
                            // This branch reads stock rows directly, so it needs only the domain,
                            // the Aucun parameter and, for the Ajout options, @VINALCID; the
                            // movement-type parameters are not added.
                            cmd.Parameters.Add(SqlParameterHelper.GetParameter(StockEtatFiscalLogeAucun, ParametreCst.EtatFiscalLogeCode.Aucun));
                            //Ajoute les paramètres lié au difference entre stock etat fiscaux deja set en amont
                            if (optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjoutExterne
                                || optionStockModifiee == StockCst.OptionStockModifiee.stockEtatFiscalAjout)
                                cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.VinAlc.VinAlcId.ParameterName, vinAlcId.Value));
                            #endregion
                        }

                        // The timeout is derived from the command's current value, or its default
                        // when none is set, at the Normal level.
                        cmd.TimeOut = CommonCst.CommandTimeOut.DonnerTimeOut(cmd.TimeOut.GetValueOrDefault(), CommonCst.CommandTimeOut.TimeOutEnum.Normal);
                        cmd.CommandText = cmdTxt;
                        // Every statement runs in one ExecuteNonQuery, in text order: INSERT then
                        // UPDATE for activation; UPDATE, INSERT and DELETE for deactivation.
                        cmd.ExecuteNonQuery();
                    }

                    // The session is completed only when businessResult is still successful after
                    // the batch.
                    if (businessResult.IsSuccess)
                        session.Complete();
                }
                //Recalcul effectué (ou Non) dans tout les cas verification des erreur
                if (ExisterDoublonStock(br))
                {
                    // FinRecalculStock tells the caller the duplicate appeared by the end of the
                    // recalculation, and the merge adds br's violation naming the product.
                    businessResult.Violations.Add(
                                     BusinessErrorKindsGestionCom.Stock.DoublonStock,
                                     BusinessViolationLevel.Error,
                                     BusinessErrorResGestionCom.Stock.FinRecalculStock
                                  );

                    businessResult.Merge(br);
                }
            }
            else
            {
                // DebutRecalculStock marks duplicates found before any change. Merging br adds the
                // violation that carries the product code.
                businessResult.Violations.Add(
                    BusinessErrorKindsGestionCom.Stock.DoublonStock,
                    BusinessViolationLevel.Error,
                    BusinessErrorResGestionCom.Stock.DebutRecalculStock
                 );
                businessResult.Merge(br);
            }
        }

        #endregion Méthodes privées
        #region Méthodes public

        /// <summary>
        /// Méthode permettant d'ajouter des informations dans la table de stock lors d'acte externes
        /// </summary>
        /// <param name="listeAncienMvtStockDetail">Anciennes informations de mouvements stock detail (celle que l'on veut effacer du stock).</param>
        /// <param name="listeNouveauMvtStockDetailAAjouter">Nouvelles informations de mouvements stock detail (celles que l'on veut ajouter)</param>
        /// <param name="businessResult"></param>
        /// <param name="fournisseurDonnees">Informations du fournisseur transmises à l'ajout externe</param>
        public static void ModifierExterne(List<MvtStockDetail> listeAncienMvtStockDetail, List<MvtStockDetail> listeNouveauMvtStockDetailAAjouter,
                                            BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees = null)
        {
            // Nothing is sent to AjouterExterne when businessResult already reports a failure.
            if (businessResult.IsSuccess)
            {
                List<MvtStockDetail> listeAAjouter = new List<MvtStockDetail>();

                if (businessResult.IsSuccess && listeAncienMvtStockDetail != null)
                {
                    // Each old detail is cancelled by a negated copy sent through the same
                    // AjouterExterne call as the new details. A detail with Quantite 5 and Volume
                    // 2 is sent as -5 and -2.
                    foreach (MvtStockDetail MvtStockDetail in listeAncienMvtStockDetail)
                    {
                        //Il faut inverser les valeur des quantités avant de l'envoyer à l'action
                        MvtStockDetail MvtStockDetailInverse = CloneableManager.DeepCopy(MvtStockDetail);
                        // Only Quantite and Volume of MvtStockDetailInverse are negated; every
                        // other field stays as DeepCopy returned it, so the copy keeps the sector
                        // of the old detail.
                        MvtStockDetailInverse.Quantite = MvtStockDetailInverse.Quantite * -1;
                        MvtStockDetailInverse.Volume = MvtStockDetailInverse.Volume * -1;
                        listeAAjouter.Add(MvtStockDetailInverse);
                    }
                }

                if (businessResult.IsSuccess && listeNouveauMvtStockDetailAAjouter != null)
                {
                    // New details follow the negated old ones in one list and are added as they
                    // are, so cancellations and additions go through a single call.
                    listeAAjouter.AddRange(listeNouveauMvtStockDetailAAjouter);
                }

                // Called even when both lists are null, in which case the list is empty;
                // fournisseurDonnees is passed on unchanged and may be null.
                AjouterExterne(listeAAjouter, businessResult, fournisseurDonnees);
            }

        }

        #endregion Méthodes public
    }
}
