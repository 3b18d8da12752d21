/*
 * Computes stock positions at a past date by running hand-built T-SQL against the stock views. The
 * current stock from GCGestCom.VueProduitStock is combined by UNION ALL with the movements of
 * GCGestCom.VueSituationStockPhysique dated after the target date, with entries negated and exits
 * added, and the whole is then summed. Private builders return SQL fragments and parameter lists,
 * and their placeholder names must match what the public methods bind. Each query method opens its
 * own GCDataAccessSession over the BusinessResult it receives or creates, and calls Complete only
 * while that result reports success. Wine rows are then reconciled through StockRules and
 * VinAlcRules so that volume, degree and pure-alcohol volume agree, and several compta matière
 * variants delegate query building to MvtComptaMatDAL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.Progiciel.Data.SqlClient;
using ParametresSQL = Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// DAL calcul de stock
    /// </summary>
    public static class CalculStockDAL
    {
        /// <summary>
        /// Calcule le stock de fin pour l'inventaire
        /// </summary>
        /// <returns>résultat du calcul</returns>
        public static System.Collections.Generic.List<CalculStockResultat> CalculerStockFinPourInventaire(CalculStockOptions options, BusinessResult br)
        {
            List<CalculStockResultat> stocks = new List<CalculStockResultat>();
            List<SqlParameter> listeParametres = new List<SqlParameter>();
            // The SQL is built before any session opens, and building also fills listeParametres.
            // The WHERE builder runs once per union branch and adds @DOMAINEID and possibly
            // @DETENTIONDROITID, checking for an existing entry first so each appears once.
            // CalculStockRules contributes its own parameters too. The whole list is bound after
            // the fixed parameters below.
            StringBuilder sql = ConstruireRequetePourInventaire(options, listeParametres);
            // The query runs only if br already reports success on entry. Otherwise the empty list
            // is returned and no session is opened, so a caller cannot tell an empty stock from a
            // skipped query without looking at br.
            if (br.IsSuccess)
            {
                // The session is tied to br, so errors raised while creating or executing the
                // command are expected to be recorded in br rather than thrown. The success test
                // before Complete relies on that.
                using (var session = new GCDataAccessSession(br, typeof(CalculStockDAL)))
                {
                    using (var command = session.CreateSqlCommand(sql.ToString()))
                    {
                        // Filtres
                        if (options.Filtres.Produits.Count > 0)
                        {
                            // Filter lists are sent as table parameters only when they hold
                            // entries. This mirrors the builder, which emits INNER JOIN @PDTIDS,
                            // @STEIDS or @DPTIDS only for those lists, so a table parameter and
                            // its join always come as a pair. The final false argument is passed
                            // unchanged for all three lists.
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(options.Filtres.Produits, command, "@PDTIDS", false);
                        }
                        if (options.Filtres.Societes.Count > 0)
                        {
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(options.Filtres.Societes, command, "@STEIDS", false);
                        }
                        if (options.Filtres.Depots.Count > 0)
                        {
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(options.Filtres.Depots, command, "@DPTIDS", false);
                        }
                        // @DT_FIN is the cut-off. The movement branch keeps only rows whose Dt is
                        // strictly after it and reverses them, so the sums describe the stock as
                        // it stood at that instant.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", options.Filtres.DtFin));
                        // This binds the entry sense code, which the SQL uses to negate later
                        // entries and keep later exits positive. Example: with a current stock of
                        // 100, an entry of 30 and an exit of 10 after DtFin give 100 + (-30) + 10
                        // = 80 at DtFin.
                        command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                        // @TYPEPRODUITVRAC and @UNITESTOCKVO feed the GestionStockLot CASE. A
                        // product of the vrac type stocked in the volume unit takes the family's
                        // StockDetailLotVrac, and a vrac product in any other unit takes
                        // StockDetailLotTirBou. Every other product keeps its own GestionStockLot.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITVRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKVO", StockCst.UniteStockCode.Volume));
                        // These are the parameters collected while the text was built, with the
                        // domain, the optional detention and those returned by CalculStockRules.
                        // Binding them here keeps the text builders free of any command object.
                        if (listeParametres.Count > 0)
                        {
                            foreach (SqlParameter parametre in listeParametres)
                            {
                                command.Parameters.Add(parametre);
                            }
                        }

                        using (var result = command.ExecuteReader())
                        {
                            // The SELECT list changes with the regroupements and the article type.
                            // The column names are therefore read once from the schema table and
                            // handed to the factory, which reads only the columns that exist in
                            // this particular result.
                            List<string> colonnes = result.GetSchemaTable().Rows.Cast<DataRow>().Select(r => (string)r["ColumnName"]).ToList();
                            while (result.Read())
                            {
                                // Each row becomes one CalculStockResultat. The wine-specific
                                // fields are completed inside the factory before the result is
                                // added.
                                var valeur = FabriqueCalculStockResultat(result, colonnes);
                                if (valeur != null)
                                {
                                    stocks.Add(valeur);
                                }
                            }
                        }
                    }
                    // Complete is skipped when executing or reading has recorded an error in br,
                    // so the session then ends without being completed.
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return stocks;
        }

        /// <summary>
        /// Construit la requête SQL selon les critères de regroupement et retour la liste des paramètres supplémentaires passés à la requête
        /// </summary>
        /// <param name="options">options</param>
        /// <param name="listeParametres">retourne la liste des paramètres supplémentaires passés à la requête</param>
        /// <returns>requête SQL</returns>
        private static StringBuilder ConstruireRequetePourInventaire(CalculStockOptions options, List<SqlParameter> listeParametres)
        {
            // Récupération des paramètres d'entrées
            bool regrouperParFamPdt = options.Regroupements.Contains(StockCst.StockCritereRegroupementEnum.FamPdtId);
            bool regrouperParVinAlc = options.Regroupements.Contains(StockCst.StockCritereRegroupementEnum.VinAlcId);
            // When products are filtered, the @PDTIDS join already narrows the rows. The flag also
            // switches the HAVING visibility rule to the wider P.Visibilite<>2 test.
            bool avecFiltreProduits = options.Filtres.Produits.Count > 0;
            // Construction du SQL
            StringBuilder sb = new StringBuilder();
            // For wine inventories a temporary table is filled first. For each product family of
            // the domain it holds the result of GCComptaMat.EstConcerneParAlcoolPur on the
            // family's VinAlc, which is null when the family has none. It must come before the
            // SELECT because the movement branch joins #TableTempFamPdt. The IF OBJECT_ID guard
            // drops a table left on the same connection, which would otherwise make SELECT INTO
            // fail.
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                sb.Append("IF OBJECT_ID('tempdb..#TableTempFamPdt') IS NOT NULL DROP Table #TableTempFamPdt SELECT fp.DomaineId, fp.Id, (SELECT GCComptaMat.EstConcerneParAlcoolPur(va.TypeVinAlcId, va.QualiteAlcId, va.DRMDematLibelleFiscalId)) AS EstConcerneParAlcoolPur INTO #TableTempFamPdt FROM GCGestCom.FamPdt fp LEFT JOIN GCComptaMat.VinAlc va ON fp.DomaineId = va.DomaineId AND fp.VinAlcId = va.Id WHERE fp.DomaineId = @DOMAINEID ");
            }

            // The outer SELECT reads the union A and returns the grouping fields, product type and
            // visibility, and the summed quantity, followed by the type-specific columns. Each
            // non-aggregated expression here needs an identical counterpart in the GROUP BY built
            // further down.
            sb.Append("SELECT ");
            if (regrouperParFamPdt)
            {
                sb.Append("P.FamPdtId,");
            }
            if (regrouperParVinAlc)
            {
                sb.Append("F.VinAlcId,");
            }
            // The grouping fields come out prefixed with A. When FamPdtId or VinAlcId is in the
            // list, it has already been emitted just above from P or F.
            sb.Append(DonnerSelectionChamps(options.Regroupements, "A"));
            sb.Append(",P.TypeProduitId,P.Visibilite,SUM(A.Quantite) AS QtStockFin ");
            sb.Append(",CASE P.TypeProduitId WHEN @TYPEPRODUITVRAC THEN CASE A.UniteStockId WHEN @UNITESTOCKVO THEN F.StockDetailLotVrac ELSE F.StockDetailLotTirBou END  ELSE P.GestionStockLot END AS GestionStockLot ");
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                sb.Append(",V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId, V.EstMillesime, C.Volume as Centilisation,C.EstLoge ");
                // The degree prefers the value carried by A. When A.Degre is null, product type
                // 'V' takes the vintage degree from VM for a vintage VinAlc, falling back to
                // DegreNonMillesime when no VM row matches. A non-vintage VinAlc takes
                // DegreNonMillesime directly, and other types take P.Degre or 0.
                // ConstruireSelectionDegreCentilisation repeats this expression for the GROUP BY,
                // and the two must stay identical.
                sb.Append(",CONVERT(DECIMAL(15, 4), ISNULL(A.Degre,CASE P.TypeProduitId WHEN 'V' THEN CASE V.EstMillesime WHEN 1 THEN ISNULL(VM.Degre, V.DegreNonMillesime) ELSE V.DegreNonMillesime END ELSE ISNULL(P.Degre, 0) END)) AS Degre ");
                // Volume and pure-alcohol volume are summed over both union branches, so they too
                // are values at DtFin rather than current values.
                sb.Append(", SUM(A.Volume) as VolStockFin, SUM(A.VolumeAP) as VolAPStockFin ");
            }
            else
            {
                // For dry goods the product's own Volume is returned as the centilisation and its
                // capsule colour is carried along. Both are repeated in the GROUP BY.
                sb.Append(",P.Volume as Centilisation, P.CouleurCapsuleId ");
            }
            sb.Append(",E.QuantiteColis ");
            sb.Append(",P.UniteStockId ");
            // This is the first branch of subquery A: the current physical stock per grouping key,
            // read straight from VueProduitStock. It is filtered by the same domain and detention
            // clause as the movement branch.
            sb.Append("FROM (");
            sb.Append("SELECT ");
            sb.Append(DonnerSelectionChamps(options.Regroupements, "VPS"));
            sb.Append(",VPS.QuantitePhysique as Quantite");
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                sb.Append(", VPS.Volume, VPS.VolumeAP ");
                // ISNULL turns a missing stock degree into 0 here. For rows of this branch the
                // outer ISNULL(A.Degre, ...) therefore yields 0, and its fallback chain is never
                // reached.
                sb.Append(", ISNULL(CONVERT(DECIMAL(15, 4), VPS.Degre),0) as Degre ");
            }
            sb.Append(" FROM GCGestCom.VueProduitStock VPS ");
            StringBuilder clauseWhere = ConstruireClauseWherePourInventaire(options, listeParametres, "VPS");
            // The clause built for alias VPS always holds at least the domain test and ends with a
            // space. That trailing space keeps the following UNION ALL apart from the last
            // condition.
            if (clauseWhere.Length > 0) sb.AppendFormat("WHERE {0}", clauseWhere);
            // UNION ALL pairs columns by position, so both branches must produce the same fields
            // in the same order. These are the grouping fields and Quantite, plus, for wine,
            // Volume, VolumeAP and Degre. A column added to one branch under the Vin test must be
            // added to the other at the same place.
            sb.Append("UNION ALL ");
            sb.Append("SELECT ");
            sb.Append(DonnerSelectionChamps(options.Regroupements, "VMVT"));
            // The movement branch undoes every movement dated after DtFin. Entries are negated,
            // all other senses stay positive, and the results are summed per grouping key.
            sb.Append(",SUM(CASE WHEN MvtStockSensId=@MVTSTOCKSENSID THEN -Quantite ELSE Quantite END) as Quantite ");
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                sb.Append(",SUM(CASE WHEN MvtStockSensId=@MVTSTOCKSENSID THEN -VMVT.Volume ELSE VMVT.Volume END) as Volume ");
                // The pure-alcohol volume of each movement is Volume × Degre / 100, with the same
                // sign rule. Example: an entry of 100 at degree 12 after DtFin contributes -(100 ×
                // 12) / 100 = -12 to VolumeAP.
                sb.Append(",SUM(CASE WHEN MvtStockSensId=@MVTSTOCKSENSID THEN ((-VMVT.Volume * VMVT.Degre) / 100) ELSE ((VMVT.Volume * VMVT.Degre) / 100) END) as VolumeAP ");
                // The movement's own degree is kept only when the product is of the vrac type, its
                // conditioning is marked EstLoge, and its family is flagged in #TableTempFamPdt.
                // Every other movement takes the product degree or 0. The vrac code is
                // concatenated into the text as a quoted literal taken from
                // ParametreCst.TypeProduit.ProduitVinAlcVrac.
                sb.Append(@", CONVERT(DECIMAL(15, 4), CASE WHEN (p.TypeProduitId = '" + ParametreCst.TypeProduit.ProduitVinAlcVrac + "' AND c.EstLoge = 1 AND ttfp.EstConcerneParAlcoolPur = 1) ");
                sb.Append(@" THEN VMVT.Degre ELSE ISNULL(p.Degre, 0) END) as Degre ");
            }
            sb.Append("FROM GCGestCom.VueSituationStockPhysique VMVT ");
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                // These joins exist to evaluate that degree CASE. Being INNER joins, they drop
                // movements whose conditioning or product row is absent, or whose family has no
                // row in the temporary table.
                sb.Append("INNER JOIN GCGestCom.Produit c ON c.DomaineId = VMVT.DomaineId and c.Id = VMVT.CondiProduitId ");
                sb.Append("INNER JOIN GCGestCom.Produit p ON p.DomaineId = VMVT.DomaineId AND p.Id = VMVT.ProduitId ");
                sb.Append("INNER JOIN #TableTempFamPdt ttfp ON ttfp.DomaineId = p.DomaineId AND ttfp.Id = p.FamPdtId ");
            }
            // The comparison is strict, so movements dated exactly at DtFin stay inside the stock
            // at DtFin and are not reversed.
            sb.Append("WHERE Dt > @DT_FIN ");
            clauseWhere = ConstruireClauseWherePourInventaire(options, listeParametres, "VMVT");
            if (clauseWhere.Length > 0) sb.AppendFormat("AND {0}", clauseWhere);
            // The movement branch groups by the same fields it selects. For wine the degree
            // expression is appended to the GROUP BY as well, so movements with different retained
            // degrees stay in separate rows of A.
            sb.AppendFormat("GROUP BY {0} ", DonnerSelectionChamps(options.Regroupements, "VMVT"));
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                sb.Append(@", CONVERT(DECIMAL(15, 4), CASE WHEN (p.TypeProduitId = '" + ParametreCst.TypeProduit.ProduitVinAlcVrac + "' AND c.EstLoge = 1 AND ttfp.EstConcerneParAlcoolPur = 1) ");
                sb.Append(@" THEN VMVT.Degre ELSE ISNULL(p.Degre, 0) END) ");
            }
            // A is joined back to its product, to the family F and to the packaging product E,
            // which supplies QuantiteColis. The lot L is also joined for the lot visibility test
            // in HAVING. LEFT joins keep the rows whose family, packaging or lot is absent.
            sb.Append(") AS A ");
            sb.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = @DOMAINEID AND P.Id=A.ProduitId ");
            sb.Append("LEFT JOIN GCGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id=P.FamPdtId ");
            sb.Append("LEFT JOIN GCGestCom.Produit E ON E.DomaineId = P.DomaineId AND E.Id=P.EmbalProduitId ");
            sb.Append("LEFT JOIN GCGestCom.Lot L ON L.DomaineId = P.DomaineId AND L.Id=A.LotId ");
            if (options.Filtres.TypeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                // VinAlc is INNER joined, so wine inventories exclude rows whose family has no
                // VinAlc, even though F itself is LEFT joined. VM is matched on the row's vintage
                // and feeds the degree fallback, and C is the conditioning product that gives
                // Centilisation and EstLoge.
                sb.Append("INNER JOIN GCComptaMat.VinAlc V ON V.DomaineId = F.DomaineId AND V.Id=F.VinAlcId ");
                sb.Append("LEFT JOIN GCComptaMat.VinEtAlcoolMillesime VM ON VM.DomaineId=V.DomaineId AND VM.VinAlcId=V.Id AND VM.MillesimeId=A.MillesimeId ");
                sb.Append("LEFT JOIN GCGestCom.Produit C ON C.DomaineId=F.DomaineId AND C.Id=A.CondiProduitId ");
            }

            // Filtres : INNER JOIN
            if (avecFiltreProduits) sb.Append(" INNER JOIN @PDTIDS PDTIDS ON PDTIDS.Id = A.ProduitId ");
            // SocieteId and DepotId are written without an alias, so each name has to resolve to a
            // single column among the joined sources.
            if (!options.Filtres.Societes.IsNullOrEmpty()) sb.Append(" INNER JOIN @STEIDS STEIDS ON STEIDS.Id = SocieteId ");
            if (!options.Filtres.Depots.IsNullOrEmpty()) sb.Append(" INNER JOIN @DPTIDS DPTIDS ON DPTIDS.Id=DepotId ");

            // @TYPEFAMPDTID limits families to one type. The CalculStockRules call right after
            // receives sb, so any condition it appends lands between this WHERE and the GROUP BY,
            // and the parameters it returns join listeParametres.
            sb.Append("WHERE F.DomaineId=@DOMAINEID AND F.TypeFamPdtId=@TYPEFAMPDTID ");

            //Filtres
            listeParametres.AddRange(CalculStockRules.DonnerListeParamSelonTypePdtReqInventaire(options.Filtres, sb));

            // The GROUP BY repeats every non-aggregated expression of the outer SELECT in the same
            // form. It also adds L.Visibilite, which is not selected but is tested in HAVING.
            sb.Append("GROUP BY ");
            if (regrouperParFamPdt)
            {
                sb.Append("P.FamPdtId,");
            }
            if (regrouperParVinAlc)
            {
                sb.Append("F.VinAlcId,");
            }
            sb.Append(DonnerSelectionChamps(options.Regroupements, "A") + " ");
            sb.Append(",P.TypeProduitId, P.Visibilite, L.Visibilite ");
            sb.Append(",CASE P.TypeProduitId WHEN @TYPEPRODUITVRAC THEN CASE A.UniteStockId WHEN @UNITESTOCKVO THEN F.StockDetailLotVrac ELSE F.StockDetailLotTirBou END  ELSE P.GestionStockLot END ");
            // This emits the GROUP BY counterpart of the type-specific columns selected near the
            // top; the wine degree expression must match the SELECT text character for character.
            sb.Append(ConstruireSelectionDegreCentilisation(options.Filtres.TypeArticles));
            sb.Append(",E.QuantiteColis ");
            sb.Append(",P.UniteStockId ");
            // A lot passes the visibility test when there is no lot row or when its visibility is
            // 0.
            string visibiliteProduitLot = "L.Visibilite IS NULL OR L.Visibilite=0";
            string visibiliteProduitSiAucunProduitFiltre = ConstruireHavingVisibiliteProduit(options, avecFiltreProduits);

            // A group is kept when its summed quantity is not zero. A zero group survives only if
            // it is in the product's own stock unit, passes the product visibility rule, and
            // either has no lot or has a lot with visibility 0. Example: with no product filter, a
            // zero sum in the product's unit at Visibilite 0 with no lot is kept. The same row at
            // Visibilite 1 is kept only when ArtNonVisibles is set.
            sb.AppendFormat("HAVING (SUM(A.Quantite)<>0 OR ((P.UniteStockId = A.UniteStockId) AND ({0}) AND ({1})) )", visibiliteProduitSiAucunProduitFiltre, visibiliteProduitLot);
            return sb;
        }


        /// <summary>
        /// CONSTRUIRE SELECTION DEGRE ET CENTILISATION
        /// </summary>
        /// <param name="typeArticles"></param>
        /// <returns></returns>
        private static string ConstruireSelectionDegreCentilisation(StockCst.StockTypeArticleEnum typeArticles)
        {
            // This returns the GROUP BY counterpart of the type-specific SELECT columns. For wine
            // that is every column the degree expression reads, followed by the expression copied
            // verbatim; for dry goods it is the product volume and capsule colour. Any edit to the
            // SELECT side in ConstruireRequetePourInventaire needs the same edit here, or SQL
            // Server rejects the query over an ungrouped column.
            StringBuilder sb = new StringBuilder();
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                sb.Append(",V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId, C.Volume,C.EstLoge,ISNULL(P.Degre, 0),V.EstMillesime,V.DegreNonMillesime,VM.Degre ");
                sb.Append(",CONVERT(DECIMAL(15, 4), ISNULL(A.Degre,CASE P.TypeProduitId WHEN 'V' THEN CASE V.EstMillesime WHEN 1 THEN ISNULL(VM.Degre, V.DegreNonMillesime) ELSE V.DegreNonMillesime END ELSE ISNULL(P.Degre, 0) END))");
            }
            else
            {
                sb.Append(",P.Volume, P.CouleurCapsuleId ");
            }

            // The leading comma in each fragment lets the caller append it directly after the
            // previous GROUP BY term.
            return sb.ToString();
        }

        /// <summary>
        /// CONSTRUIRE HAVING VISIBILITE PRODUIT
        /// </summary>
        /// <param name="options"></param>
        /// <param name="filtreProduits"></param>
        /// <returns></returns>
        private static string ConstruireHavingVisibiliteProduit(CalculStockOptions options, bool filtreProduits)
        {
            // This builds the product visibility part of the HAVING. With no product filter and
            // ArtNonVisibles false it gives 'P.Visibilite=0 ', and with ArtNonVisibles true it
            // gives 'P.Visibilite=0 OR P.Visibilite=1 '. With a product filter it gives
            // 'P.Visibilite<>2 ' whatever ArtNonVisibles says. The caller wraps the result in
            // parentheses, which keeps the OR from spreading into the rest of the HAVING.
            string visibiliteProduitSiAucunProduitFiltre = string.Empty;
            if (filtreProduits)
            {
                // Il y a un filtre Produit donc toute la requete est deja filtrée
                visibiliteProduitSiAucunProduitFiltre = "P.Visibilite<>2 ";
            }
            else
            {
                // Pas de filtre produits donc base sur l'affichage des articles non visibles
                visibiliteProduitSiAucunProduitFiltre = "P.Visibilite=0 ";
                if (options.ArtNonVisibles) visibiliteProduitSiAucunProduitFiltre += "OR P.Visibilite=1 ";
            }
            return visibiliteProduitSiAucunProduitFiltre;
        }

        /// <summary>
        /// Construit la clause WHERE pour le calcul stock
        /// </summary>
        /// <param name="options">options</param>
        /// <param name="listeParametres">paramètres sql à compléter</param>
        /// <param name="aliasTable">nom de la colonne qui joue le rôle de "DomaineId" (attention : si null, la colonne sera directement "DomaineId" sans le nom de la table)</param>
        /// <returns>clause where</returns>
        private static StringBuilder ConstruireClauseWherePourInventaire(CalculStockOptions options, List<SqlParameter> listeParametres, string aliasTable)
        {
            // This builds one branch filter: the domain test qualified by the alias, or bare when
            // the alias is null or empty, plus an optional detention test. It is called once per
            // union branch with the same listeParametres, so parameters are added only when
            // missing.
            StringBuilder clause = new StringBuilder();
            if (!string.IsNullOrEmpty(aliasTable))
            {
                clause.AppendFormat(CultureInfo.InvariantCulture, "{0}.DomaineId=@DOMAINEID ", aliasTable);
            }
            else
            {
                clause.Append("DomaineId=@DOMAINEID ");
            }

            // @DOMAINEID is added only if no parameter of that name is in the list yet, compared
            // ignoring case. The second call, for the movement branch, therefore reuses the
            // parameter added by the first call.
            if (listeParametres.FirstOrDefault(param => string.Equals(ParametresSQLCommun.Domaine.DomaineId.ParameterName, param.ParameterName, StringComparison.OrdinalIgnoreCase)) == null)
                listeParametres.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));

            // The detention filter applies only when exactly one detention code is selected.
            // Example: one code gives 'AND (DetentionDroitId=@DETENTIONDROITID) ' bound to that
            // code, while zero or two codes add no condition, so every detention is included.
            if (options.Filtres.DetentionsDroit.Count == 1)
            {
                if (clause.Length == 0)
                {
                    clause.Append("(");
                }
                else
                {
                    clause.Append("AND (");
                }
                clause.AppendFormat("DetentionDroitId={0} ", "@DETENTIONDROITID");
                // The existing-parameter check here is ordinal and case-sensitive, so the second
                // branch reuses the value bound for the first.
                if (!listeParametres.Any(p => p.ParameterName.Equals("@DETENTIONDROITID", StringComparison.Ordinal)))
                    listeParametres.Add(SqlParameterHelper.GetParameter("@DETENTIONDROITID", options.Filtres.DetentionsDroit.First()));
                clause.Append(") ");
            }
            return clause;
        }

        /// <summary>
        /// Donne une chaine avec les champs selon la liste des critères retournée
        /// </summary>
        /// <param name="regroupements">regroupements</param>
        /// <param name="aliasTable">nom de la table des champs dans la requête SQL (par exemple "A")</param>
        /// <returns>les champs séparés par une virgule</returns>
        private static string DonnerSelectionChamps(List<StockCst.StockCritereRegroupementEnum> regroupements, string aliasTable)
        {
            // This turns the regroupement list into a comma-separated field list, using each enum
            // member's name as the column name and the alias as prefix. FamPdtId and VinAlcId are
            // skipped because the outer query takes them from P and F. Example: members FamPdtId,
            // M1 and M2 with alias 'A' give 'A.M1,A.M2', and an empty list gives an empty string.
            // Fields follow list order, so the same list yields matching SELECT and GROUP BY text.
            var champs = string.Empty;
            if (!string.IsNullOrEmpty(aliasTable))
            {
                champs = aliasTable + ".";
            }
            var champs2 = new List<string>();
            foreach (StockCst.StockCritereRegroupementEnum regroup in regroupements)
            {
                if (regroup != StockCst.StockCritereRegroupementEnum.FamPdtId && regroup != StockCst.StockCritereRegroupementEnum.VinAlcId)
                {
                    champs2.Add(champs + regroup.ToString());
                }
            }
            return string.Join(",", champs2);
        }

        /// <summary>
        /// Crée un résultat de calcul de stock depuis un dataReader
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="colonnes">liste des noms de colonnes</param>
        /// <returns>résultat du calcul de stock</returns>
        private static CalculStockResultat FabriqueCalculStockResultat(IDataReader reader, List<string> colonnes)
        {
            // A result is filled only from the columns present in colonnes, so one factory serves
            // every combination of regroupements and article type. Fields whose column is absent
            // keep the object's defaults. Each read passes its own fallback value: Guid.Empty,
            // null, 0, false or an empty string depending on the field.
            CalculStockResultat result = new CalculStockResultat();
            if (colonnes.Contains("SocieteId"))
            {
                result.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "SocieteId", Guid.Empty);
            }
            if (colonnes.Contains("ProduitId"))
            {
                result.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "ProduitId", Guid.Empty);
            }
            if (colonnes.Contains("TypeProduitId"))
            {
                result.TypeProduitId = LectureEtConversionDonnees.LitDataReader<string>(reader, "TypeProduitId", "");
            }
            if (colonnes.Contains("GestionStockLot"))
            {
                result.GestionStockLot = LectureEtConversionDonnees.LitDataReader<bool>(reader, "GestionStockLot", false);
            }
            if (colonnes.Contains("Visibilite"))
            {
                result.Visibilite = LectureEtConversionDonnees.LitDataReader<int>(reader, "Visibilite", 0);
            }
            if (colonnes.Contains("DepotId"))
            {
                result.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "DepotId", Guid.Empty);
            }
            if (colonnes.Contains("FamPdtId"))
            {
                result.FamPdtId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "FamPdtId", null);
            }
            if (colonnes.Contains("VinAlcId"))
            {
                result.VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "VinAlcId", null);
            }
            if (colonnes.Contains("CondiProduitId"))
            {
                // The result property names differ from the column names in three cases:
                // CondiProduitId fills CondiId, QuantiteColis fills QtColis further down, and
                // EstLoge fills CondiLoge.
                result.CondiId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CondiProduitId", null);
            }
            if (colonnes.Contains("QtStockFin"))
            {
                // The summed quantity is rounded through MathHelper.ArrondirDouble before being
                // stored. The zero test in FabriqueCalculStockResultatVinAlc later compares this
                // rounded value.
                result.QtStockFin = MathHelper.ArrondirDouble(LectureEtConversionDonnees.LitDataReader<Double>(reader, "QtStockFin", 0));
            }
            if (colonnes.Contains("UniteStockId"))
            {
                result.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(reader, "UniteStockId", string.Empty);
            }
            if (colonnes.Contains("CuveeId"))
            {
                result.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CuveeId", null);
            }
            if (colonnes.Contains("MillesimeId"))
            {
                result.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MillesimeId", null);
            }
            if (colonnes.Contains("EmplacementId"))
            {
                result.EmplacementId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmplacementId", null);
            }
            if (colonnes.Contains("LotId"))
            {
                result.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "LotId", null);
            }
            if (colonnes.Contains("EmbalProduitId"))
            {
                result.EmbalProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmbalProduitId", null);
            }
            if (colonnes.Contains("DetentionDroitId"))
            {
                result.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(reader, "DetentionDroitId", null);
            }
            if (colonnes.Contains("EtatFiscalLogeId"))
            {
                result.EtatFiscalLogeId = LectureEtConversionDonnees.LitDataReader<string>(reader, "EtatFiscalLogeId", null);

            }

            if (colonnes.Contains("Centilisation"))
            {
                // Centilisation is what lets FabriqueCalculStockResultatVinAlc derive volumes.
                // When this column is absent, no wine volume or degree is computed for the row.
                result.Centilisation = LectureEtConversionDonnees.LitDataReader<decimal?>(reader, "Centilisation", null);

            }
            if (colonnes.Contains("QuantiteColis"))
            {
                result.QtColis = LectureEtConversionDonnees.LitDataReader<double>(reader, "QuantiteColis", 0);
            }
            if (colonnes.Contains("EstLoge"))
            {
                result.CondiLoge = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstLoge", false);
            }
            if (colonnes.Contains("CouleurCapsuleId"))
            {
                result.CouleurCapsuleId = LectureEtConversionDonnees.LitDataReader<string>(reader, "CouleurCapsuleId", string.Empty);
            }


            // Valeurs par défaut pour les colonnes non récupérées
            if (string.IsNullOrEmpty(result.EtatFiscalLogeId))
            {
                // The inventory SELECT contains EtatFiscalLogeId only when it is a grouping field.
                // A null or empty value is therefore replaced by the 'Aucun' code, so every result
                // carries a defined fiscal state.
                result.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
            }

            // Colonnes liées à VinAlc
            FabriqueCalculStockResultatVinAlc(reader, result);

            return result;
        }

        /// <summary>
        /// Crée un résultat de calcul de stock depuis un dataReader (partie VinAlc)
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="result">résultat du calcul de stock à alimenter</param>
        private static void FabriqueCalculStockResultatVinAlc(IDataReader reader, CalculStockResultat result)
        {
            // The wine columns are read only when a VinAlcId was read, which needs VinAlcId among
            // the regroupements. TypeVinAlcId, QualiteAlcId, EstMillesime and
            // DRMDematLibelleFiscalId are selected only by the wine form of the query.
            if (result.VinAlcId != null) // on ne les récupère que si on en a besoin
            {
                result.TypeVinAlcId = LectureEtConversionDonnees.LitDataReader<int?>(reader, "TypeVinAlcId", null);
                result.QualiteAlcId = LectureEtConversionDonnees.LitDataReader<string>(reader, "QualiteAlcId", null);
                result.EstMillesime = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstMillesime", false);
                // The fiscal label is not stored on the result. It is kept only as an input to the
                // pure-alcohol test below.
                string drmFiscalId = LectureEtConversionDonnees.LitDataReader<string>(reader, "DRMDematLibelleFiscalId", null);

                // Volumes and degree are derived only when both a centilisation and a stock unit
                // are known, because the quantity-to-volume conversion below needs both. Otherwise
                // the result keeps only its quantity and descriptors.
                if ((result.Centilisation != null) && !(string.IsNullOrEmpty(result.UniteStockId)))
                {
                    result.VolStockFin = MathHelper.ArrondirDecimal(LectureEtConversionDonnees.LitDataReader<decimal?>(reader, "VolStockFin", null));
                    result.Degre = Convert.ToDouble(LectureEtConversionDonnees.LitDataReader<decimal?>(reader, "Degre",null),CultureInfo.InvariantCulture);

                    // flag alcool pur

                    bool estConcerneParAlcoolPur = result.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(result.TypeVinAlcId.Value, result.QualiteAlcId, drmFiscalId);

                    // For pure-alcohol products the summed VolAPStockFin is read. A quantity that
                    // MathHelper.IsDoubleNull reports as null at the AlcoolFort number of
                    // significant decimals is then set to 0, which zeroes the volumes in the step
                    // below.
                    if (estConcerneParAlcoolPur)
                    {
                        result.VolAlcPurStockFin = MathHelper.ArrondirDecimal(Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double?>(reader, "VolAPStockFin", null),CultureInfo.InvariantCulture));
                        if (MathHelper.IsDoubleNull(result.QtStockFin, StockCst.NbDecimalesSignificatif.AlcoolFort))
                        {
                            result.QtStockFin = 0;
                        }
                        // Calcul du degré du vrac selon la régle : VolumeAP/Volume si le condi est vrac seulement
                        if (ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC == result.TypeProduitId)
                        {
                            // For a vrac product with both volumes known, the degree is recomputed
                            // from the summed volumes and replaces the SQL degree. Other
                            // pure-alcohol products keep the degree from the query.
                            if (result.VolAlcPurStockFin != null && result.VolStockFin != null)
                                result.Degre = StockRules.CalculerDegre(result.VolStockFin.Value, result.VolAlcPurStockFin.Value);
                        }
                    }
                    if (result.Degre == null)
                    {
                        // The degree is defaulted to 0 so that the .Value access in the conversion
                        // branch below cannot fail.
                        result.Degre = 0;
                    }

                    // Calcul du Volume Final si egale a 0
                    if (result.QtStockFin == 0)
                    {
                        // A zero quantity forces the volume to 0, and for pure-alcohol products
                        // the pure-alcohol volume as well, whatever the summed columns said. The
                        // conversion below therefore never runs on a zero quantity.
                        result.VolStockFin = 0;
                        if (estConcerneParAlcoolPur) result.VolAlcPurStockFin = 0;
                    }
                    else
                    {
                        BusinessResult val;
                        // The volume is recomputed from quantity, stock unit, centilisation and
                        // colis count, with empty strings for the two string arguments. When the
                        // conversion succeeds and differs from the SQL sum, the converted volume
                        // wins. For pure-alcohol products that are not vrac, the pure-alcohol
                        // volume is then rederived from it and the degree, while a vrac product
                        // keeps its summed VolAPStockFin. A failed conversion leaves the SQL
                        // values untouched.
                        var vol = StockRules.ConvQtStockVersVolume(result.QtStockFin, result.UniteStockId, result.Centilisation.Value, "", result.QtColis,"", out val);
                        if (val.IsSuccess && result.VolStockFin != vol)
                        {
                            result.VolStockFin = vol;
                            if (estConcerneParAlcoolPur && ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC != result.TypeProduitId) result.VolAlcPurStockFin = StockRules.ConvVolumeVersVolAlcPur(result.VolStockFin.Value, result.Degre.Value);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Donner le stock de debut d'exercice
        /// </summary>
        /// <param name="exercice"></param>
        /// <param name="criteresPmpa"></param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="br"></param>
        /// <returns>Quantité</returns>
        public static double DonnerQtStockDebutExercice(Exercice exercice, CriteresCalculPMPA criteresPmpa, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            // The stock at the start of an exercise is the stock at the end date of the previous
            // one. When there is no previous exercise, the stock at the day before this exercise's
            // start date is used instead.
            double result = 0;
            Exercice exercicePrec = ExerciceDAL.DonnerExercicePrecedent(exercice, br);
            if (exercicePrec != null)
            {
                result = DonnerQtStockPourDateDonnee(exercicePrec.DtFin, criteresPmpa, paramStockPhyBtParFisca, br);
            }
            else
            {
                result = DonnerQtStockPourDateDonnee(exercice.DtDebut.AddDays(-1), criteresPmpa, paramStockPhyBtParFisca, br);
            }
            return result;
        }
		
        /// <summary>
        /// Donne la quantité de stock physique/fini pour une date donnée
        /// </summary>
        /// <param name="date">date cible</param>
        /// <param name="criteresPmpa">critère de calcule du PMPA/PUMP</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="br">objet retour</param>
        /// <returns></returns>
        public static double DonnerQtStockPourDateDonnee(DateTime date, CriteresCalculPMPA criteresPmpa, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            // A single WHERE clause is built for the PMPA criteria and reused textually in both
            // union branches. Domain, product, company and depot are always required.
            // Conditioning, vintage, cuvée and fiscal state are added only when given, so an empty
            // value means no filter on that field rather than a match on null.
            double result = 0;
            StringBuilder clauseWhere = new StringBuilder();
            List<SqlParameter> parametres = new List<SqlParameter>();

            clauseWhere.Append("DomaineId=@DOMAINEID AND ProduitId=@PRODUITID AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID ");
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.ProduitsId.ParameterName, criteresPmpa.ProduitId));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Societe.SocieteId.ParameterName, criteresPmpa.SocieteId));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Depot.DepotId.ParameterName, criteresPmpa.DepotId));

            if (!criteresPmpa.CondiProduitId.IsNullOrEmpty())
            {
                clauseWhere.Append(" AND CondiProduitId=@CONDIPRODUITID ");
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, criteresPmpa.CondiProduitId));
            }
            if (!criteresPmpa.MillesimeId.IsNullOrEmpty())
            {
                clauseWhere.Append(" AND MillesimeId=@MILLESIMEID ");
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.Millesime.MillesimeId.ParameterName, criteresPmpa.MillesimeId));
            }
            if (!criteresPmpa.CuveeId.IsNullOrEmpty())
            {
                clauseWhere.Append(" AND CuveeId=@CUVEEID ");
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Cuvees.CuveesId.ParameterName, criteresPmpa.CuveeId));
            }
            // The fiscal state filter needs both the paramStockPhyBtParFisca flag and a non-empty
            // state on the criteria. This is the same pairing DonnerSommeQtEntree uses.
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(criteresPmpa.EtatFiscalLogeId))
            {
                clauseWhere.Append(" AND EtatFiscalLogeId=@ETATFISCALLOGEID ");
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, criteresPmpa.EtatFiscalLogeId));
            }

            StringBuilder requete = new StringBuilder();
            // The query returns the current stock plus the reversal of all movements after the
            // date, as one number. Example: a current stock of 40 and an entry of 15 after the
            // date give 40 - 15 = 25. When no row matches at all, SUM yields NULL and the 0
            // fallback passed when reading applies.
            requete.Append("SELECT SUM(Quantite) AS QtStockFin ");
            requete.Append("FROM (");
            requete.Append("SELECT QuantitePhysique as Quantite FROM GCGestCom.VueProduitStock VPS ");
            requete.AppendFormat("WHERE {0}", clauseWhere);
            requete.Append("UNION ALL ");
            requete.Append("SELECT SUM(CASE WHEN MvtStockSensId=@MVTSTOCKSENSID THEN -Quantite ELSE Quantite END) as Quantite ");
            requete.Append("FROM GCGestCom.VueSituationStockPhysique VMVT ");
            // The clause has no alias, so its column names refer to whichever view each branch
            // reads. Only movements strictly after the date are reversed.
            requete.Append("WHERE Dt > @DT_FIN AND ");
            requete.Append(clauseWhere);
            requete.Append(") AS A ");

            using (var session = new Common.GCDataAccessSession(br, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    // The date and the entry sense code are bound here, while the keys come from
                    // parametres. The sense code decides the sign of each reversed movement.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", date));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                    if (parametres.Count > 0)
                    {
                        foreach (SqlParameter parametre in parametres)
                        {
                            command.Parameters.Add(parametre);
                        }
                    }
                    using (DataAccessReaderResult resultReader = command.ExecuteReader())
                    {
                        if (resultReader.Read())
                        {
                            // The outer SUM always returns exactly one row, so a single Read is
                            // enough.
                            result = LectureEtConversionDonnees.LitDataReader<double>(resultReader, "QtStockFin", 0);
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
		
        /// <summary>
        /// Donne le stock par degre pour une saisie dans l'inventaire
        /// </summary>
        /// <param name="ligneInventaire">ligne d'inventaire</param>
        /// <param name="mvtStockIdAInclure">id du mouvement de stock à inclure dans le calcul</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="br">objet retour</param>
        /// <returns></returns>
        public static List<CalculStockResultat> DonnerStockFinParDegre(InventaireDetail ligneInventaire, Guid mvtStockIdAInclure, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            List<CalculStockResultat> stocks = new List<CalculStockResultat>();
            // The article type depends only on whether the inventory line has a VinAlcId. Wine
            // lines get volume, pure-alcohol and degree columns, and other lines only quantities.
            var typeArticles = !ligneInventaire.VinAlcId.IsNullOrEmpty() ? StockCst.StockTypeArticleEnum.Vin : StockCst.StockTypeArticleEnum.Sec;
            // estCondiVrac is passed as true, so the clause never adds the @DEGREINVENTAIRE test.
            // Every degree of the line's product is returned, with one row per distinct DegreMoyen
            // for wine.
            StringBuilder clauseWhereVue = DonnerClauseWherePourDonnerStockFin(ligneInventaire, "Vue", paramStockPhyBtParFisca, true);
            StringBuilder selectie = new StringBuilder();
            // The outer query returns one row per product and, for wine, per DegreMoyen, along
            // with the vintage-aware default degree and the summed volumes. The inner A columns
            // are ProduitId, MillesimeId, DegreMoyen and Quantite, then Volume and VolumeAP for
            // wine, in the same order in both branches.
            selectie.Append("SELECT A.ProduitId, P.TypeProduitId, SUM(Quantite) AS QtStockFin, F.VinAlcId, V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId, E.QuantiteColis ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append(",CASE P.TypeProduitId WHEN @TYPEPRODUITVRAC THEN CASE V.EstMillesime WHEN 1 THEN ISNULL(VM.Degre, V.DegreNonMillesime) ELSE V.DegreNonMillesime END ELSE P.Degre END AS Degre, A.DegreMoyen ");
                selectie.Append(", SUM(A.Volume) as VolStockFin, SUM(A.VolumeAP) as VolAPStockFin ");
            }
            selectie.Append("FROM (");
            // For current stock, DegreMoyen is the average degree implied by the stock's volumes,
            // and 0 when Volume is 0. Example: VolumeAP 24 on Volume 200 gives 24 × (100 / 200) =
            // 12.
            selectie.Append("SELECT Vue.ProduitId, Vue.MillesimeId,  CASE Vue.Volume WHEN 0 THEN 0 ELSE Vue.VolumeAP*(100/Vue.Volume)END as DegreMoyen, Vue.QuantitePhysique as Quantite ");

            if (typeArticles == StockCst.StockTypeArticleEnum.Vin) selectie.Append(",Vue.Volume, Vue.VolumeAP ");

            selectie.Append(" FROM GCGestCom.VueProduitStock Vue ");
            // INNER joins on FamPdt and VinAlc keep only stock whose family has a VinAlc. They
            // also supply V.EstMillesime and F.StockDetailCuvee to the clause, which is built with
            // alias Vue, so TypeProduitId is read from the view in this branch.
            selectie.Append(" INNER JOIN GCGestCom.FamPdt F on F.DomaineId=Vue.DomaineId AND F.Id = Vue.FamPdtId ");
            selectie.Append(" INNER JOIN GCComptaMat.VinAlc V on V.DomaineId=F.DomaineId AND V.Id = F.VinAlcId ");
            selectie.AppendFormat("WHERE {0}", clauseWhereVue);
            selectie.Append("UNION ALL ");
            // In the movement branch each movement's own degree serves as DegreMoyen. Movements
            // are grouped per product, vintage and degree before being merged with the stock rows.
            selectie.Append("SELECT Vue.ProduitId, Vue.MillesimeId, Vue.Degre as DegreMoyen");
            selectie.Append(",SUM(CASE WHEN Vue.MvtStockSensId=@MVTSTOCKSENSID THEN -Vue.Quantite ELSE Vue.Quantite END) as Quantite ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append(",SUM(CASE WHEN Vue.MvtStockSensId=@MVTSTOCKSENSID THEN -Vue.Volume ELSE Vue.Volume END) as Volume ");
                selectie.Append(",SUM(CASE WHEN Vue.MvtStockSensId=@MVTSTOCKSENSID THEN ((-Vue.Volume * Vue.Degre) / 100) ELSE ((Vue.Volume * Vue.Degre) / 100) END) as VolumeAP ");
            }
            selectie.Append("FROM GCGestCom.VueSituationStockPhysique Vue ");
            selectie.Append("INNER JOIN GCGestCom.Produit P on P.DomaineId=Vue.DomaineId AND P.Id = Vue.ProduitId ");
            selectie.Append("INNER JOIN GCGestCom.FamPdt F on F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId ");
            selectie.Append("INNER JOIN GCComptaMat.VinAlc V on V.DomaineID = F.DomaineId AND V.Id = F.VinAlcId ");
            // The movement whose id is mvtStockIdAInclure is reversed together with the later
            // ones, even when its own date is not after the inventory date.
            selectie.Append("WHERE (Vue.Dt > @DT_FIN OR Vue.MvtStockId = @MVTSTOCKID) AND ");
            // The same clause is rebuilt with alias P, because this branch reads TypeProduitId
            // from the joined product rather than the view.
            selectie.Append(DonnerClauseWherePourDonnerStockFin(ligneInventaire, "P", paramStockPhyBtParFisca, true));
            selectie.Append(" GROUP BY Vue.ProduitId, Vue.MillesimeId, Vue.Degre");
            selectie.Append(") AS A ");
            selectie.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = @DOMAINEID AND P.Id=A.ProduitId ");
            selectie.Append("LEFT JOIN GCGestCom.FamPdt F ON F.DomaineId=P.DomaineId AND F.Id=P.FamPdtId ");
            selectie.Append("LEFT JOIN GCComptaMat.VinAlc V ON V.DomaineId=F.DomaineId AND V.Id=F.VinAlcId ");
            selectie.Append("LEFT JOIN GCGestCom.Produit E ON E.DomaineId=P.DomaineId AND E.Id=P.EmbalProduitId ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append("LEFT JOIN GCComptaMat.VinEtAlcoolMillesime VM on VM.DomaineId=V.DomaineId AND VM.VinAlcId=V.Id and VM.MillesimeId=A.MillesimeId ");
            }
            // The GROUP BY lists each non-aggregate that is selected. For wine it adds the columns
            // read by the degree CASE and DegreMoyen, which is what splits the result by degree.
            selectie.Append("GROUP BY A.ProduitId,P.TypeProduitId,F.VinAlcId,V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId, E.QuantiteColis ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
                selectie.Append(",P.Degre,V.EstMillesime,V.DegreNonMillesime,VM.Degre, A.DegreMoyen ");
            using (var session = new Common.GCDataAccessSession(br, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(selectie.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", ligneInventaire.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITVRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                    // Four fixed parameters are bound first, then those for the line's optional
                    // fields. The clause builder and RetounerParametresSQLPourDonnerStockFin apply
                    // the same emptiness tests, so each placeholder in the text gets its
                    // parameter.
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@MVTSTOCKID", mvtStockIdAInclure));

                    List<SqlParameter> parametres = RetounerParametresSQLPourDonnerStockFin(ligneInventaire, paramStockPhyBtParFisca);
                    if (parametres.Count > 0)
                    {
                        foreach (SqlParameter parametre in parametres)
                        {
                            command.Parameters.Add(parametre);
                        }
                    }
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            // Each row starts from the inventory line's own keys, unit,
                            // centilisation and degree, so the caller can match it back to the
                            // line. Only the quantity, colis count, product type and wine
                            // descriptors come from the row.
                            CalculStockResultat stock = new CalculStockResultat();
                            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
                            {
                                // For wine lines the volumes start at 0. The pure-alcohol volume
                                // is initialised only when the line itself carries one, so it
                                // stays null otherwise unless the pure-alcohol branch sets it.
                                stock.VolStockFin = 0;
                                if (ligneInventaire.VolAlcPurInventaire != null)
                                {
                                    stock.VolAlcPurStockFin = 0;
                                }
                            }
                            stock.Centilisation = ligneInventaire.Centilisation;
                            stock.UniteStockId = ligneInventaire.UniteStockId;
                            stock.Degre = ligneInventaire.DegreInventaire;
                            stock.QtStockFin = 0;
                            stock.SocieteId = ligneInventaire.SocieteId;
                            stock.DepotId = ligneInventaire.DepotId;
                            stock.ProduitId = ligneInventaire.ProduitId;
                            if (!string.IsNullOrEmpty(ligneInventaire.DetentionDroitId))
                            {
                                stock.DetentionDroitId = ligneInventaire.DetentionDroitId;
                            }
                            // Without paramStockPhyBtParFisca the fiscal state is set to the
                            // 'Aucun' code. This matches the default that
                            // FabriqueCalculStockResultat applies.
                            if (paramStockPhyBtParFisca)
                            {
                                stock.EtatFiscalLogeId = ligneInventaire.EtatFiscalLogeId;
                            }
                            else
                            {
                                stock.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                            }
                            if (!ligneInventaire.CuveeId.IsNullOrEmpty())
                            {
                                stock.CuveeId = ligneInventaire.CuveeId;
                            }
                            if (!ligneInventaire.EmplacementId.IsNullOrEmpty())
                            {
                                stock.EmplacementId = ligneInventaire.EmplacementId;
                            }
                            if (!ligneInventaire.CondiProduitId.IsNullOrEmpty())
                            {
                                stock.CondiId = ligneInventaire.CondiProduitId;
                            }
                            if (!ligneInventaire.MillesimeId.IsNullOrEmpty())
                            {
                                stock.MillesimeId = ligneInventaire.MillesimeId;
                            }
                            if (!ligneInventaire.LotId.IsNullOrEmpty())
                            {
                                stock.LotId = ligneInventaire.LotId;
                            }
                            stock.QtStockFin = LectureEtConversionDonnees.LitDataReader<double>(result, "QtStockFin", 0);
                            stock.QtColis = LectureEtConversionDonnees.LitDataReader<double>(result, "QuantiteColis", 0);
                            stock.TypeProduitId = LectureEtConversionDonnees.LitDataReader<string>(result, "TypeProduitId", "");
                            stock.VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid?>(result, "VinAlcId", null);
                            stock.TypeVinAlcId = LectureEtConversionDonnees.LitDataReader<int?>(result, "TypeVinAlcId", null);
                            stock.QualiteAlcId = LectureEtConversionDonnees.LitDataReader<string>(result, "QualiteAlcId", null);
                            if (stock.VinAlcId != null)
                            {
                                // Volumes are handled only for VinAlc rows that have a
                                // centilisation and a unit. Other rows keep the quantity and the
                                // initial zero volumes.
                                if (stock.Centilisation != null && !string.IsNullOrEmpty(stock.UniteStockId))
                                {
                                    stock.VolStockFin = LectureEtConversionDonnees.LitDataReader<decimal?>(result, "VolStockFin", null);

                                    string drmFiscalId = LectureEtConversionDonnees.LitDataReader<string>(result, "DRMDematLibelleFiscalId", null);
                                    bool estConcerneParAlcoolPur = stock.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(stock.TypeVinAlcId.Value, stock.QualiteAlcId, drmFiscalId);

                                    if (estConcerneParAlcoolPur)
                                    {
                                        // For pure-alcohol products the degree is taken from the
                                        // row's DegreMoyen rather than the line's degree. For vrac
                                        // products it is then recomputed from the summed volumes.
                                        stock.Degre = LectureEtConversionDonnees.LitDataReader<double?>(result, "DegreMoyen", null);
                                        // Convert.ToDecimal on a boxed null returns 0, so a
                                        // missing VolAPStockFin becomes 0 rather than null.
                                        stock.VolAlcPurStockFin = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double?>(result, "VolAPStockFin", null),CultureInfo.InvariantCulture);
                                        // Calcul du degré du vrac selon la régle : VolumeAP/Volume si le condi est vrac seulement
                                        if (stock.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                                        {
                                            if (stock.VolAlcPurStockFin != null && stock.VolStockFin != null)
                                                stock.Degre = StockRules.CalculerDegre(stock.VolStockFin.Value, stock.VolAlcPurStockFin.Value);
                                        }
                                    }
                                    // Protection
                                    if (stock.Degre == null)
                                    {
                                        // A product outside the pure-alcohol case keeps the line's
                                        // degree, which may be null. Setting it to 0 lets the
                                        // conversion below use .Value safely.
                                        stock.Degre = 0;
                                    }


                                    BusinessResult val;
                                    // This is the same reconciliation as in
                                    // FabriqueCalculStockResultatVinAlc, without the zero-quantity
                                    // shortcut. The converted volume replaces the summed one when
                                    // the conversion succeeds and differs.
                                    var vol = StockRules.ConvQtStockVersVolume(stock.QtStockFin, stock.UniteStockId, stock.Centilisation.Value, "", stock.QtColis, "", out val);
                                    if (val.IsSuccess && stock.VolStockFin != vol)
                                    {
                                        stock.VolStockFin = vol;
                                        if (estConcerneParAlcoolPur && stock.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC) stock.VolAlcPurStockFin = StockRules.ConvVolumeVersVolAlcPur(stock.VolStockFin.Value, stock.Degre.Value);
                                    }

                                }
                            }
                            // Every row is added, including rows whose quantity sums to zero.
                            stocks.Add(stock);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return stocks;
        }


        /// <summary>
        /// Alimente un champ dans StockFin, prépare le group by si besoin et le retourne. Les StringBuilder sont mis à jour directement.
        /// </summary>
        /// <param name="critereFiltre">Le critère à étudier. Si il est null, on retourne select null as [alias] ...</param>
        /// <param name="nomChamp">Le nom du champ à mettre dans la requête.</param>
        /// <param name="aliasChamp">Alias à affecter au champ dans la requête (critereRegroupement.ToString())</param>
        /// <param name="sbReqSelect">Le StringBuilder à alimenter pour la requête SQL SELECT</param>
        /// <param name="sbReqGroupBy">Le StringBuilder à alimenter pour le GROUP BY d'une requête SQL SELECT</param>
        /// <param name="sbReqMvtSelect">Le StringBuilder à alimenter pour la requête SQL SELECT des mouvements à venir</param>
        /// <param name="sbReqMvtGroupBy">Le StringBuilder à alimenter pour le GROUP BY d'une requête SQL SELECT des mouvements à venir</param>
        private static void DonnerStockFinAjouterChamp(StockCst.CritereConsolidationCalculStock critereFiltre, string nomChamp, string aliasChamp,
            StringBuilder sbReqSelect, StringBuilder sbReqGroupBy, StringBuilder sbReqMvtSelect, StringBuilder sbReqMvtGroupBy)
        {
            // critereFiltre is the consolidation mask already ANDed with one flag, so it is
            // non-zero exactly when that flag was requested. When requested, the expression is
            // selected under the alias and added to both GROUP BY builders. Otherwise NULL is
            // selected under the same alias and nothing is grouped, which merges all values of
            // that field while keeping the column, so both halves and the CTE share one column
            // list.
            string champSql = " AS " + aliasChamp;
            if (critereFiltre != 0)
            {
                sbReqSelect.AppendLine(", " + nomChamp + champSql);
                sbReqGroupBy.AppendLine(", " + nomChamp);

                sbReqMvtSelect.AppendLine(", " + nomChamp + champSql);
                sbReqMvtGroupBy.AppendLine(", " + nomChamp);
            }
            else
            {
                sbReqSelect.AppendLine(", NULL " + champSql);
                sbReqMvtSelect.AppendLine(", NULL " + champSql);
            }
        }

        /// <summary>
        /// Donne le stock final pour une combinaison de list de societé, depot, family
        /// </summary>
        /// <param name="critereConsolidation">Critère de consolidation du résultat du calcul du stock final. Possibilité d'en spécifier plusieurs en les combinant avec un OU binaire.</param>
        /// <param name="dtFin">Date de fin jusqu'à laquelle on calcule le stock.</param>
        /// <param name="filtreListeSocieteId">Null ou Liste Id de societe</param>
        /// <param name="filtreListeDepotId">Null ou Liste Id de depot</param>
        /// <param name="filtreFamPdtId">Null ou Liste Id de famille de produit</param>
        /// <param name="filtreDetentionDroitCode">Null ou Code de détention du droit à filtrer</param>
        /// <param name="filtreEtatFiscalCode">Null ou le code de l'état fiscal à filtrer</param>
        /// <param name="millesimeId">Optionnel, millesime du produit à rechercher</param>
        /// <returns>la liste des stocks finaux correspondant aux critères de consolidation souhaités et celon les critères de filtres précisés</returns>
        public static BusinessResult<List<Stock>> DonnerStockFin(StockCst.CritereConsolidationCalculStock critereConsolidation, DateTime? dtFin, List<Guid> filtreListeSocieteId, List<Guid> filtreListeDepotId, List<Guid> filtreFamPdtId, string filtreDetentionDroitCode, string filtreEtatFiscalCode, Guid? millesimeId)
        {
            // Two SELECTs share the same field list: current stock from VueProduitStock and, when
            // dtFin is given, the reversal of later movements. They are united inside CTE_STOCK
            // and summed again per key. Example: requesting only FiltreSocieteId and
            // FiltreProduitiId, a product holding 50 in each of two depots plus a later entry of
            // 20 gives one row with DepotId NULL and Quantite 50 + 50 - 20 = 80.
            var result = new BusinessResult<List<Stock>>();
            result.Value = new List<Stock>();
            var sbReqStockFin = new StringBuilder();
            var sbReqStockFinGroupBy = new StringBuilder();
            var sbReqMvtStockFin = new StringBuilder();
            var sbReqMvtStockFinGroupBy = new StringBuilder();
            var sbJoin = new StringBuilder();
            string alias;

            using (var session = new GCDataAccessSession(result, typeof(CalculStockDAL)))
            {
                // The command is created with empty text because the statement depends on the
                // filters. Table parameters are attached as the joins are written, and CommandText
                // is assigned once the whole statement is built.
                using (var command = session.CreateSqlCommand(string.Empty))
                {
                    var domaineId = GCService.RenvoyerDomaine();

                    if (filtreFamPdtId != null && filtreFamPdtId.Count > 0)
                    {
                        // Each filter list becomes a table parameter of domain and Guid pairs,
                        // with an INNER JOIN matching both DomainId and Value. The join is added
                        // only for a non-null, non-empty list. The same sbJoin text goes into both
                        // halves, so both are filtered alike.
                        sbJoin.AppendLine("INNER JOIN @LISTEFAMPDTID LISTEFAMPDTID ON LISTEFAMPDTID.DomainId = P.DomaineId AND LISTEFAMPDTID.[Value] = P.FamPdtId ");
                        var listeFamPdtIdParam = new DataAccessTableParameterDomainGuid("@LISTEFAMPDTID");
                        foreach (var famPdtId in filtreFamPdtId)
                        {
                            // Every line carries the current domain, which the join compares with
                            // the product or stock domain.
                            listeFamPdtIdParam.AddLine(domaineId, famPdtId);
                        }
                        command.SetParam(listeFamPdtIdParam);
                    }

                    if (filtreListeSocieteId != null && filtreListeSocieteId.Count > 0)
                    {
                        sbJoin.AppendLine("INNER JOIN @LISTESOCIETEID LISTESOCIETEID ON LISTESOCIETEID.DomainId = S.DomaineId AND LISTESOCIETEID.[Value] = S.SocieteId ");
                        var listeSocieteIdParam = new DataAccessTableParameterDomainGuid("@LISTESOCIETEID");
                        foreach (var societeId in filtreListeSocieteId)
                        {
                            listeSocieteIdParam.AddLine(domaineId, societeId);
                        }
                        command.SetParam(listeSocieteIdParam);
                    }

                    if (filtreListeDepotId != null && filtreListeDepotId.Count > 0)
                    {
                        sbJoin.AppendLine("INNER JOIN @LISTEDEPOTID LISTEDEPOTID ON LISTEDEPOTID.DomainId = S.DomaineId AND LISTEDEPOTID.[Value] = S.DepotId ");
                        var listeDepotIdParam = new DataAccessTableParameterDomainGuid("@LISTEDEPOTID");
                        foreach (var depotId in filtreListeDepotId)
                        {
                            listeDepotIdParam.AddLine(domaineId, depotId);
                        }
                        command.SetParam(listeDepotIdParam);
                    }

                    // S.DomaineId is always the first selected and grouped field. That lets
                    // DonnerStockFinAjouterChamp add every later field with a leading comma.
                    alias = "S.DomaineId";
                    sbReqStockFin.AppendLine("SELECT " + alias);
                    sbReqStockFinGroupBy.AppendLine(alias);
                    sbReqMvtStockFin.AppendLine("SELECT " + alias);
                    sbReqMvtStockFinGroupBy.AppendLine(alias);

                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreSocieteId, "S.SocieteId", "SocieteId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreDepotId, "S.DepotId", "DepotId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreProduitiId, "S.ProduitId", "ProduitId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreEmplacementId, "S.EmplacementId", "EmplacementId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreUniteStockId, "S.UniteStockId", "UniteStockId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreEtatFiscalLogeId, "S.EtatFiscalLogeId", "EtatFiscalLogeId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreDetentionDroitId, "S.DetentionDroitId", "DetentionDroitId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreLotId, "S.LotId", "LotId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    // Vintage, cuvée and conditioning are kept only for products of the vrac type.
                    // For other products the CASE yields NULL, so their rows merge across these
                    // fields even when the flag is set.
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreMillesimeId, "CASE WHEN P.TypeProduitId = @TYPEPRODUITVRAC THEN S.MillesimeId ELSE NULL END", "MillesimeId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreCuveeId, "CASE WHEN P.TypeProduitId = @TYPEPRODUITVRAC THEN S.CuveeId ELSE NULL END", "CuveeId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);
                    DonnerStockFinAjouterChamp(critereConsolidation & StockCst.CritereConsolidationCalculStock.FiltreCondiProduitId, "CASE WHEN P.TypeProduitId = @TYPEPRODUITVRAC THEN S.CondiProduitId ELSE NULL END", "CondiProduitId", sbReqStockFin, sbReqStockFinGroupBy, sbReqMvtStockFin, sbReqMvtStockFinGroupBy);

                    sbReqStockFin.AppendLine(", SUM(S.QuantitePhysique) AS Quantite ");
                    // Volume and VolumeAP are summed only for families with a VinAlc, and other
                    // families contribute 0.0, so dry goods always report zero volumes. The cast
                    // fixes the pure-alcohol precision at DECIMAL(19,8).
                    sbReqStockFin.AppendLine(", SUM(CASE WHEN F.VinAlcId IS NULL THEN 0.0 ELSE S.Volume END) AS Volume ");
                    sbReqStockFin.AppendLine(", CAST(SUM(CASE WHEN F.VinAlcId IS NULL THEN 0.0 ELSE S.VolumeAP END) AS DECIMAL(19,8)) AS VolumeAP ");

                    sbReqStockFin.AppendLine("FROM GCGestCom.VueProduitStock S ");
                    sbReqStockFin.AppendLine("INNER JOIN GCGestCom.Produit P on P.DomaineId=S.DomaineId AND P.Id = S.ProduitId ");
                    sbReqStockFin.AppendLine("INNER JOIN GCGestCom.FamPdt F on F.DomaineId=P.DomaineId AND F.Id = P.FamPdtId ");
                    sbReqStockFin.AppendLine(sbJoin.ToString());
                    sbReqStockFin.AppendLine("LEFT JOIN GCComptaMat.VinAlc V on V.DomaineId=F.DomaineId AND V.Id = F.VinAlcId ");
                    // The optional filters that follow are each placed on their own line and are
                    // mirrored in the movement half.
                    sbReqStockFin.AppendLine("WHERE S.DomaineId = @DOMAINEID");

                    if (!string.IsNullOrEmpty(filtreDetentionDroitCode))
                    {
                        sbReqStockFin.AppendLine("AND S.DetentionDroitId = @DETENTIONDROITID");
                    }

                    if (!string.IsNullOrEmpty(filtreEtatFiscalCode))
                    {
                        sbReqStockFin.AppendLine("AND S.EtatFiscalLogeId = @ETATFISCALLOGEID");
                    }

                    if (!millesimeId.IsNullOrEmpty())
                    {
                        // The vintage filter constrains only vrac products. For any other product
                        // the CASE yields 1 and the row passes.
                        sbReqStockFin.AppendLine("AND CASE WHEN P.TypeProduitId = @TYPEPRODUITVRAC THEN  CASE WHEN S.MillesimeId = @MILLESIMEID THEN 1 ELSE 0 END ELSE 1 END = 1 ");
                    }

                    sbReqStockFin.AppendFormat("GROUP BY {0}", sbReqStockFinGroupBy.ToString());

                    // The usual sign rule applies: movements with the entry sense are subtracted
                    // and all others added. VolumeAP is Volume × Degre / 100 with the same sign,
                    // and it is 0.0 for families without a VinAlc.
                    sbReqMvtStockFin.AppendLine(", SUM(CASE WHEN S.MvtStockSensId=@MVTSTOCKSENSID_E THEN -S.Quantite ELSE S.Quantite END) AS Quantite ");
                    sbReqMvtStockFin.AppendLine(", SUM(CASE WHEN F.VinAlcId IS NULL THEN 0.0 ELSE S.Volume *                   CASE WHEN S.MvtStockSensId=@MVTSTOCKSENSID_E THEN -1 ELSE 1 END END) AS Volume ");
                    sbReqMvtStockFin.AppendLine(", SUM(CASE WHEN F.VinAlcId IS NULL THEN 0.0 ELSE (S.Volume * S.Degre / 100) * CASE WHEN S.MvtStockSensId=@MVTSTOCKSENSID_E THEN -1 ELSE 1 END END) AS VolumeAP ");

                    sbReqMvtStockFin.AppendLine("FROM GCGestCom.VueSituationStockPhysique S ");
                    sbReqMvtStockFin.AppendLine("INNER JOIN GCGestCom.Produit P on P.DomaineId=S.DomaineId AND P.Id = S.ProduitId ");
                    sbReqMvtStockFin.AppendLine("INNER JOIN GCGestCom.FamPdt F on F.DomaineId=P.DomaineId AND F.Id = P.FamPdtId ");
                    sbReqMvtStockFin.AppendLine(sbJoin.ToString());
                    sbReqMvtStockFin.AppendLine("LEFT JOIN GCComptaMat.VinAlc V on V.DomaineId=F.DomaineId AND V.Id = F.VinAlcId ");
                    // Only movements strictly after @DT_FIN are read. When dtFin is null this half
                    // is still built but left out of the statement below, and @DT_FIN is never
                    // bound.
                    sbReqMvtStockFin.Append("WHERE S.DomaineId = @DOMAINEID AND S.Dt > @DT_FIN  ");

                    if (!string.IsNullOrEmpty(filtreDetentionDroitCode))
                    {
                        sbReqMvtStockFin.AppendLine("AND S.DetentionDroitId = @DETENTIONDROITID");
                    }

                    if (!string.IsNullOrEmpty(filtreEtatFiscalCode))
                    {
                        sbReqMvtStockFin.AppendLine("AND S.EtatFiscalLogeId = @ETATFISCALLOGEID");
                    }

                    if (!millesimeId.IsNullOrEmpty())
                    {
                        sbReqMvtStockFin.AppendLine("AND CASE WHEN P.TypeProduitId = @TYPEPRODUITVRAC THEN  CASE WHEN S.MillesimeId = @MILLESIMEID THEN 1 ELSE 0 END ELSE 1 END = 1 ");
                    }

                    sbReqMvtStockFin.AppendFormat("GROUP BY {0}", sbReqMvtStockFinGroupBy.ToString());

                    // Without dtFin the result is the current stock from VueProduitStock alone.
                    if (dtFin != null)
                    {
                        sbReqStockFin.AppendLine("UNION ALL ");
                        sbReqStockFin.AppendLine(sbReqMvtStockFin.ToString());
                    }

                    StringBuilder result2 = new StringBuilder();
                    // The outer query groups by all twelve columns that each half selects. Every
                    // field added through DonnerStockFinAjouterChamp must therefore use one of
                    // these alias names, and renaming an alias there means renaming it here.
                    result2.AppendLine("WITH CTE_STOCK AS (");
                    result2.AppendLine(sbReqStockFin.ToString());
                    result2.AppendLine(") ");
                    result2.AppendLine("SELECT ");
                    result2.AppendLine("DomaineId, SocieteId, DepotId, EmplacementId, ProduitId, UniteStockId, EtatFiscalLogeId, DetentionDroitId, LotId, MillesimeId, CuveeId, CondiProduitId");
                    result2.AppendLine(", SUM(Quantite) AS Quantite ");
                    result2.AppendLine(", SUM(Volume) AS Volume ");
                    result2.AppendLine(", CAST(SUM(VolumeAP) AS DECIMAL(19,8)) AS VolumeAP ");
                    result2.AppendLine("FROM CTE_STOCK ");
                    result2.AppendLine("GROUP BY DomaineId, SocieteId, DepotId, EmplacementId, ProduitId, UniteStockId, EtatFiscalLogeId, DetentionDroitId, LotId, MillesimeId, CuveeId, CondiProduitId ");

                    command.CommandText = result2.ToString();

                    // @DETENTIONDROITID and @ETATFISCALLOGEID are bound in every case. The SQL
                    // references them only when the matching filter text was appended.
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("@TYPEPRODUITVRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC);
                    command.SetParam("@MVTSTOCKSENSID_E", StockCst.MvtStockSensCode.Entree);
                    command.SetParam("@DETENTIONDROITID", filtreDetentionDroitCode);
                    command.SetParam("@ETATFISCALLOGEID", filtreEtatFiscalCode);
                    if (dtFin != null) command.SetParam("@DT_FIN", dtFin.Value);
                    if (!millesimeId.IsNullOrEmpty()) command.SetParam("@MILLESIMEID", millesimeId.Value);

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var stock = new Stock();
                            // Fields that were grouped out come back as NULL. The Guid keys then
                            // fall back to Guid.Empty, while the nullable ones stay null.
                            stock.SocieteId = Lanlavik.Data.DataReaderHelper.GetValue<Guid>(reader, "SocieteId", Guid.Empty);
                            stock.DepotId = Lanlavik.Data.DataReaderHelper.GetValue<Guid>(reader, "DepotId", Guid.Empty);
                            stock.ProduitId = Lanlavik.Data.DataReaderHelper.GetValue<Guid>(reader, "ProduitId", Guid.Empty);
                            stock.EmplacementId = Lanlavik.Data.DataReaderHelper.GetNullableValue<Guid>(reader, "EmplacementId");
                            stock.EtatFiscalLogeId = Lanlavik.Data.DataReaderHelper.GetStringValue(reader, "EtatFiscalLogeId");
                            stock.DetentionDroitId = Lanlavik.Data.DataReaderHelper.GetStringValue(reader, "DetentionDroitId");
                            stock.UniteStockId = Lanlavik.Data.DataReaderHelper.GetStringValue(reader, "UniteStockId");
                            stock.LotId = Lanlavik.Data.DataReaderHelper.GetNullableValue<Guid>(reader, "LotId");
                            stock.MillesimeId = Lanlavik.Data.DataReaderHelper.GetNullableValue<Guid>(reader, "MillesimeId");
                            stock.CuveeId = Lanlavik.Data.DataReaderHelper.GetNullableValue<Guid>(reader, "CuveeId");
                            stock.CondiProduitId = Lanlavik.Data.DataReaderHelper.GetNullableValue<Guid>(reader, "CondiProduitId");
                            stock.QtPhysique = Lanlavik.Data.DataReaderHelper.GetValue<double>(reader, "Quantite");
                            stock.Volume = Lanlavik.Data.DataReaderHelper.GetValue<decimal>(reader, "Volume");
                            stock.VolumeAP = Lanlavik.Data.DataReaderHelper.GetValue<decimal>(reader, "VolumeAP");
                            result.Value.Add(stock);
                        }
                    }
                }
                // Complete depends on result, which is the BusinessResult the session was built on
                // and the one returned to the caller.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Donne le stock de fin pour une saisie dans l'inventaire
        /// </summary>
        /// <param name="ligneInventaire">ligne d'inventaire</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="br">objet retour</param>
        /// <returns>stock de fin</returns>
        public static CalculStockResultat DonnerStockFin(InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            // The result starts from defaults taken from the inventory line: centilisation, unit,
            // degree and a quantity of 0. When no row matches, or the vrac conditioning cannot be
            // loaded, the line still receives a zero stock with its own unit and degree.
            Requires.NotNull(br, "br");
            CalculStockResultat stock = new CalculStockResultat();
            // Valeurs par défaut
            stock.Centilisation = ligneInventaire.Centilisation;
            stock.UniteStockId = ligneInventaire.UniteStockId;
            stock.Degre = ligneInventaire.DegreInventaire;
            stock.QtStockFin = 0;

            StockCst.StockTypeArticleEnum typeArticles = StockCst.StockTypeArticleEnum.Sec;
            if (!ligneInventaire.VinAlcId.IsNullOrEmpty())
            {
                typeArticles = StockCst.StockTypeArticleEnum.Vin;
            }

            bool estCondiVrac = false;
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                stock.VolStockFin = 0;
                if (ligneInventaire.VolAlcPurInventaire != null)
                {
                    stock.VolAlcPurStockFin = 0;
                }

                // The vrac conditioning is loaded to learn whether the line is counted in vrac,
                // and its errors are merged into br. On failure the defaults are returned without
                // any query. When the conditioning is found, estCondiVrac tells whether the line's
                // CondiProduitId is that conditioning.
                Conditionnement condi = new ProduitService().ChargerConditionnementCode(ProduitCst.CodeCondiCst.Vrac, out BusinessResult brCondiVrac);
                br.Merge(brCondiVrac);
                if (!br.IsSuccess)
                {
                    return stock;
                }
                if (condi != null)
                {
                    estCondiVrac = GuidHelper.IsEqual(condi.Id, ligneInventaire.CondiProduitId);
                }
            }

            // estCondiVrac changes the query. For a non-vrac wine line with a positive inventory
            // degree, both branches select and group by the degree, and the clause keeps only rows
            // whose degree equals @DEGREINVENTAIRE. For vrac lines the degree is not a key.
            StringBuilder clauseWhereVue = DonnerClauseWherePourDonnerStockFin(ligneInventaire, "Vue", paramStockPhyBtParFisca, estCondiVrac);
            StringBuilder selectie = new StringBuilder();
            selectie.Append("SELECT A.ProduitId, P.TypeProduitId, SUM(Quantite) AS QtStockFin, F.VinAlcId, V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId, E.QuantiteColis ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append(",CASE P.TypeProduitId WHEN @TYPEPRODUITVRAC THEN CASE V.EstMillesime WHEN 1 THEN ISNULL(VM.Degre, V.DegreNonMillesime) ELSE V.DegreNonMillesime END ELSE P.Degre END AS Degre ");
                selectie.Append(", SUM(A.Volume) as VolStockFin, SUM(A.VolumeAP) as VolAPStockFin ");
            }
            selectie.Append("FROM (");
            selectie.Append("SELECT Vue.ProduitId, Vue.MillesimeId, Vue.QuantitePhysique as Quantite ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append(",Vue.Volume, Vue.VolumeAP ");
                if (!estCondiVrac)
                {
                    // The degree column is added to the stock branch under exactly the same
                    // condition as in the movement branch and the outer GROUP BY, which keeps the
                    // union's column count equal.
                    if (ligneInventaire.DegreInventaire != null && ligneInventaire.DegreInventaire > 0)
                    {
                        selectie.Append(", CONVERT(DECIMAL(15,4),Vue.Degre) as Degre ");
                    }
                }
            }
            selectie.Append(" FROM GCGestCom.VueProduitStock Vue ");
            // Unlike DonnerStockFinParDegre, FamPdt and VinAlc are LEFT joined here, so products
            // without a VinAlc are still counted.
            selectie.Append(" LEFT JOIN GCGestCom.FamPdt F on F.DomaineId=Vue.DomaineId AND F.Id = Vue.FamPdtId ");
            selectie.Append(" LEFT JOIN GCComptaMat.VinAlc V on V.DomaineId=F.DomaineId AND V.Id = F.VinAlcId ");
            selectie.AppendFormat("WHERE {0}", clauseWhereVue);
            selectie.Append("UNION ALL ");
            selectie.Append("SELECT Vue.ProduitId, Vue.MillesimeId");
            selectie.Append(",SUM(CASE WHEN Vue.MvtStockSensId=@MVTSTOCKSENSID THEN -Vue.Quantite ELSE Vue.Quantite END) as Quantite ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append(",SUM(CASE WHEN Vue.MvtStockSensId=@MVTSTOCKSENSID THEN -Vue.Volume ELSE Vue.Volume END) as Volume ");
                selectie.Append(",SUM(CASE WHEN Vue.MvtStockSensId=@MVTSTOCKSENSID THEN ((-Vue.Volume * Vue.Degre) / 100) ELSE ((Vue.Volume * Vue.Degre) / 100) END) as VolumeAP ");
                if (!estCondiVrac)
                {
                    if (ligneInventaire.DegreInventaire != null && ligneInventaire.DegreInventaire > 0)
                    {
                        selectie.Append(",CONVERT(DECIMAL(15,4),Vue.Degre) AS Degre ");
                    }
                }
            }
            selectie.Append("FROM GCGestCom.VueSituationStockPhysique Vue ");
            selectie.Append("INNER JOIN GCGestCom.Produit P on P.DomaineId=Vue.DomaineId AND P.Id = Vue.ProduitId ");
            selectie.Append("LEFT JOIN GCGestCom.FamPdt F on F.DomaineId=P.DomaineId AND F.Id = P.FamPdtId ");
            selectie.Append("LEFT JOIN GCComptaMat.VinAlc V on V.DomaineId=F.DomaineId AND V.Id = F.VinAlcId ");
            selectie.Append("WHERE Vue.Dt > @DT_FIN AND ");
            selectie.Append(DonnerClauseWherePourDonnerStockFin(ligneInventaire, "P", paramStockPhyBtParFisca, estCondiVrac));
            selectie.Append(" GROUP BY Vue.ProduitId, Vue.MillesimeId ");
            // The movement branch groups by the rounded degree whenever it selects it; otherwise
            // movements of all degrees collapse into one row per product and vintage.
            if (!estCondiVrac)
            {
                if (ligneInventaire.DegreInventaire != null && ligneInventaire.DegreInventaire > 0)
                {
                    selectie.Append(", CONVERT(DECIMAL(15,4),Vue.Degre) ");
                }
            }
            selectie.Append(") AS A ");
            selectie.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId=@DOMAINEID AND P.Id=A.ProduitId ");
            selectie.Append("LEFT JOIN GCGestCom.FamPdt F ON F.DomaineId=P.DomaineId AND F.Id=P.FamPdtId ");
            selectie.Append("LEFT JOIN GCComptaMat.VinAlc V ON V.DomaineId=F.DomaineId AND V.Id=F.VinAlcId ");
            selectie.Append("LEFT JOIN GCGestCom.Produit E ON E.DomaineId=P.DomaineId AND E.Id=P.EmbalProduitId ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append("LEFT JOIN GCComptaMat.VinEtAlcoolMillesime VM on VM.DomaineId=V.DomaineId AND VM.VinAlcId=V.Id and VM.MillesimeId=A.MillesimeId ");
            }
            // The outer GROUP BY works per product and packaging. For wine it adds the columns of
            // the degree CASE and, in the degree-filtered case, A.Degre.
            selectie.Append("GROUP BY A.ProduitId,P.TypeProduitId,F.VinAlcId,V.TypeVinAlcId, V.QualiteAlcId, V.DRMDematLibelleFiscalId, E.QuantiteColis ");
            if (typeArticles == StockCst.StockTypeArticleEnum.Vin)
            {
                selectie.Append(",P.Degre,V.EstMillesime,V.DegreNonMillesime,VM.Degre ");
                if (!estCondiVrac)
                {
                    if (ligneInventaire.DegreInventaire != null && ligneInventaire.DegreInventaire > 0)
                    {
                        selectie.Append(",CONVERT(DECIMAL(15,4),A.Degre) ");
                    }
                }
            }

            using (var session = new Common.GCDataAccessSession(br, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(selectie.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", ligneInventaire.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPEPRODUITVRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                    List<SqlParameter> parametres = RetounerParametresSQLPourDonnerStockFin(ligneInventaire, paramStockPhyBtParFisca);
                    if (parametres.Count > 0)
                    {
                        foreach (SqlParameter parametre in parametres)
                        {
                            command.Parameters.Add(parametre);
                        }
                    }
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        // Only the first row is read. When there is no matching stock at all, the
                        // defaults set at the start of the method are returned.
                        if (result.Read())
                        {
                            stock.QtStockFin = LectureEtConversionDonnees.LitDataReader<double>(result, "QtStockFin", 0);
                            stock.QtColis = LectureEtConversionDonnees.LitDataReader<double>(result, "QuantiteColis", 0);
                            stock.TypeProduitId = LectureEtConversionDonnees.LitDataReader<string>(result, "TypeProduitId", "");
                            stock.VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid?>(result, "VinAlcId", null);
                            stock.TypeVinAlcId = LectureEtConversionDonnees.LitDataReader<int?>(result, "TypeVinAlcId", null);
                            stock.QualiteAlcId = LectureEtConversionDonnees.LitDataReader<string>(result, "QualiteAlcId", null);

                            string drmFiscalId = LectureEtConversionDonnees.LitDataReader<string>(result, "DRMDematLibelleFiscalId", null);

                            if (stock.VinAlcId != null)
                            {

                                if (stock.Centilisation != null && !string.IsNullOrEmpty(stock.UniteStockId))
                                {
                                    // For wine the degree comes from the query's vintage-aware
                                    // default and replaces the line's degree. A vrac pure-alcohol
                                    // product then has it recomputed from the volumes.
                                    stock.Degre = LectureEtConversionDonnees.LitDataReader<double?>(result, "Degre", null);
                                    stock.VolStockFin = LectureEtConversionDonnees.LitDataReader<decimal?>(result, "VolStockFin", null);

                                    bool estConcerneParAlcoolPur = stock.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(stock.TypeVinAlcId.Value, stock.QualiteAlcId, drmFiscalId);

                                    if (estConcerneParAlcoolPur)
                                    {
                                        // A missing VolAPStockFin becomes 0, since
                                        // Convert.ToDecimal maps a boxed null to 0.
                                        stock.VolAlcPurStockFin = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double?>(result, "VolAPStockFin", null),CultureInfo.InvariantCulture);
                                        // Calcul du degré du vrac selon la régle : VolumeAP/Volume si le condi est vrac seulement
                                        if (stock.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                                        {
                                            if (stock.VolAlcPurStockFin != null && stock.VolStockFin != null)
                                                stock.Degre = StockRules.CalculerDegre(stock.VolStockFin.Value, stock.VolAlcPurStockFin.Value);
                                        }
                                    }
                                    // Protection
                                    if (stock.Degre == null)
                                    {
                                        stock.Degre = 0;
                                    }

                                    BusinessResult val;
                                    // The converted volume replaces the SQL sum when the
                                    // conversion succeeds and differs. Only non-vrac pure-alcohol
                                    // products then have their pure-alcohol volume rederived from
                                    // volume and degree.
                                    var vol = StockRules.ConvQtStockVersVolume(stock.QtStockFin, stock.UniteStockId, stock.Centilisation.Value, "", stock.QtColis, "", out val);
                                    if (val.IsSuccess && stock.VolStockFin != vol)
                                    {
                                        stock.VolStockFin = vol;
                                        if (estConcerneParAlcoolPur && stock.TypeProduitId != ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                                            stock.VolAlcPurStockFin = StockRules.ConvVolumeVersVolAlcPur(stock.VolStockFin.Value, stock.Degre.Value);
                                    }

                                }

                            }
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }

            return stock;
        }

        /// <summary>
        /// Donne la clause where (sans le mot clé "Where") pour le calcul du stock de la ligne d'inventaire donnée
        /// </summary>
        /// <param name="ligneInventaire">variable</param>
        /// <param name="aliasTypeProduit">nom de la table qui contient le typeproduitid</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="estCondiVrac">Si le conditionnement de l'inventaire est en vrac</param>
        /// <returns></returns>
        private static StringBuilder DonnerClauseWherePourDonnerStockFin(InventaireDetail ligneInventaire, string aliasTypeProduit, bool paramStockPhyBtParFisca, bool estCondiVrac = true)
        {
            //Attention AliasTypeProduit est différent selon les moments dans la requete (VUE ou P)
            StringBuilder clauseWhere = new StringBuilder();
            // The fixed keys are domain, product, company and depot. The clause starts with them
            // so callers can place it after either 'WHERE' or 'AND'. Its placeholders must match
            // the parameters of RetounerParametresSQLPourDonnerStockFin.
            clauseWhere.Append("Vue.DomaineId=@DOMAINEID AND Vue.ProduitId=@PRODUITID AND Vue.SocieteId=@SOCIETEID AND Vue.DepotId=@DEPOTID ");
            // Optional keys match strictly: a line with no conditioning matches only stock rows
            // with no conditioning. Lot and location below follow the same rule, so an empty value
            // never means 'any value'.
            if (!ligneInventaire.CondiProduitId.IsNullOrEmpty())
            {
                clauseWhere.Append("AND Vue.CondiProduitId=@CONDIPRODUITID ");
            }
            else
            {
                clauseWhere.Append("AND Vue.CondiProduitId IS NULL ");
            }
            // The vintage test binds only for product type 'V' with a vintage VinAlc.
            // aliasTypeProduit selects where TypeProduitId is read: 'Vue' in the stock branch and
            // 'P' in the movement branch. Both branches must join F and V, since the clause names
            // them. Example: a line without vintage on a vintage VinAlc of type 'V' matches only
            // rows with MillesimeId IS NULL.
            clauseWhere.Append(" AND (" + aliasTypeProduit + ".TypeProduitId <> 'V' OR V.EstMillesime=0 OR");
            if (!ligneInventaire.MillesimeId.IsNullOrEmpty())
            {
                clauseWhere.Append(" Vue.MillesimeId=@MILLESIMEID) ");
            }
            else
            {
                clauseWhere.Append(" Vue.MillesimeId IS NULL) ");
            }
            // The cuvée test follows the same pattern. It binds only when the family keeps stock
            // detail by cuvée, that is when F.StockDetailCuvee is not 0.
            clauseWhere.Append(" AND (" + aliasTypeProduit + ".TypeProduitId <> 'V' OR F.StockDetailCuvee=0 OR");
            if (!ligneInventaire.CuveeId.IsNullOrEmpty())
            {
                clauseWhere.Append(" Vue.CuveeId=@CUVEEID) ");
            }
            else
            {
                clauseWhere.Append(" Vue.CuveeId IS NULL) ");
            }
            if (!ligneInventaire.LotId.IsNullOrEmpty())
            {
                clauseWhere.Append("AND Vue.LotId=@LOTID ");
            }
            else
            {
                clauseWhere.Append("AND Vue.LotId IS NULL ");
            }
            if (!ligneInventaire.EmplacementId.IsNullOrEmpty())
            {
                clauseWhere.Append("AND Vue.EmplacementId=@EMPLACEMENTID ");
            }
            else
            {
                clauseWhere.Append("AND Vue.EmplacementId IS NULL ");
            }
            // Detention and fiscal state, unlike lot or location, filter only when given. An empty
            // value matches every detention or fiscal state.
            if (!string.IsNullOrEmpty(ligneInventaire.DetentionDroitId))
            {
                clauseWhere.Append("AND Vue.DetentionDroitId=@DETENTIONDROITID ");
            }
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(ligneInventaire.EtatFiscalLogeId))
            {
                clauseWhere.Append("AND Vue.EtatFiscalLogeId=@ETATFISCALLOGEID ");
            }
            if (!estCondiVrac)
            {
                if (ligneInventaire.DegreInventaire != null && ligneInventaire.DegreInventaire > 0)
                {
                    // Degrees are compared after rounding both sides to four decimals. Example: an
                    // inventory degree of 12.5 matches stored degrees that round to 12.5000.
                    clauseWhere.Append("AND CONVERT(DECIMAL(15,4),Vue.Degre) = CONVERT(DECIMAL(15,4),@DEGREINVENTAIRE) ");
                }
            }
            return clauseWhere;
        }

        /// <summary>
        /// Donner les parmetres SQL pour le stock de fin
        /// </summary>
        /// <param name="ligneInventaire"></param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <returns></returns>
        private static List<SqlParameter> RetounerParametresSQLPourDonnerStockFin(InventaireDetail ligneInventaire, bool paramStockPhyBtParFisca)
        {
            // Parameters are added under the same emptiness tests as the clause. @DEGREINVENTAIRE
            // is added for any positive degree, including when estCondiVrac kept the degree test
            // out of the SQL text.
            List<SqlParameter> parametres = new List<SqlParameter>();
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.ProduitId.ParameterName, ligneInventaire.ProduitId));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.SocieteId.ParameterName, ligneInventaire.SocieteId));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DepotId.ParameterName, ligneInventaire.DepotId));
            if (!ligneInventaire.CondiProduitId.IsNullOrEmpty())
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.CondiProduitId.ParameterName, ligneInventaire.CondiProduitId));
            }
            if (!ligneInventaire.MillesimeId.IsNullOrEmpty())
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.MillesimeId.ParameterName, ligneInventaire.MillesimeId));
            }
            if (!ligneInventaire.CuveeId.IsNullOrEmpty())
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.CuveeId.ParameterName, ligneInventaire.CuveeId));
            }
            if (!ligneInventaire.LotId.IsNullOrEmpty())
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.LotId.ParameterName, ligneInventaire.LotId));
            }
            if (!ligneInventaire.EmplacementId.IsNullOrEmpty())
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.EmplacementId.ParameterName, ligneInventaire.EmplacementId));
            }
            if (!string.IsNullOrEmpty(ligneInventaire.DetentionDroitId))
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DetentionDroitId.ParameterName, ligneInventaire.DetentionDroitId));
            }
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(ligneInventaire.EtatFiscalLogeId))
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.EtatFiscalLogeId.ParameterName, ligneInventaire.EtatFiscalLogeId));
            }
            if (ligneInventaire.DegreInventaire != null && ligneInventaire.DegreInventaire > 0)
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.InventaireDetail.DegreInventaire.ParameterName, ligneInventaire.DegreInventaire));
            }
            return parametres;
        }

        /// <summary>
        /// Donne le volume de stock final en compta matière pour un mouvement de compta matière donné
        /// </summary>
        /// <param name="mvtComptaMatDetail">détail du mouvement</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="typeCommercialisation">type de commercialisation</param>
        /// <returns>volume de stock final</returns>
        public static BusinessResult<decimal> DonnerVolStockFin(MvtComptaMatDetail mvtComptaMatDetail, bool paramStockPhyBtParFisca, TypeCommercialisationEnum? typeCommercialisation)
        {
            // The method dispatches on TypeMvtId, and any other type returns 0 with a success
            // result. The first three tests compare exactly, while the oenological one ignores
            // case.
            Requires.NotNull(mvtComptaMatDetail, "mvtComptaMatDetail");
            BusinessResult<decimal> retour = new BusinessResult<decimal>() { Value = 0 };

            if (mvtComptaMatDetail.TypeMvtId == ParametreCst.MvtComptaMatType.FamilleVA.GetDataValue())
            {
                // famille VA
                retour = DonnerVolStockFinFamilleVA(mvtComptaMatDetail, paramStockPhyBtParFisca, typeCommercialisation);
            }
            else if (mvtComptaMatDetail.TypeMvtId == ParametreCst.MvtComptaMatType.Capsule.GetDataValue())
            {
                // capsule
                retour = DonnerVolStockFinCapsule(mvtComptaMatDetail.Dt, mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.TypeCapsuleId, mvtComptaMatDetail.CouleurCapsuleId, mvtComptaMatDetail.Centilisation, mvtComptaMatDetail.TypeConditionnementId.Value == TypeConditionnementEnum.BIB);
            }
            else if (mvtComptaMatDetail.TypeMvtId == ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue())
            {
                // produit dérivé
                retour = DonnerVolStockFinProduitDerive(mvtComptaMatDetail.Dt, mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.ProduitDeriveId, mvtComptaMatDetail.Centilisation);
            }
            else if (string.Equals(mvtComptaMatDetail.TypeMvtId, ParametreCst.MvtComptaMatType.ProduitOeno.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // Produit Oenologique
                retour = DonnerStockFinProduitOeno(mvtComptaMatDetail.Dt, mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.ProduitId.Value);
            }

            return retour;
        }

        /// <summary>
        /// Donne le volume de stock final en compta matière pour un mouvement de compta matière famille VA donné
        /// </summary>
        /// <param name="mvtComptaMatDetail">détail du mouvement</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="typeCommercialisation">typeCommercialisation</param>
        /// <returns>volume de stock final</returns>
        private static BusinessResult<decimal> DonnerVolStockFinFamilleVA(MvtComptaMatDetail mvtComptaMatDetail, bool paramStockPhyBtParFisca, TypeCommercialisationEnum? typeCommercialisation)
        {
            // This applies the stock-plus-reversal pattern restricted to a fiscal point through
            // DepotSociete, and to the VinAlc, product, vintage and centilisation. Quantities are
            // converted to volume before summing.
            BusinessResult<decimal> retour = new BusinessResult<decimal>() { Value = 0 };
            string clauseTypeCommercialisation = typeCommercialisation.HasValue ? DonnerClauseTypeCommercialisation(typeCommercialisation.Value) : string.Empty;
            StringBuilder clauseWhereVue = DonnerClauseWherePourDonnerVolStockFinFamilleVA(mvtComptaMatDetail.MillesimeId, mvtComptaMatDetail.DetentionDroitId, mvtComptaMatDetail.EtatFiscalLogeId, paramStockPhyBtParFisca, "VPS");
            // The stock branch takes the centilisation from the conditioning product C, and the
            // movement branch from the view's own Centilisation column.
            clauseWhereVue.Append("AND C.Volume=@CENTILISATION ");
            if (typeCommercialisation.HasValue)
            {
                clauseWhereVue.Append(clauseTypeCommercialisation);
            }
            StringBuilder clauseWhereMvt = DonnerClauseWherePourDonnerVolStockFinFamilleVA(mvtComptaMatDetail.MillesimeId, mvtComptaMatDetail.DetentionDroitId, mvtComptaMatDetail.EtatFiscalLogeId, paramStockPhyBtParFisca, "VMVT");
            clauseWhereMvt.Append("AND VMVT.Centilisation=@CENTILISATION ");
            if (typeCommercialisation.HasValue)
            {
                clauseWhereMvt.Append(clauseTypeCommercialisation);
            }
            // ProduitId and VinAlcId must have values, since .Value is read on both.
            List<SqlParameter> parametres = RetounerParametresSQLPourDonnerVolStockFinFamilleVA(mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.VinAlcId.Value, mvtComptaMatDetail.MillesimeId, mvtComptaMatDetail.ProduitId.Value, mvtComptaMatDetail.DetentionDroitId, mvtComptaMatDetail.EtatFiscalLogeId, paramStockPhyBtParFisca);

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT SUM(Volume) AS VolStockFin ");
            requete.Append("FROM (");
            // Stock quantity becomes volume according to the unit. The volume unit is taken as is,
            // the unit quantity is multiplied by the centilisation, and colis are multiplied by
            // the centilisation and the packaging's QuantiteColis. Example: 10 colis of 6 at
            // centilisation 0.75 give 10 × 0.75 × 6 = 45. Any other unit yields NULL, which SUM
            // ignores.
            requete.Append("SELECT (CASE WHEN VPS.UniteStockId=@UNITESTOCKVO THEN QuantitePhysique WHEN VPS.UniteStockId=@UNITESTOCKQ1 THEN VPS.QuantitePhysique*@CENTILISATION WHEN VPS.UniteStockId=@UNITESTOCKCO THEN VPS.QuantitePhysique*@CENTILISATION*E.QuantiteColis END) as Volume FROM GCGestCom.VueProduitStock VPS ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = VPS.DomaineId AND DS.DepotId=VPS.DepotId AND DS.SocieteId = VPS.SocieteId ");
            requete.Append("INNER JOIN GCGestCom.FamPdt F ON F.DomaineId = VPS.DomaineId AND F.Id=VPS.FamPdtId ");
            requete.Append("INNER JOIN GCGestCom.Produit C ON C.DomaineId = VPS.DomaineId AND C.Id=VPS.CondiProduitId ");
            requete.Append("LEFT JOIN GCGestCom.Produit E ON E.DomaineId = VPS.DomaineId AND E.Id=VPS.EmbalProduitId ");
            if (typeCommercialisation.HasValue)
            {
                // With a commercialisation type the lot is INNER joined, so stock and movements
                // without a lot are excluded. The type clause then filters on L.
                requete.Append("INNER JOIN GCGestCom.Lot L ON L.DomaineId = VPS.DomaineId AND L.Id = VPS.LotId ");
            }
            requete.AppendFormat("WHERE {0}", clauseWhereVue);
            requete.Append("UNION ALL ");
            // Later movements are reversed in volume directly. Entries are subtracted and other
            // senses added.
            requete.Append("SELECT SUM(CASE WHEN VMVT.MvtStockSensId=@MVTSTOCKSENSID THEN -VMVT.Volume ELSE VMVT.Volume END) as Volume ");
            requete.Append("FROM GCGestCom.VueSituationStockPhysique VMVT ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = VMVT.DomaineId AND DS.DepotId=VMVT.DepotId AND DS.SocieteId=VMVT.SocieteId ");
            requete.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = VMVT.DomaineId AND P.Id=VMVT.ProduitId ");
            requete.Append("INNER JOIN GCGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id=P.FamPdtId ");
            if (typeCommercialisation.HasValue)
            {
                requete.Append("INNER JOIN GCGestCom.Lot L ON L.DomaineId = VMVT.DomaineId AND L.Id = VMVT.LotId ");
            }
            requete.Append("WHERE VMVT.Dt > @DT_FIN AND ");
            requete.Append(clauseWhereMvt);
            requete.Append(") AS A ");

            using (var session = new Common.GCDataAccessSession(retour, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", mvtComptaMatDetail.Dt));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKVO", StockCst.UniteStockCode.Volume));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKQ1", StockCst.UniteStockCode.Quantite));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKCO", StockCst.UniteStockCode.Colis));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@CENTILISATION", mvtComptaMatDetail.Centilisation));

                    if (typeCommercialisation.HasValue)
                    {
                        // @TYPECOM receives the numeric value of the type, and @DELAI the month
                        // count used by the DATEADD tests.
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPECOM", typeCommercialisation.GetNumericValue()));
                        command.Parameters.Add(SqlParameterHelper.GetParameter("@DELAI", ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat));
                        // @TYPCOMINVERSE is bound only for DefinitivementNonCommercialisable,
                        // which is the one case whose clause uses it.
                        if (typeCommercialisation != TypeCommercialisationEnum.Aucune && typeCommercialisation == TypeCommercialisationEnum.DefinitivementNonCommercialisable)
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter("@TYPCOMINVERSE", TypeCommercialisationEnum.Commercialisable.GetNumericValue()));
                        }
                    }
                    if (parametres.Count > 0)
                    {
                        foreach (SqlParameter parametre in parametres)
                        {
                            command.Parameters.Add(parametre);
                        }
                    }
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            // The outer aggregate yields a single row. Its VolStockFin, read as a
                            // double with 0 as fallback, is converted to decimal.
                            retour.Value = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double>(result, "VolStockFin", 0));
                        }
                    }
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }

            }


            return retour;
        }

        /// <summary>
        /// Donner la clause supplémentaire pour le stock final selon le type de commercialisation
        /// </summary>
        /// <param name="typeCommercialisation"></param>
        /// <returns></returns>
        private static string DonnerClauseTypeCommercialisation(TypeCommercialisationEnum typeCommercialisation)
        {
            // This builds the lot filter. Commercialisable keeps lots of that type whose tirage
            // date plus @DELAI months is still after @DT_FIN. DefinitivementNonCommercialisable
            // keeps lots of that type, plus Commercialisable lots whose tirage date plus @DELAI
            // months is on or before @DT_FIN. Any other value keeps lots of that type only. The
            // leading space and AND let it follow a clause that ends with a space.
            string retour = @" AND L.TypeCommercialisationId = @TYPECOM ";
            if (typeCommercialisation == TypeCommercialisationEnum.DefinitivementNonCommercialisable)
            {
                retour = @" AND (L.TypeCommercialisationId = @TYPECOM OR (L.TypeCommercialisationId = @TYPCOMINVERSE AND DATEADD(month, @DELAI, L.DtTirage) <= @DT_FIN)) ";
            }
            else if (typeCommercialisation == TypeCommercialisationEnum.Commercialisable)
            {
                retour += " AND DATEADD(month, @DELAI, L.DtTirage) > @DT_FIN ";
            }
            return retour;
        }

        /// <summary>
        /// Donner la clause Where pour le volume de stock final en compta matière pour un mouvement de compta matière donné pour la famille VA
        /// </summary>
        /// <param name="millesimeId">id du millesime</param>
        /// <param name="detentionDroitId">id de la détention du droit</param>
        /// <param name="etatFiscalLogeId">id de l'état fical loge</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="aliasVue">nom de la view</param>
        /// <returns>volume de stock final</returns>
        private static StringBuilder DonnerClauseWherePourDonnerVolStockFinFamilleVA(Guid? millesimeId, string detentionDroitId, string etatFiscalLogeId, bool paramStockPhyBtParFisca, string aliasVue)
        {
            StringBuilder clauseWhere = new StringBuilder();
            // The clause needs DS and F joined in every branch that uses it. The vintage matches
            // strictly, so null means only rows without a vintage, while detention and fiscal
            // state filter only when given.
            clauseWhere.AppendFormat("{0}.DomaineId=@DOMAINEID ", aliasVue);
            clauseWhere.Append("AND DS.EntrFiscId=@ENTRFISCID AND F.VinAlcId=@VINALCID ");
            clauseWhere.AppendFormat("AND {0}.ProduitId=@PRODUITID ", aliasVue);
            if (!millesimeId.IsNullOrEmpty())
            {
                clauseWhere.AppendFormat("AND {0}.MillesimeId=@MILLESIMEID ", aliasVue);
            }
            else
            {
                clauseWhere.AppendFormat("AND {0}.MillesimeId IS NULL ", aliasVue);
            }
            if (!string.IsNullOrEmpty(detentionDroitId))
            {
                clauseWhere.AppendFormat("AND {0}.DetentionDroitId=@DETENTIONDROITID ", aliasVue);
            }
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(etatFiscalLogeId))
            {
                clauseWhere.AppendFormat("AND {0}.EtatFiscalLogeId=@ETATFISCALLOGEID ", aliasVue);
            }
            return clauseWhere;
        }

        /// <summary>
        /// Donner les parmetres SQL pour le stock de fin en compta matière
        /// </summary>
        /// <param name="entrFiscId">id du point fiscal</param>
        /// <param name="vinAlcId">id du vin et alcool</param>
        /// <param name="millesimeId">id du millesime</param>
        /// <param name="produitId">id du produit</param>
        /// <param name="detentionDroitId">id de la détention du droit</param>
        /// <param name="etatFiscalLogeId">id de l'état fical loge</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <returns>liste des parametres SQL</returns>
        private static List<SqlParameter> RetounerParametresSQLPourDonnerVolStockFinFamilleVA(Guid entrFiscId, Guid vinAlcId, Guid? millesimeId, Guid produitId, string detentionDroitId, string etatFiscalLogeId, bool paramStockPhyBtParFisca)
        {
            // Parameters follow the placeholders of
            // DonnerClauseWherePourDonnerVolStockFinFamilleVA under the same tests, so the two
            // methods must change together.
            List<SqlParameter> parametres = new List<SqlParameter>();
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.VinAlc.VinAlcId.ParameterName, vinAlcId));
            parametres.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId));
            if (!millesimeId.IsNullOrEmpty())
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.Millesime.MillesimeId.ParameterName, millesimeId));
            }
            if (!string.IsNullOrEmpty(detentionDroitId))
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, detentionDroitId));
            }
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(etatFiscalLogeId))
            {
                parametres.Add(SqlParameterHelper.GetParameter(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, etatFiscalLogeId));
            }
            return parametres;
        }

        /// <summary>
        /// Donne le volume de stock final en compta matière pour un mouvement de compta matière capsule donné
        /// </summary>
        /// <param name="dateFin">date de fin de l'inventaire</param>
        /// <param name="entrFiscId">id du point fiscal</param>
        /// <param name="typeCapsuleId">id du type de capsule</param>
        /// <param name="couleurCapsuleId">id de la couleur de la capsule</param>
        /// <param name="centilisation">centilisation</param>
        /// <param name="estBib">Est-ce un BiB</param>
        /// <returns>volume de stock final</returns>		
        private static BusinessResult<decimal> DonnerVolStockFinCapsule(DateTime dateFin, Guid entrFiscId, string typeCapsuleId, string couleurCapsuleId, decimal centilisation, bool estBib)
        {
            // Capsules of one type, colour, centilisation and BiB flag are counted under a fiscal
            // point, as current stock plus the reversal of later movements.
            BusinessResult<decimal> retour = new BusinessResult<decimal>() { Value = 0 };
            StringBuilder clauseWhere = new StringBuilder();
            clauseWhere.Append("VUE.DomaineId=@DOMAINEID ");
            clauseWhere.Append("AND DS.EntrFiscId=@ENTRFISCID ");
            clauseWhere.Append("AND P.TypeCapsuleId=@TYPECAPSULEID ");
            clauseWhere.Append("AND P.CouleurCapsuleId=@COULEURCAPSULEID ");
            clauseWhere.Append("AND P.Volume=@CENTILISATION ");
            clauseWhere.Append("AND P.EstBib=@ESTBIB ");

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT SUM(Quantite) AS QuantiteStockFin ");
            requete.Append("FROM (");
            requete.Append("SELECT VUE.QuantitePhysique as Quantite FROM GCGestCom.VueProduitStock VUE ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId=VUE.DomaineId AND DS.DepotId=VUE.DepotId AND DS.SocieteId = VUE.SocieteId ");
            requete.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId=VUE.DomaineId AND P.Id=VUE.ProduitId ");
            requete.Append("LEFT JOIN GCGestCom.Produit E ON E.DomaineId=VUE.DomaineId AND E.Id=VUE.EmbalProduitId ");
            requete.AppendFormat("WHERE {0}", clauseWhere);
            requete.Append("UNION ALL ");
            requete.Append("SELECT SUM(CASE WHEN VUE.MvtStockSensId=@MVTSTOCKSENSID THEN -VUE.Quantite ELSE VUE.Quantite END) as Quantite ");
            requete.Append("FROM GCGestCom.VueSituationStockPhysique VUE ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId=VUE.DomaineId AND DS.DepotId=VUE.DepotId AND DS.SocieteId=VUE.SocieteId  ");
            requete.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId=VUE.DomaineId AND P.Id=VUE.ProduitId ");
            requete.Append("WHERE VUE.Dt > @DT_FIN AND ");
            requete.Append(clauseWhere);
            requete.Append(") AS A ");

            using (var session = new Common.GCDataAccessSession(retour, typeof(CalculStockDAL)))
            {

                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", dateFin));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKVO", StockCst.UniteStockCode.Volume));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKQ1", StockCst.UniteStockCode.Quantite));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@UNITESTOCKCO", StockCst.UniteStockCode.Colis));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.TypeCapsule.TypeCapsuleId.ParameterName, typeCapsuleId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.CouleurCapsule.CouleurCapsuleId.ParameterName, couleurCapsuleId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@CENTILISATION", centilisation));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@ESTBIB", estBib));

                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            // The capsule count becomes a volume by multiplying by the
                            // centilisation. Example: 120 capsules at centilisation 0.75 give 90.
                            retour.Value = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double>(result, "QuantiteStockFin", 0)) * centilisation;
                        }
                    }
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }

        /// <summary>
        /// Donne le volume de stock final en compta matière pour un mouvement de compta matière produit dérivé donné
        /// </summary>
        /// <param name="dateFin">date de fin de l'inventaire</param>
        /// <param name="entrFiscId">id du point fiscal</param>
        /// <param name="produitDeriveId">id du produit dérivé</param>
        /// <param name="centilisation">centilisation</param>
        /// <returns>volume de stock final</returns>
        private static BusinessResult<decimal> DonnerVolStockFinProduitDerive(DateTime dateFin, Guid entrFiscId, string produitDeriveId, decimal centilisation)
        {
            BusinessResult<decimal> retour = new BusinessResult<decimal>() { Value = 0 };
            // Armagnac and eau-de-vie derived products also match products whose additional
            // product type is the corresponding TypePdtAdditionnel, through a LEFT join on
            // Cuverie.PdtAdditionnel. Other derived products match on ProduitDeriveId only.
            bool typeAlcool = produitDeriveId == ParametreCst.ProduitDerive.Armagnac.GetDataValue() || produitDeriveId == ParametreCst.ProduitDerive.EauDeVie.GetDataValue();
            StringBuilder clauseWhere = new StringBuilder();

            clauseWhere.Append("VUE.DomaineId=@DOMAINEID ");
            clauseWhere.Append("AND DS.EntrFiscId=@ENTRFISCID ");
            if (typeAlcool)
            {
                clauseWhere.Append("AND (P.ProduitDeriveId=@PRODUITDERIVEID  OR PA.TypePdtAdditionnelId = @PDTADDITIONNELTYPE) ");
            }
            else
            {
                clauseWhere.Append("AND P.ProduitDeriveId=@PRODUITDERIVEID ");
            }

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT SUM(Volume) AS VolStockFin ");
            requete.Append("FROM (");
            // QuantitePhysique is summed directly as the volume, without any unit conversion.
            requete.Append("SELECT VUE.QuantitePhysique as Volume FROM GCGestCom.VueProduitStock VUE ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = VUE.DomaineId AND DS.DepotId=VUE.DepotId AND DS.SocieteId = VUE.SocieteId ");
            requete.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId = VUE.DomaineId AND P.Id=VUE.ProduitId ");
            if (typeAlcool)
            {
                requete.Append("LEFT JOIN Cuverie.PdtAdditionnel PA ON PA.DomaineId = P.DomaineId AND PA.ProduitId = P.Id ");
            }
            requete.AppendFormat("WHERE {0}", clauseWhere);
            requete.Append("UNION ALL ");
            requete.Append("SELECT SUM(CASE WHEN VUE.MvtStockSensId=@MVTSTOCKSENSID THEN -VUE.Quantite ELSE VUE.Quantite END) as Volume ");
            requete.Append("FROM GCGestCom.VueSituationStockPhysique VUE ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId=VUE.DomaineId AND DS.DepotId=VUE.DepotId AND DS.SocieteId=VUE.SocieteId ");
            requete.Append("INNER JOIN GCGestCom.Produit P ON P.DomaineId=VUE.DomaineId AND P.Id=VUE.ProduitId ");
            if (typeAlcool)
            {
                requete.Append("LEFT JOIN Cuverie.PdtAdditionnel PA ON PA.DomaineId = P.DomaineId AND PA.ProduitId = P.Id ");
            }
            requete.Append("WHERE VUE.Dt > @DT_FIN AND ");
            requete.Append(clauseWhere);
            requete.Append(") AS A ");

            using (var session = new Common.GCDataAccessSession(retour, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", dateFin));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, ParametreCst.MvtComptaMatSens.Entree.GetDataValue()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.ProduitDerive.ProduitDeriveId.ParameterName, produitDeriveId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@CENTILISATION", centilisation));

                    if (typeAlcool)
                    {
                        // The additional product type follows the derived product. Eau-de-vie maps
                        // to TypePdtAdditionnelEnum.EauDeVie, and the only other alcohol case,
                        // Armagnac, maps to Armagnac.
                        if (produitDeriveId == ParametreCst.ProduitDerive.EauDeVie.GetDataValue())
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter("@PDTADDITIONNELTYPE", TypePdtAdditionnelEnum.EauDeVie.GetDataValue()));
                        }
                        else
                        {
                            command.Parameters.Add(SqlParameterHelper.GetParameter("@PDTADDITIONNELTYPE", TypePdtAdditionnelEnum.Armagnac.GetDataValue()));
                        }
                    }

                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            retour.Value = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double>(result, "VolStockFin", 0));
                        }
                    }
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }
        /// <summary>
        /// Donne le volume de stock final en compta matière pour un mouvement de compta matière Produit Oenologique donné
        /// </summary>
        /// <param name="dateFin">date de fin de l'inventaire</param>
        /// <param name="entrFiscId">id du point fiscal</param>
        /// <param name="produitId">id du produitoeno</param>
        /// <returns>volume de stock final</returns>
        private static BusinessResult<decimal> DonnerStockFinProduitOeno(DateTime dateFin, Guid entrFiscId, Guid produitId)
        {
            // For oenological products, the physical quantity of one product under a fiscal point
            // is computed at the date and returned as a volume without conversion.
            BusinessResult<decimal> retour = new BusinessResult<decimal>() { Value = 0 };
            StringBuilder clauseWhere = new StringBuilder();
            clauseWhere.Append("VUE.DomaineId=@DOMAINEID ");
            clauseWhere.Append("AND DS.EntrFiscId=@ENTRFISCID ");
            clauseWhere.Append("AND VUE.ProduitId=@PRODUITID ");

            StringBuilder requete = new StringBuilder();
            requete.Append("SELECT SUM(Volume) AS VolStockFin ");
            requete.Append("FROM (");
            requete.Append("SELECT VUE.QuantitePhysique as Volume FROM GCGestCom.VueProduitStock VUE ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = VUE.DomaineId AND DS.DepotId=VUE.DepotId AND DS.SocieteId = VUE.SocieteId ");
            requete.AppendFormat("WHERE {0}", clauseWhere);
            requete.Append("UNION ALL ");
            requete.Append("SELECT SUM(CASE WHEN VUE.MvtStockSensId=@MVTSTOCKSENSID THEN -VUE.Quantite ELSE VUE.Quantite END) as Volume ");
            requete.Append("FROM GCGestCom.VueSituationStockPhysique VUE ");
            requete.Append("INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId=VUE.DomaineId AND DS.DepotId=VUE.DepotId AND DS.SocieteId=VUE.SocieteId ");
            requete.Append("WHERE VUE.Dt > @DT_FIN AND ");
            requete.Append(clauseWhere);
            requete.Append(") AS A ");

            using (var session = new Common.GCDataAccessSession(retour, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(requete.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", dateFin));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, ParametreCst.MvtComptaMatSens.Entree.GetDataValue()));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQL.EntrFisc.EntrFiscId.ParameterName, entrFiscId));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@PRODUITID", produitId));
                    using (DataAccessReaderResult result = command.ExecuteReader())
                    {
                        while (result.Read())
                        {
                            retour.Value = Convert.ToDecimal(LectureEtConversionDonnees.LitDataReader<double>(result, "VolStockFin", 0));
                        }
                    }
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }

        /// <summary>
        /// Donne les quantités de stock physique/fini en comptabilité matière par degré alcool pur vin
        /// </summary>
        /// <param name="mvtComptaMatDetail">détail du mouvement</param>
        /// <param name="calculSaisieInventaireFinCpgEnCours">calcul fin de période pour une saisie d'inventaire</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="br">objet retour</param>
        /// <returns>stocks physiques/finis</returns>
        public static List<CalculStockResultat> DonnerVolStockFinComptaMatParDegre(MvtComptaMatDetail mvtComptaMatDetail, bool calculSaisieInventaireFinCpgEnCours, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            Requires.NotNull(mvtComptaMatDetail, "mvtComptaMatDetail");
            // The detail is wrapped into StockFinPlageDonnees with StockParDegre true and no
            // commercialisation type, then handed to the private overload, which returns one
            // result per degree row.
            return DonnerVolStockFinComptaMatParDegre(new StockFinPlageDonnees()
                                                            {
                                                                DateFin = mvtComptaMatDetail.Dt,
                                                                EntrFiscId = mvtComptaMatDetail.EntrFiscId,
                                                                CalculPourSaisieInventaireFinCpgEnCours = calculSaisieInventaireFinCpgEnCours,
                                                                VinAlcId = mvtComptaMatDetail.VinAlcId,
                                                                MillesimeId = mvtComptaMatDetail.MillesimeId,
                                                                ProduitId = mvtComptaMatDetail.ProduitId,
                                                                DetentionDroitId = mvtComptaMatDetail.DetentionDroitId,
                                                                EtatFiscalLogeId = mvtComptaMatDetail.EtatFiscalLogeId,
                                                                Centilisation = mvtComptaMatDetail.Centilisation,
                                                                ParamStockPhyBtParFisca = paramStockPhyBtParFisca,
                                                                GestionInutilisable = false,
                                                                StockParDegre = true,
                                                                TypeCommercialisation = null
                                                            }, br);
        }

        /// <summary>
        /// Donner le stock final pour un compta matière
        /// </summary>
        /// <param name="mvtComptaMatDetail">mouvement de compta matière</param>
        /// <param name="calculSaisieInventaireFinCpgEnCours">calcul fin de période pour une saisie d'inventaire </param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="typeCommercialisation">type de commercialisation</param>
        /// <returns></returns>
        public static BusinessResult<decimal> DonnerVolStockFinComptaMat(MvtComptaMatDetail mvtComptaMatDetail, bool calculSaisieInventaireFinCpgEnCours, bool paramStockPhyBtParFisca, TypeCommercialisationEnum? typeCommercialisation)
        {
            Requires.NotNull(mvtComptaMatDetail, "mvtComptaMatDetail");
            BusinessResult<decimal> retour = new BusinessResult<decimal>() { Value = 0 };

            // Only the famille VA case builds StockFinPlageDonnees. Its fiscal state is emptied
            // when paramStockPhyBtParFisca is false, so the delegated query does not filter on it.
            // The other types pass scalar fields, and an unmatched type returns 0.
            if (string.Equals(mvtComptaMatDetail.TypeMvtId, ParametreCst.MvtComptaMatType.FamilleVA.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // famille VA
                retour = MvtComptaMatDAL.DonnerVolStockFinComptaMat(new StockFinPlageDonnees()
                                                            {
                                                                DateFin = mvtComptaMatDetail.Dt,
                                                                EntrFiscId = mvtComptaMatDetail.EntrFiscId,
                                                                CalculPourSaisieInventaireFinCpgEnCours = calculSaisieInventaireFinCpgEnCours,
                                                                VinAlcId = mvtComptaMatDetail.VinAlcId,
                                                                MillesimeId = mvtComptaMatDetail.MillesimeId,
                                                                ProduitId = mvtComptaMatDetail.ProduitId.Value,
                                                                DetentionDroitId = mvtComptaMatDetail.DetentionDroitId,
                                                                EtatFiscalLogeId = paramStockPhyBtParFisca ? mvtComptaMatDetail.EtatFiscalLogeId : string.Empty,
                                                                Centilisation = mvtComptaMatDetail.Centilisation,
                                                                ParamStockPhyBtParFisca = paramStockPhyBtParFisca,
                                                                GestionInutilisable = false,
                                                                StockParDegre = false,
                                                                TypeCommercialisation = typeCommercialisation
                                                            });
            }
            else if (string.Equals(mvtComptaMatDetail.TypeMvtId, ParametreCst.MvtComptaMatType.Capsule.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // capsule
                retour = MvtComptaMatDAL.DonnerVolStockFinComptaMatCapsule(mvtComptaMatDetail.Dt, mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.TypeCapsuleId, mvtComptaMatDetail.CouleurCapsuleId, mvtComptaMatDetail.CategPdtImposableId, mvtComptaMatDetail.Centilisation, mvtComptaMatDetail.TypeConditionnementId.Value, false);
            }
            else if (string.Equals(mvtComptaMatDetail.TypeMvtId, ParametreCst.MvtComptaMatType.ProduitDerive.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // produit dérivé
                retour = MvtComptaMatDAL.DonnerVolStockFinComptaMatProduitDerive(mvtComptaMatDetail.Dt, mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.ProduitDeriveId, mvtComptaMatDetail.Centilisation);
            }
            else if (string.Equals(mvtComptaMatDetail.TypeMvtId, ParametreCst.MvtComptaMatType.ProduitOeno.GetDataValue(), StringComparison.OrdinalIgnoreCase))
            {
                // produit oenologique
                retour = MvtComptaMatDAL.DonnerStockFinComptaMatProduitOeno(mvtComptaMatDetail.Dt, mvtComptaMatDetail.EntrFiscId, mvtComptaMatDetail.ProduitId.Value);
            }

            return retour;
        }

        /// <summary>
        /// Donner le stock de fin pour la compta matière 
        /// </summary>
        /// <param name="entrFiscId">point fiscale</param>
        /// <param name="dtFin">date de fin pour calcul de stock de fin</param>
        /// <param name="detentionDroitId">détention du droit</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="typeInventaire">type de inventaire</param>
        /// <param name="br">objet retour</param>
        /// <returns></returns>
        public static List<CalculStockResultat> DonnerStockComptaMat(Guid entrFiscId, DateTime dtFin, string detentionDroitId, bool paramStockPhyBtParFisca, StockCst.TypeInventaireEnum typeInventaire,BusinessResult br)
        {
            // Capsule inventories query capsule compta matière, and every other inventory type
            // queries famille VA.
            ParametreCst.MvtComptaMatType typeMouvement = typeInventaire == StockCst.TypeInventaireEnum.Capsule ? ParametreCst.MvtComptaMatType.Capsule : ParametreCst.MvtComptaMatType.FamilleVA;
            List<CalculStockResultat> result = new List<CalculStockResultat>();
            using (var session = new GCDataAccessSession(br, typeof(CalculStockDAL)))
            {
                // The command comes from MvtComptaMatDAL. When it returns null the list stays
                // empty, and Complete still depends only on br.
                using (var command = MvtComptaMatDAL.DonnerCommandPourRequeteStockComptaMat(session, typeMouvement, dtFin, entrFiscId, detentionDroitId, paramStockPhyBtParFisca, br))
                {
                    if (command != null)
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                CalculStockResultat stock = new CalculStockResultat();
                                // A missing detention falls back to the 'Suspendu' code, and a
                                // missing fiscal state to 'Aucun' when fiscal states are tracked.
                                stock.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(reader, "DetentionDroitId", ParametreCst.DetentionDroitCode.Suspendu);
                                stock.VolStockFinComptaMat = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Volume", 0);
                                stock.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "ProduitId", Guid.Empty);
                                stock.Centilisation = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Centilisation", 0);
                                stock.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(reader, "UniteStockId", string.Empty);
                                if (paramStockPhyBtParFisca)
                                {
                                    stock.EtatFiscalLogeId = LectureEtConversionDonnees.LitDataReader<string>(reader, "EtatFiscalLogeId", ParametreCst.EtatFiscalLogeCode.Aucun);
                                }
                                else
                                {
                                    stock.EtatFiscalLogeId = ParametreCst.EtatFiscalLogeCode.Aucun;
                                }

                                if (typeInventaire != StockCst.TypeInventaireEnum.Capsule)
                                {
                                    stock.CondiId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CondiProduitId", null);
                                    // CondiLoge is true when the container type equals the loge
                                    // code, compared ignoring case.
                                    stock.CondiLoge = String.Equals(LectureEtConversionDonnees.LitDataReader<string>(reader, "TypeContenantId", string.Empty), ParametreCst.TypeContenant.Loge.GetDataValue(), StringComparison.OrdinalIgnoreCase);
                                    stock.EmbalProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "EmbalProduitId", null);
                                    stock.TypeVinAlcId = LectureEtConversionDonnees.LitDataReader<int?>(reader, "TypeVinAlcId", null);
                                    stock.Degre = LectureEtConversionDonnees.LitDataReader<double>(reader, "Degre", 0);
                                    stock.QualiteAlcId = LectureEtConversionDonnees.LitDataReader<string>(reader, "QualiteAlcId", null);
                                    stock.GestionStockLot = LectureEtConversionDonnees.LitDataReader<bool>(reader, "GestionStockLot", false);
                                    stock.Visibilite = LectureEtConversionDonnees.LitDataReader<int>(reader, "Visibilite", 0);
                                    stock.EstMillesime = LectureEtConversionDonnees.LitDataReader<bool>(reader, "EstMillesime", false);
                                    stock.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(reader, "UniteStockId", string.Empty);
                                    stock.VinAlcId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "VinAlcId", null);
                                    stock.FamPdtId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "FamPdtId", null);
                                    stock.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "MillesimeId", null);
                                    stock.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(reader, "CuveeId", null);
                                    string drmFiscalId = LectureEtConversionDonnees.LitDataReader<string>(reader, "DRMDematLibelleFiscalId", null);

                                    // For pure-alcohol products the compta matière pure-alcohol
                                    // volume is read. Both compta matière volumes are set to 0
                                    // when MathHelper.IsDecimalNull reports them null at the
                                    // AlcoolFort significance, and the physical pure-alcohol
                                    // volume starts at 0.
                                    if (stock.TypeVinAlcId != null && VinAlcRules.EstConcerneParAlcoolPur(stock.TypeVinAlcId.Value, stock.QualiteAlcId, drmFiscalId))
                                    {
                                        stock.VolAlcPurStockFin = 0;
                                        stock.VolAlcPurStockFinComptaMat = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "VolumeAP", 0);
                                        if (MathHelper.IsDecimalNull(stock.VolStockFinComptaMat.Value, StockCst.NbDecimalesSignificatif.AlcoolFort))
                                        {
                                            stock.VolStockFinComptaMat = 0;
                                        }

                                        if (MathHelper.IsDecimalNull(stock.VolAlcPurStockFinComptaMat.Value, StockCst.NbDecimalesSignificatif.AlcoolFort))
                                        {
                                            stock.VolAlcPurStockFinComptaMat = 0;
                                        }
                                    }
                                    stock.TypeProduitId = LectureEtConversionDonnees.LitDataReader<string>(reader, "TypeProduitId", string.Empty);
                                    if (stock.Degre == null)
                                    {
                                        stock.Degre = 0;
                                    }
                                }
                                else if (typeInventaire == StockCst.TypeInventaireEnum.Capsule)
                                {
                                    stock.CategPdtImposable = LectureEtConversionDonnees.LitDataReader<string>(reader, "CategPdtImposableId", string.Empty);
                                }
                                // Physical quantity and volume are left at 0, so these results
                                // carry only compta matière volumes.
                                stock.QtStockFin = 0;
                                stock.VolStockFin = 0;
                                // Rows without any compta matière volume are dropped. Example:
                                // volume 0 with the pure-alcohol volume null or 0 is skipped,
                                // while volume 0 with a pure-alcohol volume of 3 is kept.
                                if (stock.VolStockFinComptaMat == 0 && (stock.VolAlcPurStockFinComptaMat == null || stock.VolAlcPurStockFinComptaMat == 0))
                                {
                                    continue;
                                }
                                result.Add(stock);
                            }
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

        /// <summary>
        /// Donner le calcul de volume de stock final en compta matière par degré
        /// </summary>
        /// <param name="plageDonnees">plage de donnée pour la mouvement de compta matière</param>
        /// <param name="br">objet retour</param>
        /// <returns></returns>
        private static List<CalculStockResultat> DonnerVolStockFinComptaMatParDegre(StockFinPlageDonnees plageDonnees, BusinessResult br)
        {
            // Each row supplies a volume and a degree. The pure-alcohol volume is Volume × Degre /
            // COMPTA_LOG, the same /100 scaling the SQL uses. Example: 500 at 40 gives 500 × 40 /
            // 100 = 200. The centilisation is copied from the request rather than from the row.
            const int COMPTA_LOG = 100;
            List<CalculStockResultat> result = new List<CalculStockResultat>();
            using (var session = new GCDataAccessSession(br, typeof(CalculStockDAL)))
            {
                // The command is built by MvtComptaMatDAL from plageDonnees. When it is null, no
                // query runs and the list is returned empty.
                using (var command = MvtComptaMatDAL.DonnerCommandPourRequeteVolStockFinComptaMat(session, plageDonnees, br))
                {
                    if (command != null)
                    {
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var stock = new CalculStockResultat();
                                stock.VolStockFinComptaMat = LectureEtConversionDonnees.LitDataReader<decimal>(reader, "Volume", 0);
                                stock.Degre = LectureEtConversionDonnees.LitDataReader<double>(reader, "Degre", 0);
                                stock.Centilisation = plageDonnees.Centilisation;
                                stock.VolAlcPurStockFin = (stock.VolStockFinComptaMat * Convert.ToDecimal(stock.Degre,CultureInfo.InvariantCulture)) / COMPTA_LOG;
                                result.Add(stock);
                            }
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

        /// <summary>
        /// Permet de donner la  somme des mouvements d'entrees dans la gestion commerciale
        /// issue des mouvements intégré comptablement et non intégré comptablement
        /// pour des valeurs données de dates, domaine, firme, dépot, produit, condi, fil
        /// </summary>
        /// <param name="dateDebut">Date Debut</param>
        /// <param name="dateFin">Date Fin</param>
        /// <param name="criteresPmpa">critère de calcule du PMPA/PUMP</param>
        /// <param name="paramStockPhyBtParFisca">paramètre s'il faut calculer le stock physique en BT par état fiscal</param>
        /// <param name="br">objet d'échange</param>
        /// <returns>somme quantite entree</returns>
        public static double DonnerSommeQtEntree(DateTime dateDebut, DateTime dateFin, CriteresCalculPMPA criteresPmpa, bool paramStockPhyBtParFisca, BusinessResult br)
        {
            // This sums entry movements only. It reads the movement view without the current
            // stock, filtering on the same PMPA keys and emptiness tests as
            // DonnerQtStockPourDateDonnee.
            double result = 0;
            StringBuilder clauseWhereProduitStck = new StringBuilder();
            List<SqlParameter> lstParam = new List<SqlParameter>();

            clauseWhereProduitStck.Append("DomaineId=@DOMAINEID AND ProduitId=@PRODUITID AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID ");
            lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
            lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.ProduitsId.ParameterName, criteresPmpa.ProduitId));
            lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Societe.SocieteId.ParameterName, criteresPmpa.SocieteId));
            lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Depot.DepotId.ParameterName, criteresPmpa.DepotId));
            if (!criteresPmpa.CondiProduitId.IsNullOrEmpty())
            {
                clauseWhereProduitStck.Append(" AND CondiProduitId=@CONDIPRODUITID ");
                lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, criteresPmpa.CondiProduitId));
            }
            if (!criteresPmpa.MillesimeId.IsNullOrEmpty())
            {
                clauseWhereProduitStck.Append(" AND MillesimeId=@MILLESIMEID ");
                lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQL.Millesime.MillesimeId.ParameterName, criteresPmpa.MillesimeId));
            }
            if (!criteresPmpa.CuveeId.IsNullOrEmpty())
            {
                clauseWhereProduitStck.Append(" AND CuveeId=@CUVEEID ");
                lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.Cuvees.CuveesId.ParameterName, criteresPmpa.CuveeId));
            }
            if (paramStockPhyBtParFisca && !string.IsNullOrEmpty(criteresPmpa.EtatFiscalLogeId))
            {
                clauseWhereProduitStck.Append(" AND EtatFiscalLogeId=@ETATFISCALLOGEID ");
                lstParam.Add(SqlParameterHelper.GetParameter(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, criteresPmpa.EtatFiscalLogeId));
            }

            StringBuilder sbRequete = new StringBuilder();
            sbRequete.Append("SELECT SUM(Quantite) AS SommeQtEntree FROM GCGestCom.VueSituationStockPhysique ");
            // BETWEEN includes both bounds, so entries dated exactly at dateDebut or dateFin are
            // counted. With no matching entry, SUM yields NULL and the 0 fallback applies.
            sbRequete.AppendFormat("WHERE {0} AND MvtStockSensId=@MVTSTOCKSENSID AND Dt BETWEEN @DT_DEBUT AND @DT_FIN", clauseWhereProduitStck);

            using (var session = new Common.GCDataAccessSession(br, typeof(CalculStockDAL)))
            {
                using (var command = session.CreateSqlCommand(sbRequete.ToString()))
                {
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_DEBUT", dateDebut));
                    command.Parameters.Add(SqlParameterHelper.GetParameter("@DT_FIN", dateFin));
                    command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLStock.MvtStockSens.MvtStockSensId.ParameterName, StockCst.MvtStockSensCode.Entree));
                    foreach (SqlParameter parametre in lstParam)
                    {
                        command.Parameters.Add(parametre);
                    }
                    using (DataAccessReaderResult resultReader = command.ExecuteReader())
                    {
                        if (resultReader.Read())
                        {
                            result = LectureEtConversionDonnees.LitDataReader<double>(resultReader, "SommeQtEntree", 0);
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


    }
}
