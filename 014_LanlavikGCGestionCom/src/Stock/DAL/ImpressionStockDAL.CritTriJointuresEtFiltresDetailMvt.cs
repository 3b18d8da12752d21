/*
 * Builds SQL text fragments and their parameters for a stock print report: joins, grouped fields
 * and sort expressions for a chosen sort criterion, an ON condition that matches two stock row
 * sets on selected key columns, and WHERE filters that keep or drop stock movements by nature,
 * document type and reference. ConstruireReqResultatCritTri writes JOIN text that refers to the
 * stock alias STCTE, and it shares state with other callers through a StockResultatJointure object
 * whose flags record which tables are already joined. It also marks GroupBy and OrderBy on fields
 * of a StockResultatChampRequete object. The filter methods register each parameter value on the
 * given DataAccessCommand and return " AND ..." fragments that name those parameters, so the
 * fragments only work in a query run through that same command. Some filters refer to the document
 * alias and set an out flag so the caller knows the movement-to-document join must be present.
 */
using System;
using System.Data.SqlClient;
using IW;
using IW.Data;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Services;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Tools.IP.GC;
using Tools.IW.GC;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Documents.DAL.Selection;
using System.Linq;
using Lanlavik.GC.GestionCom.Documents.Entities;
using Lanlavik.GC.GestionCom.Documents.Contracts;
using Lanlavik.GC.GestionCom.Documents.DAL.Impression;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// DAL "Impression Stock"
    /// </summary>
    public static partial class ImpressionStockDAL
    {
        #region "Impression stock"

        #region "Impression stock - Méthodes privées"

        /// <summary>
        /// Construire la requête du résulat trié 
        /// </summary>
        /// <param name="critereTri">critereTri</param>
        /// <param name="jointures">jointures</param>
        /// <param name="stockResultatChampRequete">stockResultatChampRequete</param>
        /// <param name="options">options</param>
        /// <param name="reqJointure">reqJointure</param>
        /// <param name="reqChampIdGuid">reqChampIdGuid</param>
        /// <param name="reqChampLib">reqChampLib</param>
        /// <param name="reqChampTriId">reqChampTriId</param>
        private static void ConstruireReqResultatCritTri(StockCst.ImpressionStockTriNotionEnum critereTri,
            StockResultatJointure jointures, StockResultatChampRequete stockResultatChampRequete, OptionsImpression options,
            out string reqJointure, out string reqChampIdGuid, out string reqChampLib, out string reqChampTriId)
        {
            // ... lets go ...
            reqJointure = "";
            // All four outputs start empty, so a sort notion with no case below returns empty
            // strings and adds no join.
            reqChampIdGuid = "";
            reqChampLib = "";
            reqChampTriId = "";

            // ... ajouter le produit au besoin ...
            if ((critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriFamillePdt) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriVehicule) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriProduit) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar1) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar2) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar3) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar4) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar5) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar6) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar7) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar8) ||
                (critereTri == StockCst.ImpressionStockTriNotionEnum.StockTriCar9))
            {
                // These sort notions read columns of P, or of F which is reached through P, so the
                // product join is added first. The flag lives in the shared jointures object, so a
                // table already joined by an earlier call is not joined again under the same
                // alias, which SQL would reject.
                if (!jointures.Produit)
                {
                    // An INNER JOIN drops any stock row whose product is not found for the same
                    // DomaineId.
                    reqJointure += " INNER JOIN GcGestCom.Produit P ON P.DomaineId = STCTE.DomaineId AND P.Id = STCTE.ProduitId ";
                    // Later steps, such as the FamPdt join, rely on this flag to know that alias P
                    // is present.
                    jointures.Produit = true;
                }
            }

            // Each case sets the id expression that is grouped on (reqChampIdGuid), the label
            // expression that is shown (reqChampLib) and the expression used for ordering
            // (reqChampTriId). It also flags the matching result fields so the query builder adds
            // them to GROUP BY and ORDER BY.
            switch (critereTri)
            {
                case StockCst.ImpressionStockTriNotionEnum.StockTriFamillePdt:
                    // The family join reads P.FamPdtId, so it works only because the product join
                    // above was added in this call or an earlier one.
                    if (!jointures.FamPdt)
                    {
                        reqJointure += " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId ";
                        jointures.FamPdt = true;
                    }

                    // The family id is read from the product row. It is not read from the stock
                    // row.
                    reqChampIdGuid = "P.FamPdtId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.FamId).GroupBy = true;
                    reqChampLib = "F.LibelleCourt ";
                    // Ordering uses the label itself, so grouping and sorting share one
                    // expression.
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).GroupBy = true;
                    // The family label drives both grouping and ordering of the printed result.
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriVehicule:
                    // The vehicle notion is reached through the family, so FamPdt must be joined
                    // before VinAlc.
                    if (!jointures.FamPdt)
                    {
                        reqJointure += " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId ";
                        jointures.FamPdt = true;
                    }

                    if (!jointures.VinAlc)
                    {
                        // A LEFT JOIN keeps families that have no VinAlc. Their rows then carry
                        // NULL for the label and for the sort column.
                        reqJointure += " LEFT JOIN GcComptaMat.VinAlc V ON V.DomaineId = F.DomaineId AND V.Id = F.VinAlcId ";
                        jointures.VinAlc = true;
                    }

                    reqChampIdGuid = "F.VinAlcId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcId).GroupBy = true;
                    // The label is shown, but the order below comes from another column.
                    reqChampLib = "V.Libelle ";
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).GroupBy = true;
                    // Sorting uses V.OrdreTri rather than the label. The printed order follows
                    // that stored order, even when it differs from the alphabetical order of the
                    // labels.
                    reqChampTriId = "V.OrdreTri ";
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcOrdreTri).GroupBy = true;
                    // The order column is flagged for GROUP BY too, so it can appear in ORDER BY
                    // of a grouped query.
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcOrdreTri).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriMillesime:
                    // The millesime is joined straight from the stock row, so no product join is
                    // needed for it.
                    if (!jointures.Millesime)
                    {
                        // A LEFT JOIN keeps stock rows without a millesime. They form one NULL
                        // group.
                        reqJointure += " LEFT JOIN GcComptaMat.Millesime MI ON MI.DomaineId = STCTE.DomaineId AND MI.Id = STCTE.MillesimeId ";
                        jointures.Millesime = true;
                    }

                    // The millesime id comes from the stock row.
                    reqChampIdGuid = "STCTE.MillesimeId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeId).GroupBy = true;
                    reqChampLib = "MI.Code ";
                    // The millesime code serves as both the label and the sort key.
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.MillesimeCode).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriConditionnement:
                    // The packaging is itself a product row. The Produit table is joined a second
                    // time under the alias CONDI, which is kept separate from P.
                    if (!jointures.Conditionnement)
                    {
                        // A LEFT JOIN keeps stock rows whose CondiProduitId is NULL.
                        reqJointure += " LEFT JOIN GcGestCom.Produit CONDI ON CONDI.DomaineId = STCTE.DomaineId AND CONDI.Id = STCTE.CondiProduitId ";
                        jointures.Conditionnement = true;
                    }

                    reqChampIdGuid = "STCTE.CondiProduitId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiId).GroupBy = true;
                    reqChampLib = "CONDI.LibelleCourt ";
                    // The comma makes two ORDER BY terms, for example
                    // "CONDI.Volume,CONDI.LibelleCourt ". Rows sort by volume first, then by label
                    // inside each volume.
                    reqChampTriId = "CONDI.Volume," + reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.CondiLib).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCuvee:
                    // A LEFT JOIN keeps stock rows without a cuvee.
                    if (!jointures.Cuvee)
                    {
                        reqJointure += " LEFT JOIN GcGestCom.Cuvee CU ON CU.DomaineId = STCTE.DomaineId AND CU.Id = STCTE.CuveeId ";
                        jointures.Cuvee = true;
                    }

                    reqChampIdGuid = "STCTE.CuveeId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeId).GroupBy = true;
                    reqChampLib = "CU.Libelle ";
                    // The cuvee label serves as both the label and the sort key.
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar1:
                    // The Car1 to Car9 cases have no id field, so reqChampIdGuid stays empty. They
                    // read a column of P, which is why only the product join above is needed.
                    reqChampIdGuid = "";
                    // The P.Car1 column serves as both the label and the sort key.
                    reqChampLib = "P.Car1 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car1Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar2:
                    // This case has the same shape as the Car1 case and reads column P.Car2.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car2 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car2Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar3:
                    // This case has the same shape as the Car1 case and reads column P.Car3.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car3 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car3Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar4:
                    // This case has the same shape as the Car1 case and reads column P.Car4.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car4 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar5:
                    // This case has the same shape as the Car1 case and reads column P.Car5.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car5 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar6:
                    // This case has the same shape as the Car1 case and reads column P.Car6.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car6 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar7:
                    // This case has the same shape as the Car1 case and reads column P.Car7.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car7 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar8:
                    // This case has the same shape as the Car1 case and reads column P.Car8.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car8 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriCar9:
                    // This case has the same shape as the Car1 case and reads column P.Car9.
                    reqChampIdGuid = "";
                    reqChampLib = "P.Car9 ";
                    reqChampTriId = reqChampLib;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).GroupBy = true;
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).OrderBy = true;
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriProduit:
                    // Products are grouped on their id, so two products with the same code or
                    // label still form separate groups.
                    reqChampIdGuid = "STCTE.ProduitId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).GroupBy = true;

                    // The label and sort expression depend on how articles are to be printed. A
                    // value not handled here leaves reqChampLib and reqChampTriId empty while the
                    // id is still grouped.
                    switch (options.ChoixLibArticles)
                    {
                        // With Code chosen, the code is shown and sorted on, and the short label
                        // is taken out of GROUP BY.
                        case StockCst.ChoixLibelleEditionEnum.Code:
                            reqChampLib = "P.Code ";
                            reqChampTriId = "P.Code ";
                            // The short label is unflagged here because it may have been flagged
                            // for grouping before this call.
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy = false;
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).GroupBy = true;
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).OrderBy = true;
                            break;

                        // With Libelle chosen, the short label is shown and sorted on, and the
                        // code flags are cleared.
                        case StockCst.ChoixLibelleEditionEnum.Libelle:
                            reqChampLib = "P.LibelleCourt ";
                            reqChampTriId = "P.LibelleCourt ";
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy = true;
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).OrderBy = true;
                            // ... ici group by et order by sont forcés a faux, pour éviter requete avec group by dans tous les sens ...
                            // ... pas de risque de doublon puisqu'on a un groupby sur l'id article ...
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).GroupBy = false;
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).OrderBy = false;
                            break;

                        // The label joins code and short label, so code "A1" with label "Rouge"
                        // shows as "A1 - Rouge". Sorting stays on P.Code, so the order is by code
                        // alone.
                        case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                            reqChampLib = "P.Code + ' - ' + P.LibelleCourt ";
                            reqChampTriId = "P.Code ";
                            // Only the code is grouped and ordered. The combined label follows
                            // from the grouped product id.
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy = false;
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).GroupBy = true;
                            stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).OrderBy = true;
                            break;
                    }
                    break;

                case StockCst.ImpressionStockTriNotionEnum.StockTriDepot:
                    // An INNER JOIN drops stock rows whose depot is not found for the same
                    // DomaineId.
                    if (!jointures.Depot)
                    {
                        reqJointure += " INNER JOIN GcGestCom.Depot DP ON DP.DomaineId = STCTE.DomaineId AND DP.Id = STCTE.DepotId ";
                        jointures.Depot = true;
                    }

                    // Depots are grouped on their id from the stock row.
                    reqChampIdGuid = "STCTE.DepotId ";
                    // ... signaler même si pas selectionné dans la requête ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotId).GroupBy = true;

                    // The depot label follows the depot print choice. A value not handled here
                    // leaves the label and sort expression empty.
                    switch (options.ChoixLibDepots)
                    {
                        // With Code chosen, the depot code is shown and sorted on.
                        case StockCst.ChoixLibelleEditionEnum.Code:
                            reqChampLib = "DP.Code ";
                            reqChampTriId = "DP.Code ";
                            break;

                        case StockCst.ChoixLibelleEditionEnum.Libelle:
                            // With Libelle chosen, the depot name is shown and sorted on.
                            reqChampLib = "DP.Nom ";
                            reqChampTriId = "DP.Nom ";
                            break;

                        case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                            // Code and name are separated by a single space, for example "D01
                            // Chai". The sort stays on the code.
                            reqChampLib = "DP.Code + ' ' + DP.Nom ";
                            reqChampTriId = "DP.Code ";
                            break;
                    }
                    // ... pareil pour la table ...
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).GroupBy = true;
                    // The depot code is flagged for GROUP BY and ORDER BY whichever depot label
                    // was chosen.
                    stockResultatChampRequete.Champ(NomChampAvanceEnum.DepotCode).OrderBy = true;

                    break;
            }
        }

        #region "Construction des expressions de jointures pour les requêtes"
        /// <summary>
        /// Requête du résultat jointure d'un Stock sur les expressions
        /// </summary>
        /// <param name="aliasMaitre">aliasMaitre</param>
        /// <param name="aliasJoin">aliasJoin</param>
        /// <param name="stockPeriodeIdJointure">stockPeriodeIdJointure</param>
        /// <returns>Requête du résultat jointure d'un Stock sur les expressions</returns>
        private static string ReqResultatJointureStockOnExpression(
            string aliasMaitre, string aliasJoin, StockPeriodeIdJointure stockPeriodeIdJointure)
        {
            // The ON text is built from one parenthesised condition per key flag that is set.
            string reqJointure = "";
            // sep is empty for the first condition and " AND " after it, so the text never starts
            // with a dangling AND.
            string sep = "";

            // Every block also compares DomaineId, so each key is matched inside the same domain.
            if (stockPeriodeIdJointure.SocieteId)
            {
                // For example, with only SocieteId and ProduitId set, aliasMaitre "A" and
                // aliasJoin "B", the result is " (B.DomaineId = A.DomaineId AND B.SocieteId =
                // A.SocieteId)  AND   (B.DomaineId = A.DomaineId AND B.ProduitId = A.ProduitId) ".
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".SocieteId = " + aliasMaitre + ".SocieteId) ";
                sep = " AND ";
            }
            // The depot key is matched on DepotId alongside DomaineId.
            if (stockPeriodeIdJointure.DepotId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".DepotId = " + aliasMaitre + ".DepotId) ";
                sep = " AND ";
            }
            // The product key is matched on ProduitId alongside DomaineId.
            if (stockPeriodeIdJointure.ProduitId)
            {
                reqJointure += sep + "  (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".ProduitId = " + aliasMaitre + ".ProduitId) ";
                sep = " AND ";
            }
            // The unit key is matched on UniteStockId alongside DomaineId.
            if (stockPeriodeIdJointure.UniteStockId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".UniteStockId = " + aliasMaitre + ".UniteStockId) ";
                sep = " AND ";
            }
            // The fiscal state key is matched on EtatFiscalLogeId alongside DomaineId.
            if (stockPeriodeIdJointure.EtatFiscalLogeId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".EtatFiscalLogeId = " + aliasMaitre + ".EtatFiscalLogeId) ";
                sep = " AND ";
            }
            // The right-holding key is matched on DetentionDroitId alongside DomaineId.
            if (stockPeriodeIdJointure.DetentionDroitId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".DetentionDroitId = " + aliasMaitre + ".DetentionDroitId) ";
                sep = " AND ";
            }
            // From here on the keys may be NULL. In SQL, NULL = NULL is not true, so an extra
            // branch makes two rows that both lack the value match each other.
            if (stockPeriodeIdJointure.CondiProduitId)
            {
                // Inside the parentheses AND binds before OR, so the condition reads as (same
                // domain AND same id) OR (both ids NULL).
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".CondiProduitId = " + aliasMaitre + ".CondiProduitId OR (" +
                    aliasJoin + ".CondiProduitId IS NULL and " + aliasMaitre + ".CondiProduitId IS NULL)) ";
                sep = " AND ";
            }
            if (stockPeriodeIdJointure.LotId)
            {
                reqJointure += sep + "  (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".LotId = " + aliasMaitre + ".LotId OR (" +
                    aliasJoin + ".LotId IS NULL and " + aliasMaitre + ".LotId IS NULL)) ";
                sep = " AND ";
            }
            if (stockPeriodeIdJointure.MillesimeId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".MillesimeId = " + aliasMaitre + ".MillesimeId OR (" +
                    aliasJoin + ".MillesimeId  IS NULL and " + aliasMaitre + ".MillesimeId IS NULL)) ";
                sep = " AND ";
            }
            if (stockPeriodeIdJointure.CuveeId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".CuveeId = " + aliasMaitre + ".CuveeId OR (" +
                    aliasJoin + ".CuveeId IS NULL and " + aliasMaitre + ".CuveeId IS NULL)) ";
                sep = " AND ";
            }
            if (stockPeriodeIdJointure.EmplacementId)
            {
                reqJointure += sep + " (" + aliasJoin + ".DomaineId = " + aliasMaitre + ".DomaineId AND " +
                    aliasJoin + ".EmplacementId = " + aliasMaitre + ".EmplacementId OR (" +
                    aliasJoin + ".EmplacementId IS NULL and " + aliasMaitre + ".EmplacementId IS NULL)) ";
            }

            // With no flag set, the result is an empty string, and the caller receives an empty ON
            // condition.
            return reqJointure;
        }
        #endregion

        #region "Filtres pour le détail des mouvements du journal stock"
        /// <summary>
        /// DEV-2067 : Bouchon IP-3573
        /// Sourcing de la requête de filtre du détail des mouvements pour les Inventaires
        /// </summary>
        /// <param name="editionAvanceeSelectionMvt">Critères de sélection des mouvements pour l'édition avancée</param>
        /// <param name="aliasMvtStock">Alias de la table MvtStock</param>
        /// <param name="command">Commande SQL</param>
        /// <returns>Clause SQL du filtre de sélection appliqué aux mouvements</returns>
        private static string DonnerFiltresInventaireDetailMvt(EditionAvanceeJournalSelectionMvt editionAvanceeSelectionMvt, string aliasMvtStock, DataAccessCommand command)
        {
            // The builder stays empty unless a selection by inventory reference is asked for. The
            // method then returns an empty string.
            StringBuilder sbResultat = new StringBuilder();

            // This flag alone decides whether the filter is built. RefInventaires must not be null
            // here, because Split is called on it.
            if (editionAvanceeSelectionMvt.AvecSelectionRefInventaire)
            {
                // The parameter name is the nature parameter name plus "_" plus the inventory
                // nature code, so it is fixed for this filter.
                string sParamNature_Inventaire = Lanlavik.GC.GestionCom.Stock.DAL.ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.Inventaire;
                // The base name for the reference parameters. A counter is appended to it in the
                // loop.
                string sParamNrPioche = Lanlavik.GC.GestionCom.Stock.DAL.ParametresSQLStock.Inventaire.NrPiece.ParameterName + "RefAvance";

                // The split keeps empty entries, so "INV1;;INV2" gives three items. The middle
                // item becomes a parameter holding an empty string.
                List<string> sRefInventairesList = editionAvanceeSelectionMvt.RefInventaires.Split(new char[] { ';' }).ToList();

                // Movements of any other nature are kept. Inventory movements are kept only when
                // their NrPiece is in the list that follows.
                sbResultat.Append(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + sParamNature_Inventaire + " OR (" + aliasMvtStock + ".MvtStockNatureId = " + sParamNature_Inventaire + " AND " + aliasMvtStock + ".NrPiece IN (");

                // The nature value is registered on the same command that will run the query, so
                // the parameter name above resolves.
                SQLParameterHelper.SqlParameterAjouter(sParamNature_Inventaire, StockCst.MvtStockNatureCode.Inventaire, command);
                string sep = "";
                // i is incremented before use, so the suffixes run 1, 2, 3 and so on.
                int i = 0;
                foreach (string sRef in sRefInventairesList)
                {
                    i++;

                    // The invariant culture keeps the suffix as plain digits. "INV1;INV2" gives
                    // base+"1" and base+"2", and the clause reads "NrPiece IN (base1,base2)".
                    string sParamRef = sParamNrPioche + i.ToString(CultureInfo.InvariantCulture);
                    SQLParameterHelper.SqlParameterAjouter(sParamRef, sRef, command);

                    sbResultat.Append(sep + sParamRef);
                    // After the first reference, each next parameter is preceded by a comma.
                    sep = ",";
                }

                // The three parentheses close the IN list, the inner nature-and-reference group
                // and the outer AND group, in that order.
                sbResultat.Append("))) ");
            }

            return sbResultat.ToString();
        }

        /// <summary>
        /// Dev-2341 : IP-3691 Sélection des mouvements selon les critères de regroupment, détail des mouvements
        /// Sourcing de la requête de filtre du détail des mouvements pour les Transferts de dépots
        /// </summary>
        /// <param name="editionAvanceeSelectionMvt">Critères de sélection des mouvements pour l'édition avancée</param>
        /// <param name="aliasMvtStock">Alias de la table MvtStock</param>
        /// <param name="aliasDocument">Alias de la table Document</param>
        /// <param name="command">Commande SQL</param>
        /// <param name="estJointureMvtDocumentNecessaire">Est-ce que la jointure à la table MvtStock est nécessaire</param>
        /// <returns>Clause SQL du filtre de sélection appliqué aux mouvements</returns>
        private static string DonnerFiltresTransfertDepotDetailMvt(EditionAvanceeJournalSelectionMvt editionAvanceeSelectionMvt, string aliasMvtStock, string aliasDocument, DataAccessCommand command, out bool estJointureMvtDocumentNecessaire)
        {
            // The builder stays empty when no depot transfer references are selected.
            StringBuilder sbResultat = new StringBuilder();

            // The out flag starts false. It becomes true only when a filter that needs the
            // document join is produced.
            estJointureMvtDocumentNecessaire = false;

            // Both conditions are needed. A transfer selection with an empty reference string adds
            // no filter.
            if (editionAvanceeSelectionMvt.TransfertsDepots && !string.IsNullOrEmpty(editionAvanceeSelectionMvt.RefTransfertsDepots))
            {
                // The parameter name is built from the nature parameter name and the
                // depot-transfer nature code.
                string sParamNature_DocTrfDepot = Lanlavik.GC.GestionCom.Stock.DAL.ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocTrfDepot;
                // The parameter name is built from the document type parameter name and the stored
                // value of the TransfertDepot type.
                string sParamDoc_TypeTransfertDepot = Lanlavik.GC.GestionCom.Documents.DAL.ParametresSQLDocument.Document.TypeDocument.ParameterName + "_" + DocumentCst.TypeDocumentEnum.TransfertDepot.GetDataValue<DocumentCst.TypeDocumentEnum>();

                // Both values are registered on the command before the fragment that names them is
                // returned.
                SQLParameterHelper.SqlParameterAjouter(sParamNature_DocTrfDepot, StockCst.MvtStockNatureCode.DocTrfDepot, command);
                SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeTransfertDepot, DocumentCst.TypeDocumentEnum.TransfertDepot.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);

                // The references are turned into a clause by DonnerFiltreDetailDocument, using the
                // nature parameter, the single document type parameter, both aliases and the
                // command.
                sbResultat.AppendLine(DonnerFiltreDetailDocument(editionAvanceeSelectionMvt.RefTransfertsDepots,
                    sParamNature_DocTrfDepot,
                    new List<string> { sParamDoc_TypeTransfertDepot },
                    aliasMvtStock, aliasDocument,
                    command));

                // This tells the caller to join the documents under aliasDocument, which the
                // fragment is built against.
                estJointureMvtDocumentNecessaire = true;
            }

            return sbResultat.ToString();
        }

        /// <summary>
        /// DEV-2341 : IP-3691 Sélection des mouvements selon les critères de regroupment, détail des mouvements
        /// Sourcing de la requête de filtre du détail des mouvements pour les Documents
        /// </summary>
        /// <param name="editionAvanceeSelectionMvt">Critères de sélection des mouvements pour l'édition avancée</param>
        /// <param name="aliasMvtStock">Alias de la table MvtStock</param>
        /// <param name="aliasDocument">Alias de la table Document</param>
        /// <param name="estRegistreCaveAutonome">Est-ce le registre de cave au autonome</param>
        /// <param name="command">Commande SQL</param>
        /// <param name="estJointureMvtDocumentNecessaire">Est-ce que la jointure à la table MvtStock est nécessaire</param>
        /// <returns>Clause SQL du filtre de sélection appliqué aux mouvements</returns>
        private static string DonnerFiltresDocumentDetailMvt(EditionAvanceeJournalSelectionMvt editionAvanceeSelectionMvt, string aliasMvtStock, string aliasDocument, bool estRegistreCaveAutonome, DataAccessCommand command, out bool estJointureMvtDocumentNecessaire)
        {
            // The out flag is set before the early return because an out parameter must be
            // assigned on every path.
            estJointureMvtDocumentNecessaire = false;

            // For the autonomous cellar register, no document filter is produced.
            if (estRegistreCaveAutonome)
            {
                return string.Empty;
            }

            StringBuilder sbResultat = new StringBuilder();

            // The sales filter comes first, and its join flag goes straight into the out
            // parameter.
            sbResultat.AppendLine(DonnerFiltreDocumentVenteDetailMvt(editionAvanceeSelectionMvt, aliasMvtStock, aliasDocument, command, out estJointureMvtDocumentNecessaire));

            bool estJointureMvtDocumentAchatNecessaire;
            // The purchase filter reports its join need through a separate flag, so the sales
            // result is not overwritten.
            sbResultat.AppendLine(DonnerFiltreDocumentAchatDetailMvt(editionAvanceeSelectionMvt, aliasMvtStock, aliasDocument, command, out estJointureMvtDocumentAchatNecessaire));
            // The document join is needed if either the sales filter or the purchase filter asks
            // for it.
            estJointureMvtDocumentNecessaire = estJointureMvtDocumentNecessaire || estJointureMvtDocumentAchatNecessaire;

            // Each fragment is followed by a line break, so an empty fragment leaves only
            // whitespace in the SQL.
            return sbResultat.ToString();
        }

        /// <summary>
        /// DEV-2341 : IP-3691 Sélection des mouvements selon les critères de regroupment, détail des mouvements
        /// Sourcing de la requête de filtre du détail des mouvements pour les Documents Ventes
        /// </summary>
        /// <param name="editionAvanceeSelectionMvt">Critères de sélection des mouvements pour l'édition avancée</param>
        /// <param name="aliasMvtStock">Alias de la table MvtStock</param>
        /// <param name="aliasDocument">Alias de la table Document</param>
        /// <param name="command">Commande SQL</param>
        /// <param name="estJointureMvtDocumentNecessaire">Est-ce que la jointure à la table MvtStock est nécessaire</param>
        /// <returns>Clause SQL du filtre de sélection appliqué aux mouvements</returns>
        private static string DonnerFiltreDocumentVenteDetailMvt(EditionAvanceeJournalSelectionMvt editionAvanceeSelectionMvt, string aliasMvtStock, string aliasDocument, DataAccessCommand command, out bool estJointureMvtDocumentNecessaire)
        {
            // The nature parameter name for sales documents is shared by every branch below.
            string sParamNature_DocVente = Lanlavik.GC.GestionCom.Stock.DAL.ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocVente;
            StringBuilder sbResultat = new StringBuilder();

            // The out flag starts false. Each branch that refers to aliasDocument sets it to true.
            estJointureMvtDocumentNecessaire = false;

            // This selection type drops every sales-document movement by nature alone. No document
            // join is needed, and the BL and invoice choices below are not looked at.
            if (editionAvanceeSelectionMvt.AvecSelectionDocVenteHorsRCAAutonome == StockCst.EditionJournalStockAvanceTypeSelection.DocVenteHorRCAAutonome)
            {
                SQLParameterHelper.SqlParameterAjouter(sParamNature_DocVente, StockCst.MvtStockNatureCode.DocVente, command);
                // The clause keeps only movements whose nature is not the sales-document nature.
                sbResultat.AppendLine(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + sParamNature_DocVente + ")");
            }
            else
            {
                // The parameter names for the BL, BLCuivre, invoice, deposit invoice and
                // FactureDSE types are built in advance. Only the blocks that run register their
                // values.
                string sParamDoc_TypeBLVente = Lanlavik.GC.GestionCom.Documents.DAL.ParametresSQLDocument.Document.TypeDocument.ParameterName + "_" + DocumentCst.TypeDocumentEnum.BL.GetDataValue<DocumentCst.TypeDocumentEnum>();
                string sParamDoc_TypeBLCuivre = Lanlavik.GC.GestionCom.Documents.DAL.ParametresSQLDocument.Document.TypeDocument.ParameterName + "_" + DocumentCst.TypeDocumentEnum.BLCuivre.GetDataValue<DocumentCst.TypeDocumentEnum>();
                string sParamDoc_TypeFactureVente = Lanlavik.GC.GestionCom.Documents.DAL.ParametresSQLDocument.Document.TypeDocument.ParameterName + "_" + DocumentCst.TypeDocumentEnum.Facture.GetDataValue<DocumentCst.TypeDocumentEnum>();
                string sParamDoc_TypeFactureAcompte = Lanlavik.GC.GestionCom.Documents.DAL.ParametresSQLDocument.Document.TypeDocument.ParameterName + "_" + DocumentCst.TypeDocumentEnum.FactureAcompteVente.GetDataValue<DocumentCst.TypeDocumentEnum>();
                string sParamDoc_TypeFactureDSE = Lanlavik.GC.GestionCom.Documents.DAL.ParametresSQLDocument.Document.TypeDocument.ParameterName + "_" + DocumentCst.TypeDocumentEnum.FactureDSE.GetDataValue<DocumentCst.TypeDocumentEnum>();

                // Types are excluded only when exactly one of BLVente and FactureVente is true.
                // When both are true or both are false, no type exclusion is added. For example,
                // BLVente true and FactureVente false runs only the invoice exclusion below.
                if (editionAvanceeSelectionMvt.BLVente != editionAvanceeSelectionMvt.FactureVente)
                {
                    // When BL is not selected, sales movements from BL and BLCuivre documents are
                    // dropped.
                    if (!editionAvanceeSelectionMvt.BLVente)
                    {
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeBLVente, DocumentCst.TypeDocumentEnum.BL.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);

                        SQLParameterHelper.SqlParameterAjouter(sParamNature_DocVente, StockCst.MvtStockNatureCode.DocVente, command);
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeBLVente, DocumentCst.TypeDocumentEnum.BL.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeBLCuivre, DocumentCst.TypeDocumentEnum.BLCuivre.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);

                        // Movements of other natures pass through the first branch. Sales
                        // movements are kept only when their document type is neither BL nor
                        // BLCuivre.
                        sbResultat.AppendLine(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + sParamNature_DocVente + " OR (" + aliasDocument + ".TypeDocument NOT IN (" + sParamDoc_TypeBLVente + "," + sParamDoc_TypeBLCuivre + ")))");
                        // The clause reads aliasDocument.TypeDocument, so the document join is
                        // needed.
                        estJointureMvtDocumentNecessaire = true;
                    }

                    // When invoices are not selected, sales movements from invoice, deposit
                    // invoice and FactureDSE documents are dropped.
                    if (!editionAvanceeSelectionMvt.FactureVente)
                    {
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureVente, DocumentCst.TypeDocumentEnum.Facture.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                        SQLParameterHelper.SqlParameterAjouter(sParamNature_DocVente, StockCst.MvtStockNatureCode.DocVente, command);
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureVente, DocumentCst.TypeDocumentEnum.Facture.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureAcompte, DocumentCst.TypeDocumentEnum.FactureAcompteVente.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                        SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureDSE, DocumentCst.TypeDocumentEnum.FactureDSE.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);

                        // The clause keeps non-sales movements, and sales movements whose document
                        // type is not one of the three invoice types.
                        sbResultat.AppendLine(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + sParamNature_DocVente + " OR (" + aliasDocument + ".TypeDocument NOT IN (" + sParamDoc_TypeFactureVente + "," + sParamDoc_TypeFactureAcompte + "," + sParamDoc_TypeFactureDSE + ")))");
                        estJointureMvtDocumentNecessaire = true;
                    }
                }

                // When invoices are selected and references are given, sales invoice movements are
                // narrowed to those references.
                if (editionAvanceeSelectionMvt.FactureVente && !string.IsNullOrEmpty(editionAvanceeSelectionMvt.RefFactureVente))
                {
                    // This block can run without the ones above, for example when both BLVente and
                    // FactureVente are true, so it registers the values it uses itself.
                    SQLParameterHelper.SqlParameterAjouter(sParamNature_DocVente, StockCst.MvtStockNatureCode.DocVente, command);
                    SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureVente, DocumentCst.TypeDocumentEnum.Facture.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                    SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureAcompte, DocumentCst.TypeDocumentEnum.FactureAcompteVente.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                    SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeFactureDSE, DocumentCst.TypeDocumentEnum.FactureDSE.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);

                    // The three invoice types are passed together, so a reference can match a
                    // standard, deposit or DSE invoice.
                    sbResultat.AppendLine(DonnerFiltreDetailDocument(editionAvanceeSelectionMvt.RefFactureVente,
                    sParamNature_DocVente,
                    new List<string> { sParamDoc_TypeFactureVente, sParamDoc_TypeFactureAcompte, sParamDoc_TypeFactureDSE },
                    aliasMvtStock, aliasDocument,
                    command));

                    estJointureMvtDocumentNecessaire = true;
                }

                // When BL is selected and references are given, sales BL movements are narrowed to
                // those references, across both BL and BLCuivre.
                if (editionAvanceeSelectionMvt.BLVente && !string.IsNullOrEmpty(editionAvanceeSelectionMvt.RefBLVente))
                {
                    // These values are registered here too, because the BL exclusion block above
                    // may not have run.
                    SQLParameterHelper.SqlParameterAjouter(sParamNature_DocVente, StockCst.MvtStockNatureCode.DocVente, command);
                    SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeBLVente, DocumentCst.TypeDocumentEnum.BL.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);
                    SQLParameterHelper.SqlParameterAjouter(sParamDoc_TypeBLCuivre, DocumentCst.TypeDocumentEnum.BLCuivre.GetDataValue<DocumentCst.TypeDocumentEnum>(), command);

                    sbResultat.AppendLine(DonnerFiltreDetailDocument(editionAvanceeSelectionMvt.RefBLVente,
                        sParamNature_DocVente,
                        new List<string> { sParamDoc_TypeBLVente, sParamDoc_TypeBLCuivre },
                      aliasMvtStock, aliasDocument,
                      command));

                    // The fragment depends on the documents, so the caller must add the join.
                    estJointureMvtDocumentNecessaire = true;
                }
            }

            // With no selection applied, only an empty string comes back, and the out flag stays
            // false.
            return sbResultat.ToString();
        }
        #endregion
        #endregion
        #endregion
    }
}
