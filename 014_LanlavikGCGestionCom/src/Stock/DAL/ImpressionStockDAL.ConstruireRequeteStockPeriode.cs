/*
 * Builds, as SQL text, the period stock report query: a SELECT over the stock view left-joined to
 * a movements subquery, the temp-table create and drop scripts it depends on, and the column list
 * of its consolidated form. Columns, joins and WHERE conditions are appended to reqSelect
 * according to the print options and filters, and each literal value needed is added as a
 * parameter on the shared command. Three strings grow in step: the detail select, a consolidated
 * select that sums each measure over derived table D_CTE, and reqChampCTEStockConsolide naming
 * those consolidated columns. Only in journal mode is the detail query wrapped by the consolidated
 * one and grouped.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Admin.Transverses;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Edition;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.OC;
using Ip.Data;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class ImpressionStockDAL
    {
        /// <summary>
        /// Fills five out strings and a StockPeriodeTable. The caller must run reqCreateTableTemp
        /// before reqSelect and reqDropTableTemp after it, because the select joins the # temp
        /// tables those scripts create. stockPeriodeIdJointure decides which key columns survive
        /// consolidation, and stockAvanceResultatChampRequete is read only to detect a Degre
        /// column. command collects every parameter added here and is also handed to the movements
        /// subquery builder.
        /// </summary>
        private static void ConstruireRequeteStockPeriode(ImpressionStockDAL.FiltresImpression filtre, ImpressionStockDAL.OptionsImpression options, DataAccessCommand command, ImpressionStockDAL.StockPeriodeIdJointure stockPeriodeIdJointure, ImpressionStockDAL.StockResultatChampRequete stockAvanceResultatChampRequete, out ImpressionStockDAL.StockPeriodeTable stockPeriodeTable, out string reqCreateTableTemp, out string reqSelect, out string reqDropTableTemp, out string reqChampCTEStockConsolide)
        {
            // avecDegre controls whether a Degre column is selected and whether the product,
            // family and wine/alcohol joins needed to compute it are added.
            bool avecDegre = options.ContreValeurAExprimer == StockCst.VolAExprimerEnum.Degre;
            // These checks apply only in advanced edition and only while avecDegre is still false:
            // the totals counter-value in degrees, or Degre in the advanced field list, also
            // switch it on.
            if (!avecDegre && options.EditionAvancee)
                avecDegre = options.ContreValeurTotauxAvances == StockCst.VolAExprimerEnum.Degre || stockAvanceResultatChampRequete.ListeChamps.IndexOf(ImpressionStockDAL.NomChampAvanceEnum.Degre) != -1;
            // Table aliases shared by the column expressions and the joins; an expression using an
            // alias works only if the matching join below is added under a condition that covers
            // it. D_CTE is the alias of the detail query once it is wrapped for consolidation.
            string famPdtAlias = "F_CTE";
            string condiAlias = "CONDI_CTE";
            string produitAlias = "P_CTE";
            string emballageAlias = "EMBAL_CTE";
            string vinAlcAlias = "V_CTE";
            string vinAlcMillesimeAlias = "VM_CTE";
            string stockPeriodeAlias = "D_CTE";
            // Every out string is assigned before any branch, so all of them are set on each path,
            // including the early return; the create and drop scripts stay empty when no temp
            // table is needed.
            reqSelect = string.Empty;
            reqCreateTableTemp = string.Empty;
            reqDropTableTemp = string.Empty;
            string reqSelectConsolide = string.Empty;
            // Grouping always starts with DomaineId, then gets one entry per key flagged in
            // stockPeriodeIdJointure, each prefixed by the separator, e.g. "D_CTE.DomaineId
            // ,D_CTE.DepotId ".
            string reqGroupBy = stockPeriodeAlias + ".DomaineId ";
            string separateur = ",";
            // The three flags of this StockPeriodeTable record which id lists are too long for a
            // parameter join; it is passed to the movements subquery builder so both parts receive
            // the same choice.
            stockPeriodeTable = new ImpressionStockDAL.StockPeriodeTable();
            // Product ids come from the two product filters; a null or empty result means no
            // product restriction at all.
            List<Guid> produitIds = StockPeriodeListeProduit(filtre.Produits, filtre.ProduitsConsultStock);
            // Above 100 ids a list changes strategy: products go through the @PRODUITIDS
            // table-type parameter, lots and locations through # temp tables. At 100 or fewer the
            // @PDTIDS, @LOTIDS and @EMPIDS joins further down are used instead, so 101 lots set
            // TableTempLotUtilise while exactly 100 leave it false.
            if (produitIds != null && produitIds.Count > 100)
                stockPeriodeTable.TableTempProduitUtilise = true;
            if (filtre.Lots != null && filtre.Lots.Count > 100)
                stockPeriodeTable.TableTempLotUtilise = true;
            if (filtre.Emplacements != null && filtre.Emplacements.Count > 100)
                stockPeriodeTable.TableTempEmplacementUtilise = true;
            // The detail select always carries every key column of the view, whatever
            // stockPeriodeIdJointure says; the flags shape only the consolidated select and the
            // GROUP BY. StockFin is the view's QuantitePhysique and StockFinLAP its VolumeAP.
            reqSelect = " SELECT S.DomaineId, S.QuantitePhysique As StockFin ";
            reqSelect = reqSelect + ", S.VolumeAP As StockFinLAP ";
            // Each measure is summed over D_CTE under the same alias it has in the detail select,
            // so the two selects must keep identical column names.
            reqSelectConsolide = " SELECT DomaineId, SUM(" + stockPeriodeAlias + ".StockFin) AS StockFin ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".StockFinLAP) AS StockFinLAP ";
            // reqChampCTEStockConsolide names the consolidated columns in the order
            // reqSelectConsolide produces them; every block below appends to both strings in the
            // same order.
            reqChampCTEStockConsolide = " DomaineId, StockFin ";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", StockFinLAP ";
            // Pattern repeated for each id: always selected in the detail, and only when its flag
            // is set also added to the column list, the consolidated select and the GROUP BY. An
            // unflagged key is dropped, so detail rows that differ only on it merge into one
            // summed row.
            reqSelect = reqSelect + " , S.SocieteId ";
            if (stockPeriodeIdJointure.SocieteId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SocieteId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".SocieteId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".SocieteId ";
            }
            reqSelect = reqSelect + ", S.DepotId ";
            if (stockPeriodeIdJointure.DepotId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", DepotId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".DepotId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".DepotId ";
            }
            reqSelect = reqSelect + ", S.ProduitId ";
            if (stockPeriodeIdJointure.ProduitId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", ProduitId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".ProduitId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".ProduitId ";
            }
            reqSelect = reqSelect + ", S.CondiProduitId ";
            if (stockPeriodeIdJointure.CondiProduitId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", CondiProduitId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".CondiProduitId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".CondiProduitId ";
            }
            reqSelect = reqSelect + ", S.UniteStockId ";
            if (stockPeriodeIdJointure.UniteStockId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", UniteStockId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".UniteStockId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".UniteStockId ";
            }
            reqSelect = reqSelect + ", S.MillesimeId ";
            if (stockPeriodeIdJointure.MillesimeId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", MillesimeId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".MillesimeId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".MillesimeId ";
            }
            reqSelect = reqSelect + ", S.CuveeId ";
            if (stockPeriodeIdJointure.CuveeId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", CuveeId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".CuveeId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".CuveeId ";
            }
            reqSelect = reqSelect + ", S.EmplacementId ";
            if (stockPeriodeIdJointure.EmplacementId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EmplacementId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".EmplacementId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".EmplacementId ";
            }
            reqSelect = reqSelect + ", S.DetentionDroitId ";
            if (stockPeriodeIdJointure.DetentionDroitId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", DetentionDroitId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".DetentionDroitId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".DetentionDroitId ";
            }
            reqSelect = reqSelect + ", S.EtatFiscalLogeId ";
            if (stockPeriodeIdJointure.EtatFiscalLogeId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EtatFiscalLogeId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".EtatFiscalLogeId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".EtatFiscalLogeId ";
            }
            reqSelect = reqSelect + ", S.LotId ";
            if (stockPeriodeIdJointure.LotId)
            {
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", LotId ";
                reqSelectConsolide = reqSelectConsolide + ", " + stockPeriodeAlias + ".LotId ";
                reqGroupBy = reqGroupBy + separateur + stockPeriodeAlias + ".LotId ";
            }
            // Volume of current stock, present only when a counter-value is requested; every Vol
            // column below follows the same AvecContreValeur flag.
            if (options.AvecContreValeur)
            {
                reqSelect = reqSelect + ", S.Volume As StockFinVol ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",StockFinVol ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".StockFinVol) AS StockFinVol ";
            }
            // The six movement figures are always selected; since MVT_ES is left-joined, they are
            // NULL on stock rows with no movement, which is why later expressions wrap them in
            // ISNULL.
            reqSelect = reqSelect + ", MVT_ES.EntreesSurPeriodeSelectionnee ";
            reqSelect = reqSelect + ", MVT_ES.SortiesSurPeriodeSelectionnee ";
            reqSelect = reqSelect + ", MVT_ES.EntreesSurPeriodeDateFinAAujourdhui ";
            reqSelect = reqSelect + ", MVT_ES.SortiesSurPeriodeDateFinAAujourdhui ";
            reqSelect = reqSelect + ", MVT_ES.NbEntreesSurPeriodeSelectionnee ";
            reqSelect = reqSelect + ", MVT_ES.NbSortiesSurPeriodeSelectionnee ";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EntreesSurPeriodeSelectionnee";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SortiesSurPeriodeSelectionnee";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EntreesSurPeriodeDateFinAAujourdhui";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SortiesSurPeriodeDateFinAAujourdhui";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", NbEntreesSurPeriodeSelectionnee";
            reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", NbSortiesSurPeriodeSelectionnee ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".EntreesSurPeriodeSelectionnee) AS EntreesSurPeriodeSelectionnee ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".SortiesSurPeriodeSelectionnee) AS SortiesSurPeriodeSelectionnee ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".EntreesSurPeriodeDateFinAAujourdhui) AS EntreesSurPeriodeDateFinAAujourdhui ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".SortiesSurPeriodeDateFinAAujourdhui) AS SortiesSurPeriodeDateFinAAujourdhui ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".NbEntreesSurPeriodeSelectionnee) AS NbEntreesSurPeriodeSelectionnee ";
            reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".NbSortiesSurPeriodeSelectionnee) AS NbSortiesSurPeriodeSelectionnee ";
            // LAP movement columns are added only when UniteLAPObligatoire holds for these filters
            // and options.
            if (UniteLAPObligatoire(filtre, options))
            {
                reqSelect = reqSelect + ", MVT_ES.EntreesLAPSurPeriodeSelectionnee ";
                reqSelect = reqSelect + ", MVT_ES.SortiesLAPSurPeriodeSelectionnee ";
                reqSelect = reqSelect + ", MVT_ES.EntreesLAPSurPeriodeDateFinAAujourdhui ";
                reqSelect = reqSelect + ", MVT_ES.SortiesLAPSurPeriodeDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EntreesLAPSurPeriodeSelectionnee";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SortiesLAPSurPeriodeSelectionnee";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EntreesLAPSurPeriodeDateFinAAujourdhui";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SortiesLAPSurPeriodeDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".EntreesLAPSurPeriodeSelectionnee) AS EntreesLAPSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".SortiesLAPSurPeriodeSelectionnee) AS SortiesLAPSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".EntreesLAPSurPeriodeDateFinAAujourdhui) AS EntreesLAPSurPeriodeDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".SortiesLAPSurPeriodeDateFinAAujourdhui) AS SortiesLAPSurPeriodeDateFinAAujourdhui ";
            }
            if (options.AvecContreValeur)
            {
                reqSelect = reqSelect + ", MVT_ES.EntreesVolSurPeriodeSelectionnee ";
                reqSelect = reqSelect + ", MVT_ES.SortiesVolSurPeriodeSelectionnee ";
                reqSelect = reqSelect + ", MVT_ES.EntreesVolSurPeriodeDateFinAAujourdhui ";
                reqSelect = reqSelect + ", MVT_ES.SortiesVolSurPeriodeDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EntreesVolSurPeriodeSelectionnee";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SortiesVolSurPeriodeSelectionnee";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", EntreesVolSurPeriodeDateFinAAujourdhui";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", SortiesVolSurPeriodeDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".EntreesVolSurPeriodeSelectionnee) AS EntreesVolSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".SortiesVolSurPeriodeSelectionnee) AS SortiesVolSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".EntreesVolSurPeriodeDateFinAAujourdhui) AS EntreesVolSurPeriodeDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".SortiesVolSurPeriodeDateFinAAujourdhui) AS SortiesVolSurPeriodeDateFinAAujourdhui ";
            }
            if (avecDegre)
            {
                // The parameter name is the type-product parameter name suffixed with the bulk
                // wine/alcohol code, and its value is that same code.
                string paramVinAlcoolVrac = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                // Degre takes the view's degree or, when it is null, 0 for bulk wine/alcohol
                // products and the product's own Degre otherwise; this reads P_CTE, which is
                // inner-joined below whenever avecDegre is true.
                reqSelect = reqSelect + " , ISNULL(S.Degre, CASE " + produitAlias + ".TypeProduitId when " + paramVinAlcoolVrac + " THEN 0  ELSE " + produitAlias + ".Degre END)  As Degre ";
                SQLParameterHelper.SqlParameterAjouter(paramVinAlcoolVrac, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, command);
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", Degre ";
                // Degre is averaged in consolidation, not summed, a plain mean over the merged
                // detail rows.
                reqSelectConsolide = reqSelectConsolide + ", AVG(" + stockPeriodeAlias + ".Degre) AS Degre ";
            }
            // The harvest simplified edition splits entries and exits into categories, each
            // quantity followed by its volume when a counter-value is requested.
            if (options.EditionSimplifiee && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Recoltes)
            {
                reqSelect = reqSelect + ", MVT_ES.RecoltesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",RecoltesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".RecoltesSurPeriodeSelectionnee) AS RecoltesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    // Each volume column is placed right after its quantity in all three strings,
                    // keeping the column list and consolidated select aligned.
                    reqSelect = reqSelect + ", MVT_ES.VolRecoltesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolRecoltesSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolRecoltesSurPeriodeSelectionnee) AS VolRecoltesSurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.MisesEntreesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",MisesEntreesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".MisesEntreesSurPeriodeSelectionnee) AS MisesEntreesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolMisesEntreesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolMisesEntreesSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolMisesEntreesSurPeriodeSelectionnee) AS VolMisesEntreesSurPeriodeSelectionnee ";
                }
                // Other entries are total entries minus harvests minus MisesEntrees, with missing
                // values counted as 0: 100 entries, 30 harvested and 20 MisesEntrees give 50.
                reqSelect = reqSelect + ", ISNULL(MVT_ES.EntreesSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "ISNULL(MVT_ES.RecoltesSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.MisesEntreesSurPeriodeSelectionnee, 0) ";
                reqSelect += " AS AutresEntreesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide += ",AutresEntreesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ",SUM(" + stockPeriodeAlias + ".AutresEntreesSurPeriodeSelectionnee) AS AutresEntreesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    // Same difference on volumes, starting from EntreesVolSurPeriodeSelectionnee,
                    // which is selected above under the same AvecContreValeur flag.
                    reqSelect = reqSelect + ",  ISNULL(MVT_ES.EntreesVolSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolRecoltesSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolMisesEntreesSurPeriodeSelectionnee, 0) ";
                    reqSelect += " AS VolAutresEntreesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide += ",VolAutresEntreesSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolAutresEntreesSurPeriodeSelectionnee) AS VolAutresEntreesSurPeriodeSelectionnee ";
                }
                // Exit categories follow; their sum is subtracted from total exits further down to
                // obtain the remainder.
                reqSelect = reqSelect + ", MVT_ES.MisesSortiesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",MisesSortiesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".MisesSortiesSurPeriodeSelectionnee) AS MisesSortiesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolMisesSortiesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolMisesSortiesSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolMisesSortiesSurPeriodeSelectionnee) AS VolMisesSortiesSurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.DegustSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",DegustSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".DegustSurPeriodeSelectionnee) AS DegustSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolDegustSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolDegustSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolDegustSurPeriodeSelectionnee) AS VolDegustSurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.PertesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",PertesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".PertesSurPeriodeSelectionnee) AS PertesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolPertesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolPertesSurPeriodeSelectionnee ";
                    reqSelectConsolide += ", SUM(" + stockPeriodeAlias + ".VolPertesSurPeriodeSelectionnee) AS VolPertesSurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.TransfDepotSortiesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",TransfDepotSortiesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".TransfDepotSortiesSurPeriodeSelectionnee) AS TransfDepotSortiesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolTransfDepotSortiesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolTransfDepotSortiesSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolTransfDepotSortiesSurPeriodeSelectionnee) AS VolTransfDepotSortiesSurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.VentesFranceSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VentesFranceSurPeriodeSelectionnee ";
                reqSelectConsolide += ", SUM(" + stockPeriodeAlias + ".VentesFranceSurPeriodeSelectionnee) AS VentesFranceSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolVentesFranceSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolVentesFranceSurPeriodeSelectionnee ";
                    reqSelectConsolide += ", SUM(" + stockPeriodeAlias + ".VolVentesFranceSurPeriodeSelectionnee) AS VolVentesFranceSurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.VentesUESurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VentesUESurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VentesUESurPeriodeSelectionnee) AS VentesUESurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolVentesUESurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolVentesUESurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolVentesUESurPeriodeSelectionnee) AS VolVentesUESurPeriodeSelectionnee ";
                }
                reqSelect = reqSelect + ", MVT_ES.VentesHorsUESurPeriodeSelectionnee ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VentesHorsUESurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VentesHorsUESurPeriodeSelectionnee) AS VentesHorsUESurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolVentesHorsUESurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolVentesHorsUESurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolVentesHorsUESurPeriodeSelectionnee) AS VolVentesHorsUESurPeriodeSelectionnee ";
                }
                // Other exits are total exits minus the seven named exit categories, nulls counted
                // as 0; e.g. 80 exits with 10 Degust, 5 losses, 40 VentesFrance and the rest null
                // give 25.
                reqSelect = reqSelect + ", ISNULL( MVT_ES.SortiesSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.MisesSortiesSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.DegustSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.PertesSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.TransfDepotSortiesSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.VentesFranceSurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.VentesUESurPeriodeSelectionnee, 0) -";
                reqSelect = reqSelect + "	ISNULL(MVT_ES.VentesHorsUESurPeriodeSelectionnee, 0) ";
                reqSelect += " AS AutresSortiesSurPeriodeSelectionnee ";
                reqChampCTEStockConsolide += ",AutresSortiesSurPeriodeSelectionnee ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".AutresSortiesSurPeriodeSelectionnee) AS AutresSortiesSurPeriodeSelectionnee ";
                if (options.AvecContreValeur)
                {
                    // Volume counterpart, starting from SortiesVolSurPeriodeSelectionnee, which is
                    // selected earlier under the same flag.
                    reqSelect = reqSelect + ", ISNULL(MVT_ES.SortiesVolSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolMisesSortiesSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolDegustSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolPertesSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolTransfDepotSortiesSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolVentesFranceSurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolVentesUESurPeriodeSelectionnee, 0) -";
                    reqSelect = reqSelect + "	ISNULL(MVT_ES.VolVentesHorsUESurPeriodeSelectionnee, 0) ";
                    reqSelect += " AS VolAutresSortiesSurPeriodeSelectionnee ";
                    reqChampCTEStockConsolide += ",VolAutresSortiesSurPeriodeSelectionnee ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolAutresSortiesSurPeriodeSelectionnee) AS VolAutresSortiesSurPeriodeSelectionnee ";
                }
            }
            // Pending quantities read straight from the stock view, summed in consolidation; they
            // also keep a lot row visible in the zero-stock test below.
            if (options.AvecInfoQtDisponible)
            {
                reqSelect = reqSelect + ", S.QuantiteBCAchat ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QuantiteBCAchat ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QuantiteBCAchat) AS QuantiteBCAchat ";
                reqSelect = reqSelect + ", S.QuantiteBRVente ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QuantiteBRVente ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QuantiteBRVente) AS QuantiteBRVente  ";
                reqSelect = reqSelect + ",S.QuantiteBCVente ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QuantiteBCVente ";
                reqSelectConsolide += ", SUM(" + stockPeriodeAlias + ".QuantiteBCVente) AS QuantiteBCVente ";
                if (options.AvecContreValeur)
                {
                    // The CASE converts a quantity into volume by stock unit: Quantite uses
                    // CONDI_CTE.Volume, Volume multiplies by 1, Colis uses CONDI_CTE.Volume times
                    // EMBAL_CTE.QuantiteColis. Any other unit matches no WHEN, so the CASE and the
                    // resulting volume are NULL. Example: 4 with Colis, Volume 0.75 and
                    // QuantiteColis 6 give 4 * 0.75 * 6 = 18.
                    string caseDebut = " CASE ";
                    // Each unit code gets its own parameter, named from the stock unit parameter
                    // plus the code and holding that code as its value.
                    string paramQuantite = ParametresSQLStock.UnitesStock.UnitesStockId?.ToString() + "_" + StockCst.UniteStockCode.Quantite;
                    string caseQuantite = caseDebut + " WHEN S.UniteStockId = " + paramQuantite + " THEN " + condiAlias + ".Volume ";
                    SQLParameterHelper.SqlParameterAjouter(paramQuantite, StockCst.UniteStockCode.Quantite, command);
                    string paramVolume = ParametresSQLStock.UnitesStock.UnitesStockId?.ToString() + "_" + StockCst.UniteStockCode.Volume;
                    string caseVolume = caseQuantite + " WHEN S.UniteStockId = " + paramVolume + " THEN 1 ";
                    SQLParameterHelper.SqlParameterAjouter(paramVolume, StockCst.UniteStockCode.Volume, command);
                    string paramColis = ParametresSQLStock.UnitesStock.UnitesStockId?.ToString() + "_" + StockCst.UniteStockCode.Colis;
                    string caseColis = caseVolume + " WHEN S.UniteStockId = " + paramColis + " THEN " + condiAlias + ".Volume * " + emballageAlias + ".QuantiteColis ";
                    SQLParameterHelper.SqlParameterAjouter(paramColis, StockCst.UniteStockCode.Colis, command);
                    string conversionVolume = caseColis + "END ";
                    // CONVERT to decimal(15,4) keeps four decimals; the CASE relies on the
                    // CONDI_CTE and EMBAL_CTE left joins, which are added below whenever
                    // AvecContreValeur is set.
                    reqSelect = reqSelect + ", CONVERT(decimal(15,4),  QuantiteBCAchat *" + conversionVolume + " ) As VolBCAchat ";
                    reqSelect = reqSelect + ", CONVERT(decimal(15,4), QuantiteBRVente *" + conversionVolume + " ) As VolBRVente ";
                    reqSelect = reqSelect + ", CONVERT(decimal(15,4), QuantiteBCVente *" + conversionVolume + " ) As VolBCVente ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", VolBCAchat, VolBRVente, VolBCVente ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolBCAchat) AS VolBCAchat ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolBRVente) AS VolBRVente ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolBCVente) AS VolBCVente ";
                }
            }
            // The Contingents simplified edition adds movement quantities from the end date to
            // today, each followed by its volume when a counter-value is requested.
            if (options.EditionSimplifiee && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Contingents)
            {
                reqSelect = reqSelect + ", MVT_ES.QtNuEDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QtNuEDateFinAAujourdhui ";
                reqSelectConsolide += ", SUM(" + stockPeriodeAlias + ".QtNuEDateFinAAujourdhui) AS QtNuEDateFinAAujourdhui";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolNuEDateFinAAujourdhui ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ", VolNuEDateFinAAujourdhui ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolNuEDateFinAAujourdhui) AS VolNuEDateFinAAujourdhui ";
                }
                reqSelect = reqSelect + ", MVT_ES.QtNuSDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QtNuSDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QtNuSDateFinAAujourdhui) AS QtNuSDateFinAAujourdhui ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolNuSDateFinAAujourdhui ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolNuSDateFinAAujourdhui ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolNuSDateFinAAujourdhui) AS VolNuSDateFinAAujourdhui ";
                }
                reqSelect = reqSelect + ", MVT_ES.QtNeutreEDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QtNeutreEDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QtNeutreEDateFinAAujourdhui) AS QtNeutreEDateFinAAujourdhui ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolNeutreEDateFinAAujourdhui ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolNeutreEDateFinAAujourdhui ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolNeutreEDateFinAAujourdhui) AS VolNeutreEDateFinAAujourdhui ";
                }
                reqSelect = reqSelect + ", MVT_ES.QtNeutreSDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QtNeutreSDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QtNeutreSDateFinAAujourdhui) AS QtNeutreSDateFinAAujourdhui ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ", MVT_ES.VolNeutreSDateFinAAujourdhui ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolNeutreSDateFinAAujourdhui ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolNeutreSDateFinAAujourdhui) AS VolNeutreSDateFinAAujourdhui ";
                }
                reqSelect = reqSelect + ",MVT_ES.QtCRDEDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QtCRDEDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QtCRDEDateFinAAujourdhui) AS QtCRDEDateFinAAujourdhui ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ",MVT_ES.VolCRDEDateFinAAujourdhui ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolCRDEDateFinAAujourdhui ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolCRDEDateFinAAujourdhui) AS VolCRDEDateFinAAujourdhui ";
                }
                reqSelect = reqSelect + ",MVT_ES.QtCRDSDateFinAAujourdhui ";
                reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",QtCRDSDateFinAAujourdhui ";
                reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".QtCRDSDateFinAAujourdhui) AS QtCRDSDateFinAAujourdhui ";
                if (options.AvecContreValeur)
                {
                    reqSelect = reqSelect + ",MVT_ES.VolCRDSDateFinAAujourdhui ";
                    reqChampCTEStockConsolide = reqChampCTEStockConsolide + ",VolCRDSDateFinAAujourdhui ";
                    reqSelectConsolide = reqSelectConsolide + ", SUM(" + stockPeriodeAlias + ".VolCRDSDateFinAAujourdhui) AS VolCRDSDateFinAAujourdhui ";
                }
            }
            // The base source is the stock view read WITH (NOLOCK), which takes no shared locks
            // and can return uncommitted rows.
            reqSelect = reqSelect + " FROM GcGestCom.VueProduitStock S WITH (NOLOCK) ";
            // The movements subquery is built after the temp-table flags are set, so it receives
            // stockPeriodeTable with those choices already made, along with the same command.
            reqSelect = reqSelect + " LEFT JOIN (";
            reqSelect = reqSelect + ImpressionStockDAL.ConstruireRequeteMvtStockPeriode(options, filtre, options.AfficherArtNonVisibles, stockPeriodeTable, command) + ") MVT_ES ON ";
            // The join uses every stock key; as a left join it keeps stock rows that have no
            // movement.
            reqSelect = reqSelect + " (S.SocieteId = MVT_ES.SocieteId) ";
            reqSelect = reqSelect + " AND (S.DepotId = MVT_ES.DepotId) ";
            reqSelect = reqSelect + " AND (S.ProduitId = MVT_ES.ProduitId) ";
            reqSelect = reqSelect + " AND (S.UniteStockId = MVT_ES.UniteStockId) ";
            reqSelect = reqSelect + " AND (S.EtatFiscalLogeId = MVT_ES.EtatFiscalLogeId) ";
            reqSelect = reqSelect + " AND (S.DetentionDroitId = MVT_ES.DetentionDroitId) ";
            // Nullable keys are matched with an explicit both-NULL case, because NULL = NULL is
            // not true in SQL and rows without CondiProduitId, LotId, MillesimeId, CuveeId or
            // EmplacementId would otherwise lose their movements.
            reqSelect = reqSelect + " AND (S.CondiProduitId = MVT_ES.CondiProduitId OR (S.CondiProduitId IS NULL and MVT_ES.CondiProduitId IS NULL)) ";
            reqSelect = reqSelect + " AND (S.LotId = MVT_ES.LotId OR (S.LotId IS NULL and MVT_ES.LotId IS NULL)) ";
            reqSelect = reqSelect + " AND (S.MillesimeId = MVT_ES.MillesimeId OR (S.MillesimeId  IS NULL and MVT_ES.MillesimeId IS NULL)) ";
            reqSelect = reqSelect + " AND (S.CuveeId = MVT_ES.CuveeId OR (S.CuveeId IS NULL and MVT_ES.CuveeId IS NULL)) ";
            reqSelect = reqSelect + " AND (S.EmplacementId = MVT_ES.EmplacementId OR (S.EmplacementId IS NULL and MVT_ES.EmplacementId IS NULL))";
            // When this rule holds, movements must also match on degree, both sides rounded to
            // four decimals with null read as 0; a stock row with a null Degre matches any
            // movement degree.
            if (ImpressionStockRules.EstJointureSurTableTempFamDegreAlcool(filtre.ProduitTypeVA, filtre.VoirFamilleNonVisible))
                reqSelect += " AND (S.Degre IS NULL OR (CONVERT(DECIMAL(15,4),ISNULL(S.Degre,0)) = CONVERT(DECIMAL(15,4),ISNULL(MVT_ES.Degre,0)))) ";
            // && binds tighter than ||, so the family join is added when any product type is
            // unchecked, when avecDegre holds, when hidden families are excluded, or when a lot
            // filter exists together with GererLotReel. Each later use of F_CTE falls under one of
            // these cases. As an inner join it removes stock rows with no matching family.
            if (!filtre.ProduitTypeCapsule || !filtre.ProduitTypeVA || !filtre.ProduitTypeAutre || avecDegre || !filtre.VoirFamilleNonVisible || (stockPeriodeTable.TableTempLotUtilise || !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Lots)) && options.GererLotReel)
                reqSelect = reqSelect + " INNER JOIN GcGestCom.FamPdt " + famPdtAlias + " ON " + famPdtAlias + ".DomaineId = S.DomaineId AND " + famPdtAlias + ".Id = S.FamPdtId ";
            if (stockPeriodeTable.TableTempProduitUtilise)
            {
                // Over 100 products, the ids are loaded into the @PRODUITIDS table-type parameter;
                // the formatted name is "@PRODUITIDS", matching the join text below.
                SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(produitIds, command, string.Format(CultureInfo.CurrentCulture, "@{0}", "PRODUITIDS"), false);
                reqSelect += " INNER JOIN  @PRODUITIDS PRODUITIDS ON PRODUITIDS.Id = S.ProduitId ";
            }
            if (stockPeriodeTable.TableTempLotUtilise)
            {
                // Over 100 lots, the create-and-fill script for #TempLot_StockPeriode is appended
                // to reqCreateTableTemp and a matching DROP to reqDropTableTemp, so the table
                // exists while the select runs.
                reqCreateTableTemp = reqCreateTableTemp + ImpressionStockDAL.ConstruireReqCreateEtAlimTableTemp(filtre.Lots, "#TempLot_StockPeriode", ParametresSQLStock.Lots.LotsId.ParameterName + "_StockPeriode", command);
                reqDropTableTemp = reqDropTableTemp + " DROP TABLE #TempLot_StockPeriode ";
                // With GererLotReel the temp table is left-joined, so rows outside the list
                // survive until the lot rule in the WHERE decides on them; otherwise the inner
                // join keeps only the listed lots.
                reqSelect += (options.GererLotReel ? " LEFT JOIN" : " INNER JOIN") + " #TempLot_StockPeriode ON #TempLot_StockPeriode.Id = S.LotId ";
            }
            if (stockPeriodeTable.TableTempEmplacementUtilise)
            {
                // Over 100 locations, the same temp-table pattern applies, but always as an inner
                // join.
                reqCreateTableTemp = reqCreateTableTemp + ImpressionStockDAL.ConstruireReqCreateEtAlimTableTemp(filtre.Emplacements, "#TempEmplacement_StockPeriode", ParametresSQLStock.Emplacements.EmplacementsId.ParameterName + "_StockPeriode", command);
                reqDropTableTemp = reqDropTableTemp + " DROP TABLE #TempEmplacement_StockPeriode ";
                reqSelect += " INNER JOIN #TempEmplacement_StockPeriode ON #TempEmplacement_StockPeriode.Id = S.EmplacementId ";
            }
            // Same precedence as above: CONDI_CTE is joined for any counter-value or for a lot
            // filter with GererLotReel, the two cases that read it, in the volume CASE and in the
            // lot rule.
            if (options.AvecContreValeur || (stockPeriodeTable.TableTempLotUtilise || !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Lots)) && options.GererLotReel)
                reqSelect = reqSelect + " LEFT JOIN GcGestCom.Produit " + condiAlias + " ON " + condiAlias + ".DomaineId = S.DomaineId AND " + condiAlias + ".Id = S.CondiProduitId ";
            // EMBAL_CTE is read only by the Colis branch of the volume conversion.
            if (options.AvecContreValeur)
                reqSelect = reqSelect + " LEFT JOIN GcGestCom.Produit " + emballageAlias + " ON " + emballageAlias + ".DomaineId = S.DomaineId AND " + emballageAlias + ".Id = S.EmbalProduitId ";
            // P_CTE is inner-joined when the Degre expression or the capsule type filter reads it,
            // and for the Capsules simplified edition.
            if (avecDegre || options.EditionSimplifiee && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Capsules || filtre.ProduitTypeCapsule)
                reqSelect = reqSelect + " INNER JOIN GcGestCom.Produit " + produitAlias + " ON " + produitAlias + ".DomaineId=S.DomaineId AND " + produitAlias + ".Id=S.ProduitId ";
            if (avecDegre)
            {
                // Wine/alcohol data hangs off the family, and the vintage row is matched on the
                // stock's MillesimeId; both are left joins, so products without them keep their
                // rows.
                reqSelect = reqSelect + " LEFT JOIN GCComptaMat.VinAlc " + vinAlcAlias + " ON " + vinAlcAlias + ".DomaineId=" + famPdtAlias + ".DomaineId AND " + vinAlcAlias + ".Id=" + famPdtAlias + ".VinAlcId ";
                reqSelect = reqSelect + " LEFT JOIN GCComptaMat.VinEtAlcoolMillesime " + vinAlcMillesimeAlias + " ON " + vinAlcMillesimeAlias + ".DomaineId=" + vinAlcAlias + ".DomaineId AND " + vinAlcMillesimeAlias + ".VinAlcId=" + vinAlcAlias + ".Id and " + vinAlcMillesimeAlias + ".MillesimeId=S.MillesimeId ";
            }
            // @STEIDS, @DPTIDS, @FVAIDS, @LOTIDS, @EMPIDS and @PDTIDS are not added to command in
            // this method; whenever their list is non-empty, the command must carry them, with
            // DomainId and Value columns, when it runs.
            if (!EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Societes))
                reqSelect += " INNER JOIN @STEIDS STEIDS ON STEIDS.DomainId = S.DomaineId AND STEIDS.Value = S.SocieteId ";
            if (!EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Depots))
                reqSelect += " INNER JOIN @DPTIDS DPTIDS ON DPTIDS.DomainId = S.DomaineId AND DPTIDS.Value = S.DepotId ";
            if (!EnumerableHelper.IsNullOrEmpty<Guid>(filtre.FamillesVA))
                reqSelect += " INNER JOIN @FVAIDS FVAIDS ON FVAIDS.DomainId = S.DomaineId AND FVAIDS.Value = S.FamPdtId ";
            // Lot lists of 100 or fewer use @LOTIDS; with GererLotReel it is a left join, so the
            // lot rule in the WHERE decides, as in the temp-table case.
            if (!stockPeriodeTable.TableTempLotUtilise && !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Lots))
            {
                if (!options.GererLotReel)
                {
                    reqSelect += " INNER JOIN @LOTIDS LOTIDS ON LOTIDS.DomainId = S.DomaineId AND LOTIDS.Value = S.LotId ";
                }
                else
                {
                    reqSelect += " LEFT JOIN @LOTIDS LOTIDS ON LOTIDS.DomainId = S.DomaineId AND LOTIDS.Value = S.LotId ";
                }
            }
            if (!stockPeriodeTable.TableTempEmplacementUtilise && !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Emplacements))
                reqSelect += " INNER JOIN @EMPIDS EMPIDS ON EMPIDS.DomainId = S.DomaineId AND EMPIDS.Value = S.EmplacementId ";
            // Product lists of 100 or fewer use @PDTIDS; a null or empty list adds no join and
            // therefore no product restriction.
            if (!stockPeriodeTable.TableTempProduitUtilise && !EnumerableHelper.IsNullOrEmpty<Guid>(produitIds))
                reqSelect += " INNER JOIN @PDTIDS PDTIDS ON PDTIDS.DomainId = S.DomaineId AND PDTIDS.Value = S.ProduitId ";
            // Every row is limited to the current domain, whose value GCService.RenvoyerDomaine
            // supplies to the parameter.
            reqSelect = reqSelect + " WHERE S.DomaineId =  " + ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName;
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine(), command);
            // Hidden families are excluded through F_CTE.Visibilite = 0; F_CTE is always joined
            // when this flag is false.
            if (!filtre.VoirFamilleNonVisible)
                reqSelect = reqSelect + " AND (" + famPdtAlias + ".Visibilite = 0 )";
            // This block runs only when at least one product type is unchecked. The checked types
            // are ORed: capsules by P_CTE's TypeProduitId, wine/alcohol by a non-null family
            // VinAlcId, others by a null one. If all three are unchecked, the string stays empty,
            // no type condition is added, and every type passes.
            if (!filtre.ProduitTypeCapsule || !filtre.ProduitTypeVA || !filtre.ProduitTypeAutre)
            {
                string filtreTypeProduit = "";
                if (filtre.ProduitTypeCapsule)
                {
                    string paramCapsule = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CAPSULE;
                    filtreTypeProduit = filtreTypeProduit + " ( " + produitAlias + ".TypeProduitId = " + paramCapsule + ") ";
                    SQLParameterHelper.SqlParameterAjouter(paramCapsule, ProduitCst.TypeProduit.CAPSULE, command);
                }
                if (filtre.ProduitTypeVA)
                {
                    if (!string.IsNullOrEmpty(filtreTypeProduit))
                        filtreTypeProduit += " OR ";
                    filtreTypeProduit = filtreTypeProduit + " (" + famPdtAlias + ".VinAlcId IS NOT NULL) ";
                }
                if (filtre.ProduitTypeAutre)
                {
                    if (!string.IsNullOrEmpty(filtreTypeProduit))
                        filtreTypeProduit += " OR ";
                    filtreTypeProduit = filtreTypeProduit + " (" + famPdtAlias + ".VinAlcId IS NULL) ";
                }
                if (!string.IsNullOrEmpty(filtreTypeProduit))
                    reqSelect = reqSelect + " AND (" + filtreTypeProduit + ") ";
            }
            // With GererLotReel, a row passes if its lot is in the list (the left-joined id is not
            // null) or if it has no lot and meets one case: non-'V' with GestionStockLot = 0; 'V'
            // with StockDetailLotTirBou = 0 and EstLoge = 1; 'V' with StockDetailLotVrac = 0 and
            // EstLoge 0 or null. Without GererLotReel, the inner joins above already filter the
            // lots.
            if (stockPeriodeTable.TableTempLotUtilise || !EnumerableHelper.IsNullOrEmpty<Guid>(filtre.Lots))
            {
                if (options.GererLotReel)
                {
                    reqSelect += " AND (" + (stockPeriodeTable.TableTempLotUtilise ? "#TempLot_StockPeriode.Id" : "LOTIDS.[Value]") + " IS NOT NULL OR ";
                    reqSelect += " (S.LotId IS NULL AND (";
                    reqSelect += " (S.GestionStockLot = 0 AND S.TypeProduitId<>'V')  OR";
                    reqSelect = reqSelect + " (S.TypeProduitId = 'V' AND " + famPdtAlias + ".StockDetailLotTirBou = 0 AND  " + condiAlias + ".EstLoge = 1) OR ";
                    reqSelect = reqSelect + " (S.TypeProduitId = 'V' AND " + famPdtAlias + ".StockDetailLotVrac = 0 AND  ISNULL(" + condiAlias + ".EstLoge, 0) = 0) ";
                    reqSelect += "))) ";
                }
            }
            // When zero-stock lots are hidden, a row with a lot stays only if something is
            // non-zero. End-date stock is QuantitePhysique minus entries plus exits from the end
            // date to today, and start stock also removes the period's entries and adds back its
            // exits: 50 on hand, 20 in and 5 out since then give 35, and 10 in and 4 out in the
            // period give 29.
            if (!options.AfficherLotsStockZero)
            {
                reqSelect += " AND (S.LotId is null ";
                reqSelect += " OR (S.QuantitePhysique - ISNULL(MVT_ES.EntreesSurPeriodeDateFinAAujourdhui, 0)";
                reqSelect += "	+ ISNULL(MVT_ES.SortiesSurPeriodeDateFinAAujourdhui, 0) <> 0) ";
                reqSelect += " OR (S.QuantitePhysique - ISNULL(MVT_ES.EntreesSurPeriodeDateFinAAujourdhui, 0)";
                reqSelect += "	+ ISNULL(MVT_ES.SortiesSurPeriodeDateFinAAujourdhui, 0) ";
                reqSelect += "	- ISNULL(MVT_ES.EntreesSurPeriodeSelectionnee, 0)";
                reqSelect += "	+ ISNULL(MVT_ES.SortiesSurPeriodeSelectionnee, 0) <> 0) ";
                reqSelect += " OR (S.QuantiteBCAchat <> 0.0 )";
                reqSelect += " OR (S.QuantiteBCVente <> 0.0 )";
                reqSelect += " OR (S.QuantiteBrVente <> 0.0 ) ";
                reqSelect += " OR ( ISNULL(MVT_ES.NbEntreesSurPeriodeSelectionnee,0) + ISNULL(MVT_ES.NbSortiesSurPeriodeSelectionnee, 0) <> 0) ";
                reqSelect += ") ";
            }
            // Exclure drops rows whose end-date stock, computed as above, is 0.
            // NeGarderQueLesMouvements keeps rows with a non-zero net since the end date or a
            // non-zero period count; a row with no MVT_ES match has a zero net and NULL counts, so
            // it is dropped.
            if (filtre.ExclureStockFinZero == StockCst.ImpressionStockExclusionStockFinZero.Exclure)
                reqSelect += " AND (S.QuantitePhysique - ISNULL(MVT_ES.EntreesSurPeriodeDateFinAAujourdhui, 0)+ ISNULL(MVT_ES.SortiesSurPeriodeDateFinAAujourdhui, 0) <>0) ";
            else if (filtre.ExclureStockFinZero == StockCst.ImpressionStockExclusionStockFinZero.NeGarderQueLesMouvements)
                reqSelect += " AND ((ISNULL(MVT_ES.EntreesSurPeriodeDateFinAAujourdhui, 0)+ ISNULL(MVT_ES.SortiesSurPeriodeDateFinAAujourdhui, 0) <>0)  OR (MVT_ES.NbSortiesSurPeriodeSelectionnee <> 0)  OR (MVT_ES.NbEntreesSurPeriodeSelectionnee <> 0) ) ";
            // When non-visible items are hidden, bulk wine/alcohol products are still kept
            // whatever their Visibilite, using the same parameter name and value as the Degre
            // expression.
            if (!options.AfficherArtNonVisibles)
            {
                string paramVinAlcoolVrac = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                reqSelect = reqSelect + " AND (S.Visibilite = 0 OR S.TypeProduitId=" + paramVinAlcoolVrac + ") ";
                SQLParameterHelper.SqlParameterAjouter(paramVinAlcoolVrac, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, command);
            }
            // Outside journal mode the detail query is the final result, and
            // reqChampCTEStockConsolide is still returned as built.
            if (!options.EditionJournal)
                return;
            // Journal mode wraps the detail query as D_CTE and replaces reqSelect with the
            // consolidated select: measures summed, Degre averaged, and key columns limited to the
            // flagged ones.
            reqSelect = reqSelectConsolide + " FROM ( " + reqSelect + " ) " + stockPeriodeAlias;
            if (string.IsNullOrEmpty(reqGroupBy))
                return;
            // Grouping by DomaineId and the flagged keys yields one row per combination; with only
            // DepotId flagged, for instance, one row per domain and depot.
            reqSelect = reqSelect + " GROUP BY " + reqGroupBy;
        }
    }
}
