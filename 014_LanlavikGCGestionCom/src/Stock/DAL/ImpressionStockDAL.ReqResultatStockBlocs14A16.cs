/*
 * Builds the dynamic stock-result SQL query for a few advanced fields by appending fragments to
 * shared SELECT, join, GROUP BY and ORDER BY builders. Each method switches on a field, adds that
 * field's fragments and returns true, or returns false for a field it does not handle, so the
 * caller can pass the field on to another block. A per-field flag object (Select, GroupBy,
 * OrderBy) is shared across calls and keeps a column from being appended twice. The GROUP BY and
 * ORDER BY separators are passed by ref and become "," after the first entry, so later entries get
 * a leading comma. The supplier fields also register their SQL parameters on the command that will
 * run the query.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    #region Using

    using System;
    using System.Data.SqlClient;
    using System.Text;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.GestionCom.Stock.Contracts;
    using Lanlavik.GC.GestionCom.Stock.Entities;
    using IW;

    #endregion

    /// <summary>
    /// Impression Stock
    /// </summary>
    public static partial class ImpressionStockDAL
    {
        /// <summary>
        /// Handles the movement system date, movement id, direction and product long-label fields
        /// and returns false for any other field. Each clause is guarded by its own flag and sets
        /// that flag right after appending. With an empty separator passed in, the first GROUP BY
        /// entry is "D.DtSysteme" with no comma, the separator becomes ",", and a later MvtStockId
        /// entry is written as ",D.MvtStockId".
        /// </summary>
        private static bool ConstruireReqResultatStockBloc14(
            NomChampAvanceEnum champAvance,
            StockResultatJointure stockResultatJointure,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder reqJointure,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            switch (champAvance)
            {
                case NomChampAvanceEnum.DtSystemeMvt:

                    // Checking the flag before appending keeps the column out of the SELECT list a
                    // second time when the field reaches this method again. Setting it just after
                    // is what makes the guard work on that next pass.
                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.DtSystemeMvt).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", D.DtSysteme As DtSystemeMvt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DtSystemeMvt).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.DtSystemeMvt).GroupBy.Equals(false))
                    {
                        // The current separator is written before the column and then forced to
                        // ",". This order is what keeps a leading comma off the first GROUP BY
                        // entry and puts one on every later entry.
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.DtSysteme ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DtSystemeMvt).GroupBy = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.DtSystemeMvt).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "D.DtSysteme ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DtSystemeMvt).OrderBy = true;
                    }

                    return true;

                // The movement id is selected and grouped but gets no ORDER BY entry, so it does
                // not change the row order.
                case NomChampAvanceEnum.MvtStockId:

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtStockId).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", D.MvtStockId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtStockId).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtStockId).GroupBy.Equals(false))
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.MvtStockId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtStockId).GroupBy = true;
                    }

                    return true;

                // For this field the query returns the direction id column, D.MvtStockSensId, and
                // not a code. It is grouped but not ordered.
                case NomChampAvanceEnum.SensCode:

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.SensCode).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", D.MvtStockSensId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SensCode).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.SensCode).GroupBy.Equals(false))
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.MvtStockSensId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.SensCode).GroupBy = true;
                    }

                    return true;

                // The product join is appended on every call, before any flag is checked. The
                // flags tested below belong to ProduitId and ProduitLibCourt, not ProduitLibLong.
                // After this case those two fields count as already selected, grouped and, for the
                // short label, ordered.
                case NomChampAvanceEnum.ProduitLibLong:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", STCTE.ProduitId as ProduitId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).GroupBy.Equals(false))
                    {
                        // The product id is grouped so it can stay in the SELECT list next to the
                        // label. Ordering uses only the short label.
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.ProduitId  ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).GroupBy = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", P.LibelleCourt as ProduitLibCourt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy.Equals(false))
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.LibelleCourt  ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.LibelleCourt  ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).OrderBy = true;
                    }

                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Handles the cuvee label, the cuvee code and the colour label, and returns false for any
        /// other field. Each case first appends the join its columns need, then adds the
        /// flag-guarded SELECT, GROUP BY and ORDER BY entries.
        /// </summary>
        private static bool ConstruireReqResultatStockBloc15(
            NomChampAvanceEnum champAvance,
            StockResultatJointure stockResultatJointure,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder reqJointure,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            switch (champAvance)
            {
                case NomChampAvanceEnum.CuveeLib:
                    // The cuvee label and cuvee code cases both request the same cuvee join. When
                    // both fields are asked for, this builder receives that join text once per
                    // case.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureCuvee(stockResultatJointure));

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", CU.Libelle As CuveeLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).GroupBy.Equals(false))
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "CU.Libelle ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).GroupBy = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "CU.Libelle ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeLib).OrderBy = true;
                    }

                    return true;
                // Same pattern as the label case but on CU.Code. The flags are separate, so
                // requesting both fields selects, groups and orders by both columns.
                case NomChampAvanceEnum.CuveeCode:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureCuvee(stockResultatJointure));

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeCode).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", CU.Code As CuveeCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeCode).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeCode).GroupBy.Equals(false))
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "CU.Code ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeCode).GroupBy = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeCode).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "CU.Code ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CuveeCode).OrderBy = true;
                    }

                    return true;

                case NomChampAvanceEnum.CouleurLib:
                    // The colour label comes from a database function called with @PAYSID and
                    // @LANGUEID. This method does not add those parameters, so they must already
                    // be on the command when the query runs.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureCouleurVinAlc(stockResultatJointure));

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurLib).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", Commun.RenvoyerLibelle(CO.ResourceId, @PAYSID, @LANGUEID) as CouleurLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurLib).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurLib).GroupBy.Equals(false))
                    {
                        // The GROUP BY repeats the whole function call and not the alias. A
                        // non-aggregated SELECT expression has to match a grouped expression, and
                        // a SELECT alias cannot be used in GROUP BY.
                        requeteGroupBy.AppendLine(virguleGroupBy + "Commun.RenvoyerLibelle(CO.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurLib).GroupBy = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurLib).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "Commun.RenvoyerLibelle(CO.ResourceId, @PAYSID, @LANGUEID) ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurLib).OrderBy = true;
                    }

                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Takes the parameter object rather than a bare field because the supplier cases need its
        /// SqlCommand to register parameters. The switch reads the field from that object.
        /// </summary>
        private static bool ConstruireReqResultatStockBloc16(
            ParametreRequeteChampStockAvance parametreRequeteChampStockAvance,
            StockResultatJointure stockResultatJointure,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder reqJointure,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            switch (parametreRequeteChampStockAvance.ChampAvance)
            {
                case NomChampAvanceEnum.FournisseurCode:

                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureTiers(stockResultatJointure));

                    // The parameter name is the movement-nature parameter's base name plus "_" and
                    // the purchase-document code. Its value is that same code, so the CASE below
                    // compares the movement nature against the purchase-document value.
                    string mvtStockNatureIdDocAchatParamName = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocAchat;
                    SQLParameterHelper.SqlParameterAjouter(
                        mvtStockNatureIdDocAchatParamName,
                        StockCst.MvtStockNatureCode.DocAchat,
                        parametreRequeteChampStockAvance.SqlCommand);

                    // The supplier code is kept only for purchase-document movements or movements
                    // that carry a supplier tiers id. Every other row gets NULL, and those rows
                    // then fall into a single NULL group.
                    string queryFournisseurCode = " CASE WHEN D.MvtStockNatureId = " + mvtStockNatureIdDocAchatParamName + " OR D.FournisseurTiersId IS NOT NULL THEN TIERS.Code END ";

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", " + queryFournisseurCode + " AS FournisseurCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).GroupBy.Equals(false))
                    {
                        // The full CASE expression is grouped rather than the alias, so the
                        // grouping matches the selected value exactly.
                        requeteGroupBy.AppendLine(virguleGroupBy + queryFournisseurCode);
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).GroupBy = true;
                    }

                    // The ORDER BY entry is added only when neither this field nor the client code
                    // has already set its OrderBy flag. If the client code already orders the
                    // rows, this expression is left out and the supplier-code OrderBy flag stays
                    // false.
                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).OrderBy.Equals(false) &&
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientCode).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + queryFournisseurCode);
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurCode).OrderBy = true;
                    }

                    return true;

                case NomChampAvanceEnum.FournisseurNom:

                    // The supplier name uses the tiers description join, not the plain tiers join
                    // used for the code.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureTiersDescription(stockResultatJointure));

                    // Builds the same purchase-document parameter name as the code case and adds
                    // it to the command as well, so the CASE below can refer to it.
                    mvtStockNatureIdDocAchatParamName = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocAchat;
                    SQLParameterHelper.SqlParameterAjouter(
                        mvtStockNatureIdDocAchatParamName,
                        StockCst.MvtStockNatureCode.DocAchat,
                        parametreRequeteChampStockAvance.SqlCommand);

                    string typeEntrepriseIdParamName = "@TypeEntrepriseId_SO";
                    // The literal "SO" is bound as a parameter and compared with
                    // ETD.TypeEntreprise.
                    SQLParameterHelper.SqlParameterAjouter(typeEntrepriseIdParamName, "SO", parametreRequeteChampStockAvance.SqlCommand);

                    // The outer CASE applies the same purchase-document or supplier-id test as the
                    // code field and gives NULL otherwise. Inside it, a row with a PP.TiersId
                    // takes PPD.NomUsage. Otherwise a row whose ETD.TypeEntreprise equals the "SO"
                    // parameter takes ETD.Denomination, and any other row takes ETD.Nom.
                    string queryFournisseurNom = " CASE WHEN D.MvtStockNatureId = " + mvtStockNatureIdDocAchatParamName + " OR D.FournisseurTiersId IS NOT NULL THEN " +
                                                                                   " CASE  WHEN PP.TiersId IS NOT NULL THEN PPD.NomUsage " +
                                                                                   " WHEN ETD.TypeEntreprise = " + typeEntrepriseIdParamName + " THEN ETD.Denomination " +
                                                                                   " ELSE ETD.Nom  " +
                                                                                   " END " +
                                                                                   " END ";

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).Select.Equals(false))
                    {
                        requeteSelect.AppendLine(", " + queryFournisseurNom + " AS FournisseurNom ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).Select = true;
                    }

                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).GroupBy.Equals(false))
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + queryFournisseurNom);
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).GroupBy = true;
                    }

                    // Like the supplier code, the name is ordered only when neither this field nor
                    // the client name has already set its OrderBy flag. This keeps a second name
                    // expression out of the ORDER BY when the client name is already in it.
                    if (stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).OrderBy.Equals(false) &&
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ClientNom).OrderBy.Equals(false))
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + queryFournisseurNom);
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FournisseurNom).OrderBy = true;
                    }

                    return true;

                default:
                    return false;
            }
        }
    }
}
