/*
 * Builds the SQL text of the aggregate query that reads the StockPeriode source (alias STCTE) and
 * returns stock, movement and converted-volume columns for a stock print.
 * ConstruireReqResultatStock fills four buffers side by side: the SELECT list in req, the joins in
 * stbReqJoin, GROUP BY in stbGroupBy and ORDER BY in stbOrderBy. It joins them into one string
 * only at the end. Per-criterion SQL comes from ConstruireReqResultatCritTri, journal movement
 * rows from ConstruitReqResultatJoinDetailMvt, and advanced fields from
 * ConstruireReqResultatStockBlocAvance. All of these share the StockResultatJointure flags and the
 * Select/GroupBy/OrderBy flags of stockResultatChampRequete. Parameter values that the text names
 * are added to command as the text is built, so the returned string must run with that same
 * command.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Parametre.Entities;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL.DetailMouvementsStock;
using Lanlavik.GC.GestionCom.Stock.Entities;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
	/// Classe Data Access réalisant l'impression des journaux de stock
	/// </summary>
	public static partial class ImpressionStockDAL
    {

        /// <summary>
        /// Contruit la requete SQL pour l'édition des quantite et volume en stock à un instant donné
        /// </summary>
        private static string ConstruireReqResultatStock(OptionsImpression options,
                                                         ImpressionStockCritereTri critTris,
                                                         FiltresImpression critFiltres,
                                                         StockPeriodeTable stockPeriodeTable,
                                                         StockPeriodeIdJointure stockPeriodeIdJointure,
                                                         StockResultatChampRequete stockResultatChampRequete,
                                                         bool estRegistreCaveAutonome,
                                                         DataAccessCommand command)
        {
            // Records which tables already have a JOIN in stbReqJoin. Each block below tests the
            // matching flag and sets it, so an alias such as P, DP or LOT is declared only once.
            // The same object is handed to the criterion, tiers, millesime and advanced-field
            // helpers.
            StockResultatJointure jointures = new StockResultatJointure();

            // Records which block has supplied the CleChampAComparer/LibChampADetailler pair. 0
            // means none yet. -2 means article detail is pending, so the ChampADetailler block is
            // skipped but the depot and article blocks may still claim the pair. 4 means
            // ChampADetailler was joined on its own, 3 means it came from a sort criterion, 1
            // means depot detail and 2 means article detail. Each block that writes the pair first
            // checks this value, so only the first matching block emits those aliases.
            Int32 NombreLigneGroupement = 0;
            // Join text is collected apart from the SELECT list because joins are added in the
            // middle of column building, while the FROM clause has to follow the complete SELECT
            // list.
            StringBuilder stbReqJoin = new StringBuilder();
            StringBuilder stbGroupBy = new StringBuilder();
            // Each GROUP BY item is written as the current separator followed by the expression.
            // For example, the first item gives " GROUP BY STCTE.ProduitId" and a second gives
            // ",P.Code". virgule stays empty until the first item is added, and the final assembly
            // also uses it to tell whether any GROUP BY item exists.
            stbGroupBy.Append(" GROUP BY ");
            string virgule = "";
            StringBuilder stbOrderBy = new StringBuilder();
            // ORDER BY uses its own separator, virgule2, on the same pattern. An empty virgule2 at
            // the end means no ORDER BY clause is emitted.
            stbOrderBy.Append(" ORDER BY ");
            string virgule2 = "";

            string fonctionAgregat;
            // The same aggregate is applied to every main stock, movement-count and
            // converted-volume column below. For example, three grouped rows holding StockFin 10,
            // 20 and 30 give 60 with SUM and 20 with AVG. The register and fiscal blocks and the
            // journal movement columns write SUM directly and ignore this choice.
            if (options.EditionEtatStock == true)
            {
                fonctionAgregat = "SUM";
            }
            else
            {
                fonctionAgregat = "AVG";
            }

            StringBuilder req = new StringBuilder();
            req.Append(" SELECT ");
            // The unit label leads the SELECT list only for a simplified, non-journal edition. The
            // unit join and the matching GROUP BY item are added further down under the same two
            // conditions. If these tests drift apart, the select expression would have no join or
            // no GROUP BY match.
            if (options.EditionSimplifiee == true && options.EditionJournal == false)
            {
                req.AppendLine("Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) as LigneUniteStockLib, ");
            }

            // These five quantity columns appear in every variant of the query. Their aliases are
            // the fixed names that the result reader depends on.
            req.AppendLine(fonctionAgregat + "(STCTE.StockFin) AS StockFin ");
            req.AppendLine(", " + fonctionAgregat + "(STCTE.EntreesSurPeriodeSelectionnee) AS EntreesSurPeriodeSelectionnee ");
            req.AppendLine(", " + fonctionAgregat + "(STCTE.SortiesSurPeriodeSelectionnee) AS SortiesSurPeriodeSelectionnee ");
            req.AppendLine(", " + fonctionAgregat + "(STCTE.EntreesSurPeriodeDateFinAAujourdhui) AS EntreesSurPeriodeDateFinAAujourdhui ");
            req.AppendLine(", " + fonctionAgregat + "(STCTE.SortiesSurPeriodeDateFinAAujourdhui) AS SortiesSurPeriodeDateFinAAujourdhui ");

            // The counts are cast to BigInt before aggregation because SQL Server sums an int
            // column as int. Large totals therefore overflow unless the type is widened first.
            req.AppendLine(", " + fonctionAgregat + "(CAST(STCTE.NbEntreesSurPeriodeSelectionnee as BigInt)) AS NbEntreesSurPeriodeSelectionnee ");
            req.AppendLine(", " + fonctionAgregat + "(CAST(STCTE.NbSortiesSurPeriodeSelectionnee as BigInt)) AS NbSortiesSurPeriodeSelectionnee ");

            // The LAP columns are selected only when UniteLAPObligatoire agrees. The same test
            // guards VolumeLAPMvtEntree and VolumeLAPMvtSortie in the journal section, so both
            // groups appear together.
            if (UniteLAPObligatoire(critFiltres, options))
            {
                req.AppendLine(", " + fonctionAgregat + "(STCTE.StockFinLAP) AS StockFinLAP ");
                req.AppendLine(", " + fonctionAgregat + "(STCTE.EntreesLAPSurPeriodeSelectionnee) AS EntreesLAPSurPeriodeSelectionnee ");
                req.AppendLine(", " + fonctionAgregat + "(STCTE.SortiesLAPSurPeriodeSelectionnee) AS SortiesLAPSurPeriodeSelectionnee ");
                req.AppendLine(", " + fonctionAgregat + "(STCTE.EntreesLAPSurPeriodeDateFinAAujourdhui) AS EntreesLAPSurPeriodeDateFinAAujourdhui ");
                req.AppendLine(", " + fonctionAgregat + "(STCTE.SortiesLAPSurPeriodeDateFinAAujourdhui) AS SortiesLAPSurPeriodeDateFinAAujourdhui ");
            }


            //Si on affiche la contre valeur
            string strDivisionPar = "";
            // Two output precisions are used. Decimal(15,4) applies to most converted columns.
            // DECIMAL(19,8) applies only to the main converted stock volumes when the unit is
            // neither litres nor alcohol.
            const string strTypeTriplet = "Decimal(15,4)";
            const string strTypeAutre = "DECIMAL(19,8)";
            // strDivisionPar is a SQL fragment pasted right after the volume column inside the
            // aggregate. For example, VolumePropreEnFoisCent turns the column into
            // "SUM(STCTE.StockFinVol /100)". VolumeEnLitre and any value not listed leave it
            // empty, so the raw column is aggregated. The VolumeAlcoolique fragment names
            // STCTE.Degre, so it only works in expressions where STCTE is in scope.
            switch (options.ContreValeurAExprimer)
            {
                case StockCst.VolAExprimerEnum.VolumePropreEnFoisCent:
                    strDivisionPar = "/100";
                    break;
                case StockCst.VolAExprimerEnum.VolumeEnTonneholecl:
                    strDivisionPar = "*1";
                    break;
                case StockCst.VolAExprimerEnum.VolumeAdemiInitialefoisDegre:
                    strDivisionPar = "/0.75";
                    break;
                case StockCst.VolAExprimerEnum.VolumeAlcoolique:
                    strDivisionPar = "*STCTE.Degre/100"; //le degré LAP est le degré alcoolique
                    break;
            }

            // The advanced totals can use a second unit, independent of ContreValeurAExprimer. Its
            // fragment is built by the same mapping and stays empty when ContreValeurTotauxAvances
            // has no value.
            string strDivisionParTotauxAvances = "";
            if (options.ContreValeurTotauxAvances.HasValue)
            {
                switch (options.ContreValeurTotauxAvances.Value)
                {
                    case StockCst.VolAExprimerEnum.VolumePropreEnFoisCent:
                        strDivisionParTotauxAvances = "/100";
                        break;
                    case StockCst.VolAExprimerEnum.VolumeEnTonneholecl:
                        strDivisionParTotauxAvances = "*1";
                        break;
                    case StockCst.VolAExprimerEnum.VolumeAdemiInitialefoisDegre:
                        strDivisionParTotauxAvances = "/0.75";
                        break;
                    case StockCst.VolAExprimerEnum.VolumeAlcoolique:
                        strDivisionParTotauxAvances = "*STCTE.Degre/100"; //le degré LAP est le degré alcoolique
                        break;
                }
            }

            //Si on affiche la contre valeur
            if (options.AvecContreValeur == true)
            {
                // The converted stock volumes follow one of three branches. VolumeEnLitre reuses
                // the quantity columns unchanged as volumes. VolumeAlcoolique reads the LAP
                // columns. Every other unit aggregates the Vol columns with the strDivisionPar
                // fragment. Each branch produces the same five aliases, so the reader sees one
                // shape whatever the unit.
                if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeEnLitre)
                {
                    if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeAlcoolique)
                    {
                        req.AppendLine(", CONVERT(" + strTypeAutre + ", " + fonctionAgregat + "(STCTE.StockFinVol " + strDivisionPar + ")) AS StockFinVol ");
                        req.AppendLine(", CONVERT(" + strTypeAutre + ", " + fonctionAgregat + "(STCTE.EntreesVolSurPeriodeSelectionnee " + strDivisionPar + ")) AS EntreesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeAutre + ", " + fonctionAgregat + "(STCTE.SortiesVolSurPeriodeSelectionnee " + strDivisionPar + ")) AS SortiesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeAutre + ", " + fonctionAgregat + "(STCTE.EntreesVolSurPeriodeDateFinAAujourdhui " + strDivisionPar + ")) AS EntreesVolSurPeriodeDateFinAAujourdhui ");
                        req.AppendLine(", CONVERT(" + strTypeAutre + ", " + fonctionAgregat + "(STCTE.SortiesVolSurPeriodeDateFinAAujourdhui " + strDivisionPar + ")) AS SortiesVolSurPeriodeDateFinAAujourdhui ");
                    }
                    else
                    {
                        // In the alcohol branch, the already-computed LAP columns are read, so the
                        // Degre fragment is not applied here. That fragment is still used by the
                        // available-quantity, register and fiscal columns.
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.StockFinLAP )) AS StockFinVol ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesLAPSurPeriodeSelectionnee )) AS EntreesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesLAPSurPeriodeSelectionnee )) AS SortiesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesLAPSurPeriodeDateFinAAujourdhui )) AS EntreesVolSurPeriodeDateFinAAujourdhui ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesLAPSurPeriodeDateFinAAujourdhui )) AS SortiesVolSurPeriodeDateFinAAujourdhui ");
                    }
                }
                else
                {
                    // For litres, the quantity itself is the volume, so StockFin is output under
                    // the alias StockFinVol.
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.StockFin )) AS StockFinVol ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesSurPeriodeSelectionnee )) AS EntreesVolSurPeriodeSelectionnee ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesSurPeriodeSelectionnee )) AS SortiesVolSurPeriodeSelectionnee ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesSurPeriodeDateFinAAujourdhui )) AS EntreesVolSurPeriodeDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesSurPeriodeDateFinAAujourdhui )) AS SortiesVolSurPeriodeDateFinAAujourdhui ");
                }
            }

            //Si on affiche les totaux abancés avec le restant produit
            if (options.ContreValeurTotauxAvances.HasValue == true)
            {
                // The totals repeat the same three-way choice with their own fragment and the
                // "Total" alias prefix. This lets a second unit be printed beside the main
                // converted volume. All of these use Decimal(15,4).
                if (options.ContreValeurTotauxAvances.Value != StockCst.VolAExprimerEnum.VolumeEnLitre)
                {
                    if (options.ContreValeurTotauxAvances.Value != StockCst.VolAExprimerEnum.VolumeAlcoolique)
                    {
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.StockFinVol " + strDivisionParTotauxAvances + ")) AS TotalStockFinVol ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesVolSurPeriodeSelectionnee " + strDivisionParTotauxAvances + ")) AS TotalEntreesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesVolSurPeriodeSelectionnee " + strDivisionParTotauxAvances + ")) AS TotalSortiesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesVolSurPeriodeDateFinAAujourdhui " + strDivisionParTotauxAvances + ")) AS TotalEntreesVolSurPeriodeDateFinAAujourdhui ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesVolSurPeriodeDateFinAAujourdhui " + strDivisionParTotauxAvances + ")) AS TotalSortiesVolSurPeriodeDateFinAAujourdhui ");
                    }
                    else
                    {
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.StockFinLAP )) AS TotalStockFinVol ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesLAPSurPeriodeSelectionnee )) AS TotalEntreesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesLAPSurPeriodeSelectionnee )) AS TotalSortiesVolSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesLAPSurPeriodeDateFinAAujourdhui )) AS TotalEntreesVolSurPeriodeDateFinAAujourdhui ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesLAPSurPeriodeDateFinAAujourdhui )) AS TotalSortiesVolSurPeriodeDateFinAAujourdhui ");
                    }
                }
                else
                {
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.StockFin )) AS TotalStockFinVol ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesSurPeriodeSelectionnee )) AS TotalEntreesVolSurPeriodeSelectionnee ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesSurPeriodeSelectionnee )) AS TotalSortiesVolSurPeriodeSelectionnee ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.EntreesSurPeriodeDateFinAAujourdhui )) AS TotalEntreesVolSurPeriodeDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", " + fonctionAgregat + "(STCTE.SortiesSurPeriodeDateFinAAujourdhui )) AS TotalSortiesVolSurPeriodeDateFinAAujourdhui ");
                }
            }

            // The three open-document quantities are added only on request. They use the same
            // aggregate as the stock columns.
            if (options.AvecInfoQtDisponible)
            {
                //Infos de quantité disponibles
                req.AppendLine(", " + fonctionAgregat + "(STCTE.QuantiteBCAchat) AS QtBCAchat " +
                              ", " + fonctionAgregat + "(STCTE.QuantiteBRVente) AS QtBRVente " +
                              ", " + fonctionAgregat + "(STCTE.QuantiteBCVente) AS QtBCVente ");

                if (options.AvecContreValeur)
                {
                    // This block has no separate alcohol branch. For VolumeAlcoolique, the Vol
                    // columns are multiplied through the STCTE.Degre fragment. For litres, the
                    // quantities stand in as volumes.
                    if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeEnLitre)
                    {
                        req.AppendLine(", CONVERT(" + strTypeTriplet + "," + fonctionAgregat + "(STCTE.VolBCAchat " + strDivisionPar + ")) AS VolBCAchat ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + "," + fonctionAgregat + "(STCTE.VolBRVente " + strDivisionPar + ")) AS VolBRVente ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + "," + fonctionAgregat + "(STCTE.VolBCVente " + strDivisionPar + ")) AS VolBCVente ");
                    }
                    else
                    {
                        req.AppendLine(", CONVERT(" + strTypeTriplet + "," + fonctionAgregat + "(STCTE.QuantiteBCAchat )) AS VolBCAchat ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + "," + fonctionAgregat + "(STCTE.QuantiteBRVente )) AS VolBRVente ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + "," + fonctionAgregat + "(STCTE.QuantiteBCVente )) AS VolBCVente ");
                    }
                }
            }


            // Holds the label expression of ChampADetailler when that field is resolved by its own
            // join. If no other ORDER BY item exists at the end, this expression is reused to
            // order the result.
            string strDetailProduit = string.Empty;
            // Everything from here down to the journal section runs only in a simplified edition.
            // The sort criteria, detail columns, depot, lot and VA product joins are therefore
            // never built for the other editions. Repeated tests of EditionSimplifiee inside this
            // block always hold.
            if (options.EditionSimplifiee == true)
            {
                // En mode détaillé par article le premier champ à détailler ne doit pas être l'article comme c'est demandé par défaut
                if (options.EditionSimplifiee && options.DetailArticle && NombreLigneGroupement == 0)
                {
                    NombreLigneGroupement = -2;
                }

                //Information spécifiques a l'édition simpliffiée ? 
                if (options.EditionSimplifiee == true)
                {
                    // ChampADetailler gets its own join only when it is none of the first four
                    // sort criteria, because those blocks emit the detail columns themselves. Each
                    // test first guards against a null or too-short list. For example, with
                    // lstTris holding two criteria A and B and ChampADetailler set to a third
                    // value C, all four tests pass and this block handles C.
                    if (options.ChampADetailler.HasValue == true
                        && NombreLigneGroupement == 0)
                    {
                        if (critTris.lstTris == null || critTris.lstTris.Count < 1 || options.ChampADetailler.Value != critTris.lstTris[0])
                        {
                            if (critTris.lstTris == null || critTris.lstTris.Count < 2 || options.ChampADetailler.Value != critTris.lstTris[1])
                            {
                                if (critTris.lstTris == null || critTris.lstTris.Count < 3 || options.ChampADetailler.Value != critTris.lstTris[2])
                                {
                                    if (critTris.lstTris == null || critTris.lstTris.Count < 4 || options.ChampADetailler.Value != critTris.lstTris[3])
                                    {
                                        //Détail par marquage qui n'est pas demandé dans les tris
                                        if (!(options.ChampADetailler.Value == StockCst.ImpressionStockTriNotionEnum.Marquage
                                              && options.DetailArticle))
                                        {
                                            string reqDebut, clé, libelle;
                                            string jointureIdTriLibelle;

                                            // ConstruireReqResultatCritTri is given the notion,
                                            // the shared join flags and field flags, and the
                                            // options. Through out parameters it returns four
                                            // pieces of text: the join, the key expression, the
                                            // label expression, and the expression used for
                                            // ordering.
                                            ConstruireReqResultatCritTri(
                                                options.ChampADetailler.Value,
                                                jointures,
                                                stockResultatChampRequete,
                                                options,
                                                out reqDebut,
                                                out clé,
                                                out libelle,
                                                out jointureIdTriLibelle);
                                            strDetailProduit = libelle;

                                            stbReqJoin.AppendLine(reqDebut);
                                            // A criterion with no key still yields a
                                            // CleChampAComparer column, as a typed null
                                            // uniqueidentifier. The result therefore has the same
                                            // columns whether or not the field has an identifier.
                                            if (!string.IsNullOrEmpty(clé) == true)
                                            {
                                                req.AppendLine(", " + clé + " AS CleChampAComparer ");
                                                stbGroupBy.AppendLine(virgule + clé);
                                                virgule = ",";
                                            }
                                            else
                                            {
                                                req.AppendLine(", CONVERT(uniqueIdentifier, null) AS CleChampAComparer  ");
                                            }
                                            // The label is always grouped because it is a
                                            // non-aggregated select expression. The key is grouped
                                            // only when it exists.
                                            req.AppendLine(", " + libelle + " As LibChampADetailler ");
                                            stbGroupBy.AppendLine(virgule + libelle);
                                            virgule = ",";
                                            // Setting 4 makes every later block that needs counter
                                            // 0 (or -2) skip writing its own
                                            // CleChampAComparer/LibChampADetailler, which avoids
                                            // duplicate aliases.
                                            NombreLigneGroupement = 4;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The unit label selected at the top of the query needs this join on U, and
                    // the same textual expression in GROUP BY. SQL Server requires each
                    // non-aggregated select expression to match a GROUP BY item.
                    if (options.EditionSimplifiee == true && options.EditionJournal == false)
                    {
                        //Jointure sur l'unité de stock
                        stbReqJoin.AppendLine(" INNER JOIN GcGestCom.UniteStock U ON U.Id =STCTE.UniteStockId ");

                        stbGroupBy.AppendLine(virgule + " Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) ");
                        virgule = ",";
                    }
                }
                //Jointure sur les tris
                if (critTris.lstTris != null
                    && critTris.lstTris.Count >= 1)
                {
                    string reqDebut, clé, libelle;
                    string jointureIdTriLibelle;

                    ConstruireReqResultatCritTri(
                        critTris.lstTris[0],
                        jointures,
                        stockResultatChampRequete,
                        options,
                        out reqDebut,
                        out clé,
                        out libelle,
                        out jointureIdTriLibelle);

                    //Jointure sur le critère
                    stbReqJoin.AppendLine(reqDebut);

                    //Clé d'un détail en édition simplifiée
                    if (!string.IsNullOrEmpty(clé) == true)
                    {
                        // IdCrit1 is always emitted for the first criterion, whatever
                        // ChampADetailler is. The comparison-key copy is added only when this
                        // criterion is the field to detail and no earlier block has claimed the
                        // pair.
                        req.AppendLine(", " + clé + " AS IdCrit1 ");

                        //Clé à comparer au niveau l'edition de l'état de stock
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[0] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", " + clé + " AS CleChampAComparer ");
                        }
                        stbGroupBy.AppendLine(virgule + clé);
                        virgule = ",";
                    }
                    else
                    {
                        req.AppendLine(", CONVERT(uniqueIdentifier, null) AS IdCrit1 ");
                        //Clé à comparer au niveau l'edition de l'état de stock
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[0] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", CONVERT(uniqueIdentifier, null) AS CleChampAComparer  ");
                        }
                    }
                    req.AppendLine(", " + libelle + " As LibCrit1 ");

                    //Libelle d'un détail en édition simplifiée
                    if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[0] && NombreLigneGroupement == 0)
                    {
                        req.AppendLine(", " + libelle + " As LibChampADetailler ");
                        // Value 3 stops criteria 2 to 4, and the depot and article blocks, from
                        // emitting a second LibChampADetailler or CleChampAComparer.
                        NombreLigneGroupement = 3;
                    }
                    stbGroupBy.AppendLine(virgule + libelle);  //GroupBy sur le libelle pr eviter une jointure de trop et utiliser les champs de tri générés au lieu des colonnes de la table de travail
                    virgule = ",";

                    // When the sort expression equals the key or the label, it is already selected
                    // and grouped. Adding it again would duplicate both a column and a GROUP BY
                    // item. For example, a sort expression identical to the label gives no
                    // IdTriCrit1 column, and the ORDER BY below still uses it.
                    if (StringHelperGc.CompareNullable(clé, jointureIdTriLibelle) != 0 && StringHelperGc.CompareNullable(libelle, jointureIdTriLibelle) != 0)  //Si l'IdTri est différent de l'id du champ de tri
                    {
                        req.AppendLine(", " + jointureIdTriLibelle + " As IdTriCrit1 ");
                        stbGroupBy.AppendLine(virgule + jointureIdTriLibelle);
                        virgule = ",";
                    }
                    //Order by pour acheminer les détails logiquement
                    stbOrderBy.AppendLine(virgule2 + jointureIdTriLibelle);
                    virgule2 = ",";
                }

                // Second criterion, same pattern with suffix 2. The ChampADetailler test still
                // requires counter 0, so this criterion supplies the detail columns only if the
                // first one did not.
                if (critTris.lstTris != null
                   && critTris.lstTris.Count >= 2)
                {
                    string reqDebut, clé, libelle;
                    string jointureIdTriLibelle;

                    ConstruireReqResultatCritTri(
                        critTris.lstTris[1],
                        jointures,
                        stockResultatChampRequete,
                        options,
                        out reqDebut,
                        out clé,
                        out libelle,
                        out jointureIdTriLibelle);

                    stbReqJoin.AppendLine(reqDebut);
                    if (!string.IsNullOrEmpty(clé) == true)
                    {
                        req.AppendLine(", " + clé + " AS IdCrit2 ");
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[1] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", " + clé + " AS CleChampAComparer  ");
                        }
                        stbGroupBy.AppendLine(virgule + clé);
                        virgule = ",";
                    }
                    else
                    {
                        req.AppendLine(", CONVERT(uniqueIdentifier, null) AS IdCrit2 ");
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[1] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", CONVERT(uniqueIdentifier, null) AS CleChampAComparer  ");
                        }
                    }
                    req.AppendLine(", " + libelle + " As LibCrit2 ");
                    if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[1] && NombreLigneGroupement == 0)
                    {
                        req.AppendLine(", " + libelle + " As LibChampADetailler ");
                        NombreLigneGroupement = 3;
                    }
                    stbGroupBy.AppendLine(virgule + libelle);
                    virgule = ",";
                    if (StringHelperGc.CompareNullable(clé, jointureIdTriLibelle) != 0 && StringHelperGc.CompareNullable(libelle, jointureIdTriLibelle) != 0)
                    {
                        req.AppendLine(", " + jointureIdTriLibelle + " As IdTriCrit2 ");
                        stbGroupBy.AppendLine(virgule + jointureIdTriLibelle);
                        virgule = ",";
                    }
                    stbOrderBy.AppendLine(virgule2 + jointureIdTriLibelle);
                    virgule2 = ",";
                }

                // Third criterion, same pattern with suffix 3 and the same first-match rule for
                // the detail columns.
                if (critTris.lstTris != null
                   && critTris.lstTris.Count >= 3)
                {
                    string reqDebut, clé, libelle;
                    string jointureIdTriLibelle;

                    ConstruireReqResultatCritTri(
                        critTris.lstTris[2],
                        jointures,
                        stockResultatChampRequete,
                        options,
                        out reqDebut,
                        out clé,
                        out libelle,
                        out jointureIdTriLibelle);

                    stbReqJoin.AppendLine(reqDebut);
                    if (!string.IsNullOrEmpty(clé) == true)
                    {
                        req.AppendLine(", " + clé + " AS IdCrit3 ");
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[2] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", " + clé + " AS CleChampAComparer  ");
                        }
                        stbGroupBy.AppendLine(virgule + clé);
                        virgule = ",";
                    }
                    else
                    {
                        req.AppendLine(", CONVERT(uniqueIdentifier, null) AS IdCrit3 ");
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[2] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", CONVERT(uniqueIdentifier, null) AS CleChampAComparer  ");
                        }
                    }
                    req.AppendLine(", " + libelle + " As LibCrit3 ");
                    if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[2] && NombreLigneGroupement == 0)
                    {
                        req.AppendLine(", " + libelle + " As LibChampADetailler ");
                        NombreLigneGroupement = 3;
                    }
                    stbGroupBy.AppendLine(virgule + libelle);
                    virgule = ",";
                    if (StringHelperGc.CompareNullable(clé, jointureIdTriLibelle) != 0 && StringHelperGc.CompareNullable(libelle, jointureIdTriLibelle) != 0)
                    {
                        req.AppendLine(", " + jointureIdTriLibelle + " As IdTriCrit3 ");
                        stbGroupBy.AppendLine(virgule + jointureIdTriLibelle);
                        virgule = ",";
                    }
                    stbOrderBy.AppendLine(virgule2 + jointureIdTriLibelle);
                    virgule2 = ",";
                }

                // Fourth and last handled criterion, same pattern with suffix 4.
                if (critTris.lstTris != null
                   && critTris.lstTris.Count >= 4)
                {
                    string reqDebut, clé, libelle;
                    string jointureIdTriLibelle;

                    ConstruireReqResultatCritTri(
                        critTris.lstTris[3],
                        jointures,
                        stockResultatChampRequete,
                        options,
                        out reqDebut,
                        out clé,
                        out libelle,
                        out jointureIdTriLibelle);

                    stbReqJoin.AppendLine(reqDebut);
                    if (!string.IsNullOrEmpty(clé) == true)
                    {
                        req.AppendLine(", " + clé + " AS IdCrit4 ");
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[3] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", " + clé + " AS CleChampAComparer  ");
                        }
                        stbGroupBy.AppendLine(virgule + clé);
                        virgule = ",";
                    }
                    else
                    {
                        req.AppendLine(", CONVERT(uniqueIdentifier, null) AS IdCrit4 ");

                        //Clé à comparer au niveau l'edition de l'état de stock
                        if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[3] && NombreLigneGroupement == 0)
                        {
                            req.AppendLine(", CONVERT(uniqueIdentifier, null) AS CleChampAComparer  ");
                        }
                    }
                    req.AppendLine(", " + libelle + " As LibCrit4 ");
                    if (options.EditionSimplifiee && options.ChampADetailler == critTris.lstTris[3] && NombreLigneGroupement == 0)
                    {
                        req.AppendLine(", " + libelle + " As LibChampADetailler ");
                        NombreLigneGroupement = 3;
                    }
                    stbGroupBy.AppendLine(virgule + libelle);
                    virgule = ",";
                    if (StringHelperGc.CompareNullable(clé, jointureIdTriLibelle) != 0 && StringHelperGc.CompareNullable(libelle, jointureIdTriLibelle) != 0)
                    {
                        req.AppendLine(", " + jointureIdTriLibelle + " As IdTriCrit4 ");
                        stbGroupBy.AppendLine(virgule + jointureIdTriLibelle);
                        virgule = ",";
                    }
                    stbOrderBy.AppendLine(virgule2 + jointureIdTriLibelle);
                    virgule2 = ",";
                }

                // Colonnes et Jointures spécifiques à l'édition SIMPLIFIEE par articles -- typeEdition INVENTAIRE
                if (options.EditionSimplifiee == true && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Inventaire)
                {
                    if(!jointures.Produit)
                    {
                        //  Jointure obligatoire
                        stbReqJoin.AppendLine(" INNER JOIN GcGestCom.Produit P ON P.DomaineId = STCTE.DomaineId AND P.Id = STCTE.ProduitId ");
                        jointures.Produit = true;
                    }

                    string reqDebutTypeCapsule = string.Empty;
                    string reqDebutCouleurCapsule = string.Empty;

                    //  Le type de capsule est obligatoire car données suceptibles de différer pour un article donné
                    stbReqJoin.AppendLine(" INNER JOIN GCComptaMat.TypeCapsule TC ON TC.Id = P.TypeCapsuleId  ");
                    // The country and language parameter names come from the shared common
                    // definitions. They are spliced into the two RenvoyerLibelle calls as text.
                    string paysIdParam = Lanlavik.GC.Common.DAL.ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName;
                    string langueIdParam = Lanlavik.GC.Common.DAL.ParametresSQLCommun.Commun_ObtientParam_LangueId?.ToString();

                    //  La couleur par contre peut ne pas remplie (STCTE.CouleurCapsuleId peut être null) => jointure LEFT.
                    stbReqJoin.AppendLine(" LEFT JOIN GCComptaMat.CouleurCapsule CC ON CC.Id = P.CouleurCapsuleId ");
                    // These two label expressions are reused unchanged in the SELECT list, GROUP
                    // BY and ORDER BY, so the text must stay identical in all three places.
                    reqDebutTypeCapsule = " Commun.RenvoyerLibelle(TC.ResourceId, " + paysIdParam + ", " + langueIdParam + ") ";
                    reqDebutCouleurCapsule = " Commun.RenvoyerLibelle(CC.ResourceId, " + paysIdParam + ", " + langueIdParam + ") ";

                    req.AppendLine(", " + reqDebutTypeCapsule + " AS TypeCapsule");
                    req.AppendLine(", " + reqDebutCouleurCapsule + " AS CouleurCapsule ");
                    req.AppendLine(", P.Volume AS VolumeCapsule ");

                    //  Le Volume capsule doit figurer dans le Group By (=> Incohérence du DISTINCT possible pour une même capsule) 
                    //  GROUP BY
                    stbGroupBy.AppendLine(virgule + reqDebutTypeCapsule + ", " + reqDebutCouleurCapsule);
                    virgule = ",";
                    // P.Volume is grouped and ordered only once, guarded by the ProduitVolume
                    // flags. Setting the flags lets any later check of them, such as in the
                    // advanced-field builder that receives the same object, skip adding it again.
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitVolume).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "P.Volume ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitVolume).GroupBy = true;
                    }

                    //  ORDER BY
                    stbOrderBy.AppendLine(virgule2 + reqDebutTypeCapsule + ", " + reqDebutCouleurCapsule);
                    virgule2 = ",";
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitVolume).OrderBy)
                    {
                        stbOrderBy.AppendLine(virgule2 + "P.Volume ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitVolume).OrderBy = true;
                    }
                }

                // Jointures spécifiques à l'édition SIMPLIFIEE par article.
                string reqMillessimePourProduit = string.Empty;
                // Set only when the millesime join is appended here. It decides whether the
                // article label gets the millesime suffix, which reads alias MI.
                bool millesimesafficher = false;

                //Jointure sur les millésimes
                if (options.EditionSimplifiee == true && !jointures.Millesime && critFiltres.ProduitTypeVA == true)
                {
                    if (critTris.lstTris == null
                        || EnumerableHelper.IsNotNullOrEmpty(critTris.lstTris)
                        || !critTris.lstTris.Exists(t => t == StockCst.ImpressionStockTriNotionEnum.Millesime))
                    {
                        // DonnerJointureMillesime receives the shared join flags and returns the
                        // join text. The text is appended like the other joins.
                        stbReqJoin.AppendLine(StockResultatJointure.DonnerJointureMillesime(jointures));
                        millesimesafficher = true;
                    }
                }

                //Détail dans l'état par article après les tris
                if (options.DetailArticle == true)
                {
                    // With a depot sort, the depot becomes the detail field and the counter is set
                    // to 1. The article detail block just below requires 0 or -2, so it is then
                    // skipped. DP is only joined in the TriParDepot block further down. That works
                    // because the FROM clause, which declares every alias, is assembled after the
                    // whole SELECT list.
                    if (options.TriParDepot == true && options.EditionSimplifiee == true)
                    {
                        if (NombreLigneGroupement == 0 || NombreLigneGroupement == -2)
                        {
                            req.AppendLine(", STCTE.DepotId As CleChampAComparer ");
                            // A ChoixLibDepots value not listed adds no LibChampADetailler. The
                            // fallback at the end of the simplified section then supplies an empty
                            // one.
                            switch (options.ChoixLibDepots)
                            {
                                case StockCst.ChoixLibelleEditionEnum.Code:
                                    req.AppendLine(", DP.Code As LibChampADetailler ");
                                    break;
                                case StockCst.ChoixLibelleEditionEnum.Libelle:
                                    req.AppendLine(", DP.Nom As LibChampADetailler ");
                                    break;
                                case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                                    req.AppendLine(", DP.Code + ' ' + DP.Nom As LibChampADetailler ");
                                    break;
                            }
                            if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotId).GroupBy)
                            {
                                stbGroupBy.AppendLine(virgule + "STCTE.DepotId ");
                                virgule = ",";
                                stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotId).GroupBy = true;
                            }
                            NombreLigneGroupement = 1;
                        }
                    }
                    // When no depot detail took the pair, the product becomes the detail field.
                    // For example, DetailArticle with no TriParDepot moves the counter from -2 to
                    // 2.
                    if (options.EditionSimplifiee == true
                        && (NombreLigneGroupement == 0
                            || NombreLigneGroupement == -2))
                    {
                        NombreLigneGroupement = 2;
                        req.AppendLine(", STCTE.ProduitId As CleChampAComparer ");
                        string strLibellePlus = string.Empty;
                        if (millesimesafficher)
                        {
                            // The millesime code is appended to the article label only for
                            // products of type 'V' whose MI.Code is present and not '9999'. ISNULL
                            // maps a null code to '9999', so a null code also adds no suffix. For
                            // example, P.Code 'ABC' with MI.Code 'X1' gives 'ABC-X1', and the same
                            // product without a millesime gives 'ABC'.
                            reqMillessimePourProduit = " CASE WHEN P.TypeProduitId = 'V' AND ISNULL(MI.Code, '9999') <> '9999' THEN '-'+MI.Code ELSE '' END ";
                            strLibellePlus = "+ " + reqMillessimePourProduit;
                        }
                        // The default case leaves LibChampADetailler out. The fallback later adds
                        // an empty one.
                        switch (options.ChoixLibArticles)
                        {
                            case StockCst.ChoixLibelleEditionEnum.Code:
                                req.AppendLine(", P.Code " + strLibellePlus + " As LibChampADetailler ");
                                break;
                            case StockCst.ChoixLibelleEditionEnum.Libelle:
                                req.AppendLine(", P.LibelleCourt " + strLibellePlus + " As LibChampADetailler ");
                                break;
                            case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                                req.AppendLine(", P.Code + ' - ' + P.LibelleCourt " + strLibellePlus + " As LibChampADetailler ");
                                break;
                            default:
                                break;
                        }
                    }

                    //  Les libellés utilisés pour le tri par défaut
                    if (options.EditionSimplifiee == true)
                    {
                        // ProduitLib follows ChoixLibArticles. A value not listed selects no
                        // ProduitLib at all.
                        switch (options.ChoixLibArticles)
                        {
                            case StockCst.ChoixLibelleEditionEnum.Code:
                                req.AppendLine(", P.Code As ProduitLib ");
                                break;
                            case StockCst.ChoixLibelleEditionEnum.Libelle:
                                req.AppendLine(", P.LibelleCourt As ProduitLib ");
                                break;
                            case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                                req.AppendLine(", P.Code + ' - ' + P.LibelleCourt As ProduitLib ");
                                break;
                        }
                    }
                    else
                    {
                        req.AppendLine(", P.LibelleCourt As ProduitLib ");
                    }

                    // P.LibelleCourt is grouped because every ProduitLib variant uses it or
                    // P.Code. P.Code is added only inside this branch, that is, only when
                    // LibelleCourt had not already been grouped, and only when the chosen label
                    // includes the code.
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitLibCourt).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "P.LibelleCourt ");
                        virgule = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitLibCourt).GroupBy = true;
                        if (options.ChoixLibArticles == StockCst.ChoixLibelleEditionEnum.Code || options.ChoixLibArticles == StockCst.ChoixLibelleEditionEnum.CodeLibelle)
                        {
                            if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitCode).GroupBy)
                            {
                                stbGroupBy.AppendLine(virgule + "P.Code ");
                                stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitCode).GroupBy = true;
                            }
                        }
                    }

                    // The product order follows the chosen label: by code for Code and
                    // CodeLibelle, and by short label for Libelle. The flags stop the same column
                    // from being listed twice in ORDER BY.
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitLibCourt).OrderBy)
                    {
                        switch (options.ChoixLibArticles)
                        {
                            case StockCst.ChoixLibelleEditionEnum.Code:
                            case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                                if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitCode).OrderBy)
                                {
                                    stbOrderBy.AppendLine(virgule2 + "P.Code ");
                                    stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitCode).OrderBy = true;
                                }
                                break;
                            case StockCst.ChoixLibelleEditionEnum.Libelle:
                                stbOrderBy.AppendLine(virgule2 + "P.LibelleCourt ");
                                stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitLibCourt).OrderBy = true;
                                break;
                        }
                        virgule2 = ",";
                    }
                    // The Produit join is added here if no earlier block made it. Every column in
                    // this block reads alias P.
                    if (!jointures.Produit)
                    {
                        stbReqJoin.AppendLine(" INNER JOIN GcGestCom.Produit P ON P.DomaineId =STCTE.DomaineId AND P.Id =STCTE.ProduitId ");
                        jointures.Produit = true;
                    }
                    // ProduitId is selected, grouped and ordered, each at most once through its
                    // flags. Because it follows the label in ORDER BY, rows of one product stay
                    // together even when two products share a label.
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitId).Select)
                    {
                        req.AppendLine(", STCTE.ProduitId ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitId).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitId).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "STCTE.ProduitId ");
                        virgule = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitId).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitId).OrderBy)
                    {
                        stbOrderBy.AppendLine(virgule2 + "STCTE.ProduitId ");
                        virgule2 = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.ProduitId).OrderBy = true;
                    }


                    // The millesime suffix is part of a non-aggregated select expression, so it
                    // has to be grouped. It is also ordered, which places a product's lines in the
                    // order of the suffix text.
                    if (!string.IsNullOrEmpty(reqMillessimePourProduit))
                    {
                        stbGroupBy.AppendLine(virgule + reqMillessimePourProduit);
                        virgule = ",";
                        stbOrderBy.AppendLine(virgule2 + " " + reqMillessimePourProduit);
                        virgule2 = ",";
                    }

                }
                // The depot sort joins DP once, selects and groups DP.Code, and orders by code or
                // name depending on ChoixLibDepots.
                if (options.TriParDepot == true)
                {
                    if (!jointures.Depot)
                    {
                        stbReqJoin.AppendLine(" INNER JOIN GcGestCom.Depot DP ON DP.DomaineId = STCTE.DomaineId AND DP.Id = STCTE.DepotId");
                        jointures.Depot = true;
                    }

                    //Code d'un Dépôt / Code du dépot
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotCode).Select)
                    {
                        req.AppendLine(", DP.Code As DepotCode ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotCode).Select = true;
                    }

                    // DP.Nom is grouped only inside this branch, when DP.Code was not yet grouped
                    // and the chosen label uses the name. The label expressions for detail columns
                    // read DP.Nom, which is why it must be grouped here.
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotCode).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "DP.Code ");
                        virgule = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotCode).GroupBy = true;

                        //Libellé du Dépôt / Nom du dépot
                        if (options.ChoixLibDepots == StockCst.ChoixLibelleEditionEnum.CodeLibelle
                            || options.ChoixLibDepots == StockCst.ChoixLibelleEditionEnum.Libelle)
                        {
                            stbGroupBy.AppendLine(virgule + "DP.Nom ");
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotLib).GroupBy = true;
                        }
                    }

                    //Tri
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotCode).OrderBy)
                    {
                        if (options.ChoixLibDepots == StockCst.ChoixLibelleEditionEnum.Code
                         || options.ChoixLibDepots == StockCst.ChoixLibelleEditionEnum.CodeLibelle)
                        {
                            stbOrderBy.AppendLine(virgule2 + "DP.Code ");
                            virgule2 = ",";
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotCode).OrderBy = true;
                        }
                        else if (options.ChoixLibDepots == StockCst.ChoixLibelleEditionEnum.Libelle)
                        {
                            stbOrderBy.AppendLine(virgule2 + "DP.Nom ");
                            virgule2 = ",";
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotLib).OrderBy = true;
                        }
                    }

                    // The depot detail is used again here when the counter is still 0. This
                    // happens only without DetailArticle, because with article detail the counter
                    // has already left 0. This block writes the pair but leaves the counter
                    // unchanged.
                    if (options.EditionSimplifiee == true
                        && NombreLigneGroupement == 0)
                    {
                        req.AppendLine(", STCTE.DepotId As CleChampAComparer ");
                        switch (options.ChoixLibDepots)
                        {
                            case StockCst.ChoixLibelleEditionEnum.Code:
                                req.AppendLine(", DP.Code As LibChampADetailler ");
                                break;
                            case StockCst.ChoixLibelleEditionEnum.Libelle:
                                req.AppendLine(", DP.Nom As LibChampADetailler ");
                                break;
                            case StockCst.ChoixLibelleEditionEnum.CodeLibelle:
                                req.AppendLine(", DP.Code + ' ' + DP.Nom As LibChampADetailler ");
                                break;
                        }
                        if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotId).GroupBy)
                        {
                            stbGroupBy.AppendLine(virgule + "STCTE.DepotId ");
                            virgule = ",";
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.DepotId).GroupBy = true;
                        }
                    }

                }

                //Detail de l'état du stock par lot
                if (options.DetailLot == true)
                {
                    if (!jointures.Lot)
                    {
                        stbReqJoin.AppendLine(" LEFT JOIN GcGestCom.Lot LOT ON LOT.DomaineId =STCTE.DomaineId AND LOT.Id =STCTE.LotId ");
                        jointures.Lot = true;
                    }

                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.NrLot).Select)
                    {
                        req.AppendLine(", LOT.NrLot ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.NrLot).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.NrLot).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "LOT.NrLot ");
                        virgule = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.NrLot).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.NrLot).OrderBy)
                    {
                        stbOrderBy.AppendLine(virgule2 + "LOT.NrLot ");
                        virgule2 = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.NrLot).OrderBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.LotId).Select)
                    {
                        req.AppendLine(", STCTE.LotId ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.LotId).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.LotId).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "STCTE.LotId ");
                        virgule = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.LotId).GroupBy = true;
                    }
                }

                //En édition simplifiée aucune clé de comparaison alors qu'il y a un GROUP BY
                if (options.EditionSimplifiee == true)
                {
                    // The check runs on the SELECT text built so far, so an alias written by any
                    // earlier block counts. The result therefore always carries both
                    // CleChampAComparer and LibChampADetailler, filled with a typed null and an
                    // empty string when no block supplied them.
                    if (!req.ToString().Contains("CleChampAComparer"))
                    {
                        req.AppendLine(", CONVERT(uniqueIdentifier, null) AS CleChampAComparer ");
                    }
                    if (!req.ToString().Contains("LibChampADetailler"))
                    {
                        req.AppendLine(", CONVERT(NVARCHAR(5), '') AS LibChampADetailler ");
                    }

                    // Le champ à détailler est utilisé en implicite lors de l'édition pour faire de l'ordonancement.
                    // Il est donc obligatoire de le reprendre dans l'Order By
                    if (string.IsNullOrEmpty(virgule2) && !string.IsNullOrEmpty(strDetailProduit)) // Le champ de tri est peut être le code : model mode Infocentre ou le champ de tri a été oublié.
                    {
                        stbOrderBy.AppendLine(virgule2 + strDetailProduit);
                        virgule2 = ",";
                    }

                }

                // Colonnes et Jointures spécifiques à l'édition SIMPLIFIEE par article -- typeEdition REGISTRE DES CAVES
                if (options.EditionSimplifiee == true && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.RegistreDesCaves)
                {
                    req.AppendLine(", SUM(STCTE.RecoltesSurPeriodeSelectionnee) AS RecoltesSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.MisesEntreesSurPeriodeSelectionnee) AS MisesEntreesSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.AutresEntreesSurPeriodeSelectionnee) AS AutresEntreesSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.MisesSortiesSurPeriodeSelectionnee) AS MisesSortiesSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.DegustSurPeriodeSelectionnee) AS DegustSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.PertesSurPeriodeSelectionnee) AS PertesSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.TransfDepotSortiesSurPeriodeSelectionnee) AS TransfDepotSortiesSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.VentesFranceSurPeriodeSelectionnee) AS VentesFranceSurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.VentesUESurPeriodeSelectionnee) AS VentesUESurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.VentesHorsUESurPeriodeSelectionnee) AS VentesHorsUESurPeriodeSelectionnee ");
                    req.AppendLine(", SUM(STCTE.AutresSortiesSurPeriodeSelectionnee) AS AutresSortiesSurPeriodeSelectionnee ");

                    //Si on affiche la contre valeur
                    if (options.AvecContreValeur == true)
                    {
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolRecoltesSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolRecoltesSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolMisesEntreesSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolMisesEntreesSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolAutresEntreesSurPeriodeSelectionnee" + strDivisionPar + ")) VolAutresEntreesSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolMisesSortiesSurPeriodeSelectionnee" + strDivisionPar + ")) VolMisesSortiesSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolDegustSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolDegustSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolPertesSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolPertesSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolTransfDepotSortiesSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolTransfDepotSortiesSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolVentesFranceSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolVentesFranceSurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolVentesUESurPeriodeSelectionnee" + strDivisionPar + ")) AS VolVentesUESurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolVentesHorsUESurPeriodeSelectionnee" + strDivisionPar + ")) AS VolVentesHorsUESurPeriodeSelectionnee ");
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolAutresSortiesSurPeriodeSelectionnee" + strDivisionPar + ")) AS VolAutresSortiesSurPeriodeSelectionnee ");

                    }
                }

                // Colonnes et Jointures spécifiques aux États Fiscaux
                if (options.EditionSimplifiee == true && options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.EtatReserveFiscale)
                {
                    req.AppendLine(", SUM(STCTE.QtNuEDateFinAAujourdhui) AS QtNuEDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolNuEDateFinAAujourdhui" + strDivisionPar + ")) AS VolNuEDateFinAAujourdhui ");

                    req.AppendLine(", SUM(STCTE.QtNuSDateFinAAujourdhui) AS QtNuSDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolNuSDateFinAAujourdhui" + strDivisionPar + ")) AS VolNuSDateFinAAujourdhui ");

                    req.AppendLine(", SUM(STCTE.QtNeutreEDateFinAAujourdhui) AS QtNeutreEDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolNeutreEDateFinAAujourdhui" + strDivisionPar + ")) AS VolNeutreEDateFinAAujourdhui ");

                    req.AppendLine(", SUM(STCTE.QtNeutreSDateFinAAujourdhui) As QtNeutreSDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolNeutreSDateFinAAujourdhui" + strDivisionPar + ")) As VolNeutreSDateFinAAujourdhui ");

                    req.AppendLine(", SUM(STCTE.QtNeutreSDateFinAAujourdhui) AS QtNeutreSDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolNeutreSDateFinAAujourdhui" + strDivisionPar + ")) AS VolNeutreSDateFinAAujourdhui ");


                    req.AppendLine(", SUM(STCTE.QtCRDEDateFinAAujourdhui) AS QtCRDEDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolCRDEDateFinAAujourdhui" + strDivisionPar + ")) AS VolCRDEDateFinAAujourdhui ");

                    req.AppendLine(", SUM(STCTE.QtCRDSDateFinAAujourdhui) AS QtCRDSDateFinAAujourdhui ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM(STCTE.VolCRDSDateFinAAujourdhui" + strDivisionPar + ")) AS VolCRDSDateFinAAujourdhui ");

                    string reqParamSousCRD = "";
                    // Utilisation des constantes plutot que des codes en dur
                    reqParamSousCRD = Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + ParametreCst.EtatFiscalLogeCode.SousCRD;
                    // A CASE with no ELSE yields NULL for rows of other states, and SUM ignores
                    // NULLs. For example, rows of 10 under SousCRD and 5 under Neutre give
                    // StockFinCRD 10 and StockFinNeutre 5. A group with no SousCRD row gives NULL,
                    // not 0.
                    req.AppendLine(", SUM( CASE WHEN STCTE.EtatFiscalLogeId =" + reqParamSousCRD + " THEN STCTE.StockFin  END) AS StockFinCRD ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN STCTE.EtatFiscalLogeId =" + reqParamSousCRD + " THEN STCTE.StockFinVol " + strDivisionPar + " END)) AS VolStockFinCRD ");
                    SQLParameterHelper.SqlParameterAjouter(reqParamSousCRD, ParametreCst.EtatFiscalLogeCode.SousCRD, command);

                    reqParamSousCRD = Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + ParametreCst.EtatFiscalLogeCode.Neutre;
                    req.AppendLine(", SUM( CASE WHEN STCTE.EtatFiscalLogeId =" + reqParamSousCRD + " THEN STCTE.StockFin END) AS StockFinNeutre ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN STCTE.EtatFiscalLogeId =" + reqParamSousCRD + " THEN STCTE.StockFinVol " + strDivisionPar + " END)) AS VolStockFinNeutre ");
                    SQLParameterHelper.SqlParameterAjouter(reqParamSousCRD, ParametreCst.EtatFiscalLogeCode.Neutre, command);

                    reqParamSousCRD = Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + ParametreCst.EtatFiscalLogeCode.Aucun;
                    req.AppendLine(", SUM( CASE WHEN STCTE.EtatFiscalLogeId =" + reqParamSousCRD + " THEN STCTE.StockFin END) AS StockFinNu ");
                    req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN STCTE.EtatFiscalLogeId =" + reqParamSousCRD + " THEN STCTE.StockFinVol " + strDivisionPar + " END)) AS VolStockFinNu ");
                    SQLParameterHelper.SqlParameterAjouter(reqParamSousCRD, ParametreCst.EtatFiscalLogeCode.Aucun, command);

                }

                //jointures nécessaires pour les champs avancés
                if (critFiltres.ProduitTypeVA == true)
                {
                    //Produit
                    if (!jointures.Produit)
                    {
                        stbReqJoin.AppendLine(" INNER JOIN GcGestCom.Produit P ON P.DomaineId = STCTE.DomaineId AND P.Id = STCTE.ProduitId ");
                        jointures.Produit = true;
                    }

                    //Conditionnement
                    if (!jointures.Conditionnement)
                    {
                        stbReqJoin.AppendLine(" LEFT JOIN GcGestCom.Produit CONDI ON CONDI.DomaineId = STCTE.DomaineId AND CONDI.Id = STCTE.CondiProduitId ");
                        jointures.Conditionnement = true;
                    }

                    //Millesimes
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.MillesimeId).Select)
                    {
                        req.AppendLine(", STCTE.MillesimeId AS MillesimeId ");
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.MillesimeId).Select = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.MillesimeId).GroupBy)
                    {
                        stbGroupBy.AppendLine(virgule + "STCTE.MillesimeId ");
                        virgule = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.MillesimeId).GroupBy = true;
                    }
                    if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.MillesimeId).OrderBy)
                    {
                        stbOrderBy.AppendLine(virgule2 + "STCTE.MillesimeId ");
                        virgule2 = ",";
                        stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.MillesimeId).OrderBy = true;
                    }

                    //Condi
                    if (options.EditionSimplifiee == true && options.EditionJournal == true)
                    {
                        if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.CondiId).Select)
                        {
                            req.AppendLine(", STCTE.CondiProduitId AS CondiProduitId ");
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.CondiId).Select = true;
                        }
                        if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.CondiId).GroupBy)
                        {
                            stbGroupBy.AppendLine(virgule + "STCTE.CondiProduitId ");
                            virgule = ",";
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.CondiId).GroupBy = true;
                        }
                        if (!stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.CondiId).OrderBy)
                        {
                            stbOrderBy.AppendLine(virgule2 + "STCTE.CondiProduitId ");
                            virgule2 = ",";
                            stockResultatChampRequete.Champ(ImpressionStockDAL.NomChampAvanceEnum.CondiId).OrderBy = true;
                        }

                        // CU is a LEFT JOIN, so rows without a cuvée are kept and the cuvée CASEs
                        // return NULL for them.
                        if (!jointures.Cuvee)
                        {
                            stbReqJoin.AppendLine(" LEFT JOIN GcGestCom.Cuvee CU ON CU.DomaineId = STCTE.DomaineId AND CU.Id = STCTE.CuveeId ");
                            jointures.Cuvee = true;
                        }

                        string strReq;
                        // The parameter name is the TypeProduitId parameter text with the
                        // product-type constant appended. Its value is bound once, and all six
                        // CASE expressions below refer to it.
                        string paramProdVin = ParametresSQLProduit.TypeProduit.TypeProduitId?.ToString() + "_" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                        SQLParameterHelper.SqlParameterAjouter(paramProdVin, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, command);

                        //Cuvee
                        strReq = " CASE P.TypeProduitId  WHEN " + paramProdVin + " THEN CU.Libelle  ELSE '' END ";
                        req.AppendLine(", " + strReq + " AS CuveeLibFamVA ");
                        stbGroupBy.AppendLine(virgule + strReq + " ");
                        virgule = ",";

                        strReq = " CASE P.TypeProduitId  WHEN " + paramProdVin + " THEN CU.Code  ELSE '' END ";
                        req.AppendLine(", " + strReq + " AS CuveeCodeFamVA ");
                        stbGroupBy.AppendLine(virgule + strReq + " ");
                        virgule = ",";
                        stbOrderBy.AppendLine(virgule2 + strReq + " ");
                        virgule2 = ",";

                        //Condi
                        strReq = " CASE P.TypeProduitId  WHEN " + paramProdVin + " THEN CONDI.LibelleCourt  ELSE '' END";
                        req.AppendLine(", " + strReq + " AS CondiLibFamVA ");
                        stbGroupBy.AppendLine(virgule + strReq + " ");
                        virgule = ",";

                        strReq = " CASE P.TypeProduitId  WHEN " + paramProdVin + " THEN CONDI.Code  ELSE '' END";
                        req.AppendLine(", " + strReq + " AS CondiCodeFamVA ");
                        stbGroupBy.AppendLine(virgule + strReq + " ");
                        virgule = ",";
                        stbOrderBy.AppendLine(virgule2 + strReq + " ");
                        virgule2 = ",";

                        // The CAST in the ELSE branch gives both branches a decimal type, and the
                        // uniqueidentifier CAST below does the same for the id column. Each CASE
                        // therefore has one well-defined type for grouping.
                        strReq = " CASE P.TypeProduitId  WHEN " + paramProdVin + " THEN CONDI.Volume  ELSE CAST(0 AS DECIMAL(15,4)) END";
                        req.AppendLine(", " + strReq + " AS CondiVolumeFamVA ");
                        stbGroupBy.AppendLine(virgule + strReq + " ");
                        virgule = ",";

                        //Cuvee/Condi
                        strReq = " CASE P.TypeProduitId  WHEN " + paramProdVin + " THEN STCTE.CuveeId  ELSE CAST(NULL AS uniqueidentifier) END";
                        req.AppendLine(", " + strReq + " AS CuveeIdFamVA ");
                        stbGroupBy.AppendLine(virgule + strReq + " ");
                        virgule = ",";
                    }
                }
            }

            /////////// Construction de la jointure avec le detail des mouvements
            if (options.EditionJournal == true)
            {
                string reqJoint = ConstruitReqResultatJoinDetailMvt(options, critFiltres, stockPeriodeTable, estRegistreCaveAutonome, command);

                // The ON expression pairs STCTE with D according to stockPeriodeIdJointure. When
                // the helper returns nothing, the comma form is used. That form is a cross join,
                // so every stock row is paired with every movement row.
                string reqJoinOn = ReqResultatJointureStockOnExpression("STCTE", "D", stockPeriodeIdJointure);

                if ((!string.IsNullOrEmpty(reqJoinOn)))
                {
                    stbReqJoin.AppendLine(" LEFT JOIN ( " + reqJoint + " ) D ON " + reqJoinOn + " ");
                }
                else
                {
                    stbReqJoin.AppendLine(", ( " + reqJoint + " ) D");
                }

                //Jointure sur la nature du mouvement (pour avoir le libelle en complément)
                if (!jointures.NatureMvt)
                {
                    // The movement nature table is joined only when NatureMvtLibMvt is among the
                    // journal complement fields, and at most once through its flag.
                    if (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.NatureMvtLibMvt) != -1)
                    {
                        stbReqJoin.AppendLine(" LEFT JOIN GcGestCom.MvtStockNature NAT ON D.MvtStockNatureId =NAT.Id ");
                        jointures.NatureMvt = true;
                    }
                }

                //Jointure sur la table TIERS si affichage du client ou du fournisseur
                if ((stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.ClientCode) != -1)
                 || (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.ClientId) != -1)
                 || (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.ClientNom) != -1)
                 || (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.FournisseurCode) != -1)
                 || (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.FournisseurId) != -1)
                 || (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.FournisseurNom) != -1))
                {
                    //Jointure sur la table des tiers
                    stbReqJoin.AppendLine(StockResultatJointure.DonnerJointureTiers(jointures));
                    if ((stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.ClientNom) != -1)
                     || (stockResultatChampRequete.ListeChampsComplementJournal.IndexOf(NomChampAvanceEnum.FournisseurNom) != -1))
                    {
                        if (!jointures.TiersDescription)
                        {
                            //Jointure sur la description des tiers
                            stbReqJoin.AppendLine(StockResultatJointure.DonnerJointureTiersDescription(jointures));
                        }
                    }
                }



                //Quantite en entrée
                string paramMvtStockSensEntree = ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName + "_" + StockCst.MvtStockSensCode.Entree;
                req.AppendLine(", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Quantite END )  As QuantiteMvtEntree ");

                //LAP  
                if (UniteLAPObligatoire(critFiltres, options))
                {
                    // The LAP volume of a movement is computed from that movement's own Volume and
                    // Degre, then cast to DECIMAL(19,8).
                    req.AppendLine(", CAST(SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN (D.Volume * D.Degre / 100) END )  AS DECIMAL(19,8)) As VolumeLAPMvtEntree ");
                }

                //Contre valeur
                if (options.AvecContreValeur == true)
                {
                    // This mirrors the stock converted columns, but the alcohol branch computes
                    // D.Volume * D.Degre / 100 directly. strDivisionPar cannot be used there
                    // because its alcohol fragment names STCTE.Degre, not the movement's degree.
                    if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeEnLitre)
                    {
                        if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeAlcoolique)
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Volume " + strDivisionPar + " END ))  As VolumeMvtEntree ");
                        }
                        else
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Volume * D.Degre / 100 END ))  As VolumeMvtEntree ");
                        }
                    }
                    else
                    {
                        //Identique à la quantité à dessein, par volume en litre on a la quantité
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Quantite  END ))  As VolumeMvtEntree ");
                    }
                }

                //Contre valeur des totaux avancés
                if (options.ContreValeurTotauxAvances.HasValue == true)
                {
                    // The totals unit follows the same three branches, using the totals fragment
                    // for the units that are neither litres nor alcohol.
                    if (options.ContreValeurTotauxAvances.Value != StockCst.VolAExprimerEnum.VolumeEnLitre)
                    {
                        if (options.ContreValeurTotauxAvances.Value != StockCst.VolAExprimerEnum.VolumeAlcoolique)
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Volume " + strDivisionParTotauxAvances + " END ))  As VolumeMvtTotalEntree ");
                        }
                        else
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Volume * D.Degre / 100 END ))  As VolumeMvtTotalEntree ");
                        }
                    }
                    else
                    {
                        //Identique à la quantité à dessein, par volume en litre on a la quantité
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensEntree + " THEN D.Quantite END ))  As VolumeMvtTotalEntree ");
                    }
                }

                // The entry parameter is bound only after all entry columns are written. Its name
                // must stay identical to the text used in those CASE expressions.
                SQLParameterHelper.SqlParameterAjouter(paramMvtStockSensEntree, StockCst.MvtStockSensCode.Entree, command);

                //Quantite en sortie
                string paramMvtStockSensortie = ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName + "_" + StockCst.MvtStockSensCode.Sortie;
                // Exit columns repeat the entry pattern with the exit direction code and their own
                // parameter.
                req.AppendLine(", SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Quantite END )  As QuantiteMvtSortie ");

                //LAP  
                if (UniteLAPObligatoire(critFiltres, options))
                {
                    req.AppendLine(", CAST(SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN (D.Volume * D.Degre / 100) END )  AS DECIMAL(19,8)) As VolumeLAPMvtSortie ");
                }

                // VolumeMvtSortie
                if (options.AvecContreValeur == true)
                {
                    if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeEnLitre)
                    {
                        if (options.ContreValeurAExprimer != StockCst.VolAExprimerEnum.VolumeAlcoolique)
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ",SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Volume " + strDivisionPar + " END ))  As VolumeMvtSortie ");
                        }
                        else
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ",SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Volume * D.Degre / 100 END ))  As VolumeMvtSortie ");
                        }
                    }
                    else
                    {
                        //Identique à la quantité à dessein, par volume en litre on a la quantité
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ",SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Quantite  END ))  As VolumeMvtSortie ");
                    }
                }

                //VolumeMvtTotalSortie
                if (options.ContreValeurTotauxAvances.HasValue == true)
                {
                    if (options.ContreValeurTotauxAvances.Value != StockCst.VolAExprimerEnum.VolumeEnLitre)
                    {
                        if (options.ContreValeurTotauxAvances.Value != StockCst.VolAExprimerEnum.VolumeAlcoolique)
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ",SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Volume " + strDivisionParTotauxAvances + " END ))  As VolumeMvtTotalSortie ");
                        }
                        else
                        {
                            req.AppendLine(", CONVERT(" + strTypeTriplet + ",SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Volume * D.Degre / 100 END ))  As VolumeMvtTotalSortie ");
                        }
                    }
                    else
                    {
                        //Identique à la quantité à dessein, par volume en litre on a la quantité
                        req.AppendLine(", CONVERT(" + strTypeTriplet + ",SUM( CASE WHEN D.MvtStockSensId = " + paramMvtStockSensortie + " THEN D.Quantite  END ))  As VolumeMvtTotalSortie ");
                    }
                }

                // The exit parameter is bound the same way as the entry one, with a name distinct
                // from it, so both can be on the same command.
                SQLParameterHelper.SqlParameterAjouter(paramMvtStockSensortie, StockCst.MvtStockSensCode.Sortie, command);

                //Date et origine pour les lignes détaillées en édition simplifiée
                if (options.EditionSimplifiee == true)
                {
                    //Date du mouvement
                    req.AppendLine(", D.Dt as DateMvtStock ");
                    //Nature du mouvement
                    req.AppendLine(", D.MvtStockNatureId ");
                    //N° de piece du mouvement
                    req.AppendLine(", D.NrPiece ");
                    //Commentaire du mouvement
                    req.AppendLine(", D.Commentaire ");
                    //L'Origine de création du mouvement. Soit le NrPiece si >0 soit la valeur du commentaire s'il ya pas de NrPiece
                    req.AppendLine(",  CASE"
                                      + "    WHEN (D.NrPiece = 0) THEN D.Commentaire"
                                      + "    WHEN (D.NrPiece <> 0) THEN CONVERT(nvarchar(30),D.NrPiece)"
                                      + "  END AS Origine ");

                    //GRoup By
                    stbGroupBy.AppendLine(virgule + "D.Dt ");
                    // The separator becomes ", " here. It is non-empty, so the GROUP BY clause is
                    // still emitted at the end.
                    virgule = ", ";
                    stbGroupBy.AppendLine(virgule + "D.MvtStockNatureId ");
                    stbGroupBy.AppendLine(virgule + "D.NrPiece ");
                    stbGroupBy.AppendLine(virgule + "D.Commentaire ");

                    //Order by
                    stbOrderBy.AppendLine(virgule2 + "D.Dt ");
                    virgule2 = ", ";
                    stbOrderBy.AppendLine(virgule2 + "D.MvtStockNatureId ");
                    stbOrderBy.AppendLine(virgule2 + "D.NrPiece ");
                    stbOrderBy.AppendLine(virgule2 + "D.Commentaire ");
                }

            }


            //Jointures et champ supplémentaires pour l'édition avancée
            if (options.EditionAvancee)
            {
                List<NomChampAvanceEnum> lstChamps = new List<NomChampAvanceEnum>();

                for (int i = 0; i < 2; i++)
                {
                    lstChamps.Clear();

                    if (i == 0)
                    {
                        //Info pour le tri
                        if (options.CritereTri != null)
                        {
                            lstChamps.AddRange(options.CritereTri);
                        }
                    }
                    else
                    {
                        //Info pour les champs complémentaires
                        lstChamps.AddRange(stockResultatChampRequete.ListeChamps);
                    }

                    ParametreRequeteChampStockAvance paramReqChampStockAvance =
                        new ParametreRequeteChampStockAvance(options, critFiltres, command);

                    foreach (NomChampAvanceEnum zChampAvance in lstChamps)
                    {
                        paramReqChampStockAvance.ChampAvance = zChampAvance;

                        // ConstruireReqResultatStockBlocAvance appends to all four buffers and
                        // updates both separators by ref. The shared flags let it skip work
                        // already done. A false result ends only the current pass, and the second
                        // pass still runs after a break in the first.
                        if (ConstruireReqResultatStockBlocAvance(
                            paramReqChampStockAvance,
                            jointures,
                            stockResultatChampRequete,
                            req,
                            stbReqJoin,
                            stbGroupBy,
                            ref virgule,
                            stbOrderBy,
                            ref virgule2) == false)
                        {
                            break;
                        }
                    }
                }
            }

            //FROM - Base des calculs
            req.AppendLine(" FROM StockPeriode STCTE WITH (NOLOCK) ");

            //JOINTURE
            req.AppendLine(stbReqJoin.ToString());

            //GROUP BY
            if (!string.IsNullOrEmpty(virgule))
            {
                req.AppendLine(stbGroupBy.ToString());
            }

            // ORDER BY is written only when an item was added. A bare " ORDER BY " would be
            // invalid SQL.
            if (!string.IsNullOrEmpty(virgule2))
            {
                req.AppendLine(stbOrderBy.ToString());
            }

            // The returned text relies on the parameters added to command along the way, and on
            // the @PAYSID and @LANGUEID values the caller supplies for the unit label.
            return req.ToString();
        }
    }

}
