/*
 * Builds parts of a dynamic SQL stock-result query one advanced field at a time. Each bloc method
 * switches on a NomChampAvanceEnum value and, for the fields it handles, appends a join, a select
 * column, a GROUP BY term and an ORDER BY term to StringBuilders owned by the caller.
 * StockResultatChampRequete holds per-field Select, GroupBy and OrderBy flags, which stop the same
 * term from being appended twice. The two ref separator strings start as the caller's value and
 * become "," after the first term, so later terms are comma-joined. A bloc returns true when it
 * handled the field; when it returns false it has appended nothing.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Tools.IW.GC;
    using Lanlavik.Data;
    using Lanlavik.Data.DoubleDAO;
    using Lanlavik.Data.DAO;
    using Common.DAL;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.GestionCom.Facturation.DAL;
    using Lanlavik.GC.ComptaMat.Declarations;

    /// <summary>
    /// Fournisseur d'accès aux données pour l'impression du stock
    /// </summary>
    public static partial class ImpressionStockDAL
    {
        #region Méthodes

        #region ConstruireReqResultatStockLotTypeCommercialisationLib
        /// <summary>
        /// Construire requete actualise lot commercialisation lib
        /// </summary>
        /// <param name="options">options impression</param>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        private static void ConstruireReqResultatStockLotTypeCommercialisationLib(
            OptionsImpression options,
            StockResultatJointure stockResultatJointure,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder reqJointure,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            // The join text comes from StockResultatJointure, which is given the shared jointure
            // state and the GererLotReel option. Whatever it returns is appended before any flag
            // is checked, so it is appended even when the column's flags are already set.
            reqJointure.AppendLine(StockResultatJointure.DonnerJointureLot(stockResultatJointure, options.GererLotReel));
            // The flag is read and set through the LotTypeCommercialisationLib entry, but the
            // column actually selected is the raw LOT.TypeCommercialisationId under the alias
            // LotTypeCommercialisationId. Readers of the result must use that alias.
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationLib).Select)
            {
                // The leading ", " assumes requeteSelect already holds at least one column, so
                // this text is always a continuation of an existing select list.
                requeteSelect.AppendLine(", LOT.TypeCommercialisationId As LotTypeCommercialisationId ");
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationLib).Select = true;
            }

            // Setting the separator to "," after appending keeps the list well formed. If the
            // caller passed "" and this is the first term, the result is
            // "LOT.TypeCommercialisationId "; the next term from any field is then prefixed with
            // ",".
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationLib).GroupBy)
            {
                requeteGroupBy.AppendLine(virguleGroupBy + "LOT.TypeCommercialisationId ");
                virguleGroupBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationLib).GroupBy = true;
            }

            // ORDER BY is built the same way as GROUP BY but with its own flag and separator, so a
            // field can already be in one list without being in the other.
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationLib).OrderBy)
            {
                requeteOrderBy.AppendLine(virguleOrderBy + "LOT.TypeCommercialisationId ");
                virguleOrderBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationLib).OrderBy = true;
            }
        }
        #endregion

        #region ConstruireReqResultatStockLotTypeCommercialisationComptaMatADate
        /// <summary>
        /// Construire requete resultat stock lot type commercialisation comptamat a date
        /// </summary>
        /// <param name="parametreRequeteChampStockAvance">parametre requete champ stock avonce</param>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        private static void ConstruireReqResultatStockLotTypeCommercialisationComptaMatADate(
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
            // calcul du type de commercialisation comptamat en prenant en compte la date du jour
            reqJointure.AppendLine(StockResultatJointure.DonnerJointureLot(stockResultatJointure, parametreRequeteChampStockAvance.OptionsImpression.GererLotReel));

            // These names are placed into the CASE text and registered on the SqlCommand under the
            // same strings. A name changed in one place but not the other leaves an unbound
            // parameter in the query.
            string sParamTypeMixte = "@TYPECOMMERCIALISATIONCOMPTAMATID_S";
            string sParamTypeConforme = "@TYPECOMMERCIALISATIONCOMPTAMATID_C";
            string sParamTypeNonConforme = "@TYPECOMMERCIALISATIONCOMPTAMATID_NC";
            string sParamDelaiMoisInscriptionCommercialisableComptaMat = "@DELAIMOISINSCRIPTIONCOMMERCIALISABLECOMPTAMAT";
            string sParamDateEdition = "@DATEEDITION";
            // The CASE decides the type in three steps. A NULL type or the mixed type gives the
            // mixed value. The conforming type stays conforming. Any other type becomes conforming
            // only when DtTirage plus the delay in months falls before the edition date, and
            // non-conforming otherwise. For example, with a delay of 3, a lot drawn 4 months
            // before the edition date is shifted to 1 month before it and counts as conforming. A
            // lot drawn 2 months before lands 1 month after and stays non-conforming.
            string requeteTypeCommercialisationComptaMmatLot = string.Format(
                CultureInfo.CurrentCulture,
                "(CASE WHEN ({0}.TypeCommercialisationId IS NULL OR {0}.TypeCommercialisationId = {1}) THEN {1} ELSE " +
                    "(CASE WHEN {0}.TypeCommercialisationId = {2} THEN {2} ELSE " +
                        "(CASE WHEN DATEADD(month, {3}, {0}.DtTirage) < {4} THEN {2} ELSE {5} END) " +
                    "END) " +
                "END) ",
                "LOT",                                      /* 00 */
                sParamTypeMixte,                            /* 01 */
                sParamTypeConforme,                         /* 02 */
                sParamDelaiMoisInscriptionCommercialisableComptaMat, /* 03 */
                sParamDateEdition,                          /* 04 */
                sParamTypeNonConforme);                     /* 05 */

            // The three type parameters take the numeric values of the enum members, so the CASE
            // compares TypeCommercialisationId with the same integers the enum stores.
            SQLParameterHelper.SqlParameterAjouter(
                sParamTypeMixte,
                EnumHelper.GetNumericValue(TypeCommercialisationEnum.TypeCommercialisationMixte),
                parametreRequeteChampStockAvance.SqlCommand);

            SQLParameterHelper.SqlParameterAjouter(
                sParamTypeConforme,
                EnumHelper.GetNumericValue(TypeCommercialisationEnum.TypeCommercialisationConforme),
                parametreRequeteChampStockAvance.SqlCommand);

            SQLParameterHelper.SqlParameterAjouter(
                sParamTypeNonConforme,
                EnumHelper.GetNumericValue(TypeCommercialisationEnum.TypeCommercialisationNonConforme),
                parametreRequeteChampStockAvance.SqlCommand);

            // The month count passed to DATEADD comes from the registry parameter constant, not
            // from the print options, so it does not change between prints.
            SQLParameterHelper.SqlParameterAjouter(
                sParamDelaiMoisInscriptionCommercialisableComptaMat,
                ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat,
                parametreRequeteChampStockAvance.SqlCommand);

            // When no end-date filter is set, the current date and time is used as the comparison
            // date. The result can then differ between two runs of the same print.
            SQLParameterHelper.SqlParameterAjouter(
                sParamDateEdition,
                parametreRequeteChampStockAvance.FiltresImpression.DateFin ?? DateTime.Now,
                parametreRequeteChampStockAvance.SqlCommand);

            // This uses its own LotTypeCommercialisationComptamatADate flags, so its column is
            // added independently of ConstruireReqResultatStockLotTypeCommercialisationLib.
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationComptamatADate).Select)
            {
                // The whole CASE expression is put into the select list and aliased
                // LotTypeCommercialisationComptamatADate. Its parameters are registered above on
                // every call, whatever the flags say.
                requeteSelect.AppendLine(", " + requeteTypeCommercialisationComptaMmatLot + " As LotTypeCommercialisationComptamatADate");
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationComptamatADate).Select = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationComptamatADate).GroupBy)
            {
                // The full expression is repeated rather than the alias, because in SQL Server a
                // GROUP BY clause cannot refer to a select alias. The ORDER BY term below uses the
                // full text in the same way.
                requeteGroupBy.AppendLine(virguleGroupBy + requeteTypeCommercialisationComptaMmatLot);
                virguleGroupBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationComptamatADate).GroupBy = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationComptamatADate).OrderBy)
            {
                requeteOrderBy.AppendLine(virguleOrderBy + requeteTypeCommercialisationComptaMmatLot);
                virguleOrderBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotTypeCommercialisationComptamatADate).OrderBy = true;
            }
        }
        #endregion

        #region ConstruireReqResultatStockEmplacementLib
        /// <summary>
        /// Construire requete resultat stock emplacement lib
        /// </summary>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        private static void ConstruireReqResultatStockEmplacementLib(
            StockResultatJointure stockResultatJointure,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder reqJointure,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            // The emplacement join is obtained from the shared jointure state and appended on each
            // call, whatever the field's flags say.
            reqJointure.AppendLine(StockResultatJointure.DonnerJointureEmplacement(stockResultatJointure));
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EmplacementLib).Select)
            {
                // The EMP alias used here must match the alias in the text that
                // DonnerJointureEmplacement returns, or the query will not compile on the server.
                requeteSelect.AppendLine(", EMP.Libelle AS EmplacementLib ");
                stockResultatChampRequete.Champ(NomChampAvanceEnum.EmplacementLib).Select = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EmplacementLib).GroupBy)
            {
                requeteGroupBy.AppendLine(virguleGroupBy + "EMP.Libelle ");
                virguleGroupBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.EmplacementLib).GroupBy = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EmplacementLib).OrderBy)
            {
                requeteOrderBy.AppendLine(virguleOrderBy + "EMP.Libelle ");
                virguleOrderBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.EmplacementLib).OrderBy = true;
            }
        }
        #endregion

        #region ConstruireReqResultatStockUniteStockLib
        /// <summary>
        /// Construire requete resultat stock unite stock lib
        /// </summary>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        private static void ConstruireReqResultatStockUniteStockLib(
            StockResultatJointure stockResultatJointure,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder reqJointure,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            // The unit join supplies the U alias read by the label function below.
            reqJointure.AppendLine(StockResultatJointure.DonnerJointureUniteStock(stockResultatJointure));
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockLib).Select)
            {
                // The label is resolved in SQL through Commun.RenvoyerLibelle from the resource id
                // and the @PAYSID and @LANGUEID parameters. This method adds neither parameter, so
                // the command must already hold both when the query runs.
                requeteSelect.AppendLine(", Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) as UniteStockLib ");
                stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockLib).Select = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockLib).GroupBy)
            {
                // The same function call is repeated in GROUP BY and ORDER BY because the
                // UniteStockLib alias cannot be used in GROUP BY. The three copies must stay
                // identical for the grouping to match the selected column.
                requeteGroupBy.AppendLine(virguleGroupBy + "Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) ");
                virguleGroupBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockLib).GroupBy = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockLib).OrderBy)
            {
                requeteOrderBy.AppendLine(virguleOrderBy + "Commun.RenvoyerLibelle(U.ResourceId, @PAYSID, @LANGUEID) ");
                virguleOrderBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockLib).OrderBy = true;
            }
        }
        #endregion

        #region ConstruireReqResultatStockBloc10
        /// <summary>
        /// Construire requete resultat stock bloc10 select where
        /// </summary>
        /// <param name="parametreRequeteChampStockAvance">parametre requete champ stock avance</param>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        /// <returns>ok si construction bloc 10</returns>
        private static bool ConstruireReqResultatStockBloc10(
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
            // Only this bloc receives the whole ParametreRequeteChampStockAvance, because its
            // date-based field needs the SqlCommand, the filters and the options. Each handled
            // case returns true straight after appending, so only one field is processed per call.
            switch (parametreRequeteChampStockAvance.ChampAvance)
            {
                // Only the print options are passed on, since this field needs nothing but
                // GererLotReel to choose its lot join.
                case NomChampAvanceEnum.LotTypeCommercialisationLib:
                    ConstruireReqResultatStockLotTypeCommercialisationLib(
                        parametreRequeteChampStockAvance.OptionsImpression,
                        stockResultatJointure,
                        stockResultatChampRequete,
                        requeteSelect,
                        reqJointure,
                        requeteGroupBy,
                        ref virguleGroupBy,
                        requeteOrderBy,
                        ref virguleOrderBy);
                    return true;
                    
                // The full parameter object is passed because this case registers SQL parameters
                // on its SqlCommand and reads the end-date filter.
                case NomChampAvanceEnum.LotTypeCommercialisationComptamatADate:
                    ConstruireReqResultatStockLotTypeCommercialisationComptaMatADate(
                        parametreRequeteChampStockAvance,
                        stockResultatJointure,
                        stockResultatChampRequete,
                        requeteSelect,
                        reqJointure,
                        requeteGroupBy,
                        ref virguleGroupBy,
                        requeteOrderBy,
                        ref virguleOrderBy);
                    return true;

                case NomChampAvanceEnum.EmplacementLib:
                    ConstruireReqResultatStockEmplacementLib(
                        stockResultatJointure,
                        stockResultatChampRequete,
                        requeteSelect,
                        reqJointure,
                        requeteGroupBy,
                        ref virguleGroupBy,
                        requeteOrderBy,
                        ref virguleOrderBy);
                    return true;

                case NomChampAvanceEnum.UniteStockLib:
                    ConstruireReqResultatStockUniteStockLib(
                        stockResultatJointure,
                        stockResultatChampRequete,
                        requeteSelect,
                        reqJointure,
                        requeteGroupBy,
                        ref virguleGroupBy,
                        requeteOrderBy,
                        ref virguleOrderBy);
                    return true;

                // Degre is listed here but returns false without appending anything. The field is
                // handled by the Degre case of ConstruireReqResultatStockBloc11.
                case NomChampAvanceEnum.Degre:
                    return false;

                // This field is inlined instead of delegated and touches only the Select and
                // GroupBy flags. No ORDER BY term is added, and its OrderBy flag is left as it
                // was.
                case NomChampAvanceEnum.MvtComptaMatId:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtComptaMatId).Select)
                    {
                        requeteSelect.AppendLine(", D.MvtComptaMatId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtComptaMatId).Select = true;
                    }

                    // Grouping on D.MvtComptaMatId is needed because the column is selected
                    // without an aggregate, so it must appear in GROUP BY for the query to be
                    // valid.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtComptaMatId).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.MvtComptaMatId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.MvtComptaMatId).GroupBy = true;
                    }

                    return true;
            }

            // Any field not listed falls through to false, which tells the caller that nothing was
            // appended by this bloc.
            return false;
        }
        #endregion

        #region ConstruireReqResultatStockBloc11
        /// <summary>
        /// Construire requete resultat stock bloc11 select where
        /// </summary>
        /// <param name="champAvance">nom champ avance</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        /// <returns>ok si construction bloc 11</returns>
        private static bool ConstruireReqResultatStockBloc11(
            NomChampAvanceEnum champAvance,
            StockResultatChampRequete stockResultatChampRequete,
            StringBuilder requeteSelect,
            StringBuilder requeteGroupBy,
            ref string virguleGroupBy,
            StringBuilder requeteOrderBy,
            ref string virguleOrderBy)
        {
            // This bloc needs no join builder or jointure state: its three fields read STCTE and
            // D, which must already be joined by the rest of the query.
            switch (champAvance)
            {
                // The stock Degre comes from STCTE and keeps its own column name, so no alias is
                // given.
                case NomChampAvanceEnum.Degre:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Degre).Select)
                    {
                        requeteSelect.AppendLine(", STCTE.Degre ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Degre).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Degre).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.Degre ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Degre).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Degre).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "STCTE.Degre ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Degre).OrderBy = true;
                    }

                    return true;

                // DegreMvt reads the same Degre column name from D, so the alias DegreMvt keeps it
                // apart from the STCTE.Degre column that the Degre case can add to the same
                // result.
                case NomChampAvanceEnum.DegreMvt:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DegreMvt).Select)
                    {
                        requeteSelect.AppendLine(", D.Degre As DegreMvt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DegreMvt).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DegreMvt).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.Degre ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DegreMvt).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DegreMvt).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "D.Degre ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DegreMvt).OrderBy = true;
                    }

                    return true;

                // The movement comment is selected, grouped and ordered as is, so rows that differ
                // only by comment text come out as separate groups.
                case NomChampAvanceEnum.CommentaireMvt:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CommentaireMvt).Select)
                    {
                        requeteSelect.AppendLine(", D.Commentaire as CommentaireMvt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CommentaireMvt).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CommentaireMvt).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.Commentaire ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CommentaireMvt).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CommentaireMvt).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "D.Commentaire ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CommentaireMvt).OrderBy = true;
                    }

                    return true;
            }

            // Fields other than Degre, DegreMvt and CommentaireMvt return false with all builders
            // and flags untouched.
            return false;
        }
        #endregion

        #region ConstruireReqResultatStockBloc12
        /// <summary>
        /// Construire requete resultat stock bloc12 select where
        /// </summary>
        /// <param name="champAvance">nom champ avance</param>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        /// <returns>ok si construction bloc 12</returns>
        ////F09 - DAL - ImpressionStockDAL.cs method ConstruireReqResultatStockBloc12 complexity increase is caused by features to the query of the application print 
        private static bool ConstruireReqResultatStockBloc12(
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
            // Every case in this bloc reads a product column through the P alias. Each one
            // therefore asks StockResultatJointure for the product join before adding its column.
            switch (champAvance)
            {
                // The Car4Code, Car5Code and Car6Code cases follow one pattern, differing only in
                // the P column and the alias. A new characteristic column can be added by copying
                // a case and changing both names together with the enum member.
                case NomChampAvanceEnum.Car4Code:
                    // The product join is requested on each call, even when P.Car4 is already
                    // selected, grouped and ordered. Whether the join text repeats is decided by
                    // StockResultatJointure.
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car4 As Car4Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car4 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car4 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car4Code).OrderBy = true;
                    }

                    return true;

                // Car5Code uses its own flag entry, so selecting it does not stop Car4Code or
                // Car6Code from being added to the same query.
                case NomChampAvanceEnum.Car5Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car5 As Car5Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car5 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car5 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car5Code).OrderBy = true;
                    }

                    return true;

                // Car6Code appends P.Car6 to the select, GROUP BY and ORDER BY lists under the
                // alias Car6Code, each step guarded by its own flag.
                case NomChampAvanceEnum.Car6Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car6 As Car6Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car6 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car6 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car6Code).OrderBy = true;
                    }

                    return true;
            }

            // An unmatched field returns false and leaves reqJointure untouched too, because the
            // product join is appended only inside the matched cases.
            return false;
        }
        #endregion

        #region ConstruireReqResultatStockBloc13
        /// <summary>
        /// Construire requete resultat stock bloc13 select where
        /// </summary>
        /// <param name="champAvance">nom champ avance</param>
        /// <param name="stockResultatJointure">jointure stock resultat</param>
        /// <param name="stockResultatChampRequete">stock resultat champ requete</param>
        /// <param name="requeteSelect">requete select</param>
        /// <param name="reqJointure">requete jointure</param>
        /// <param name="requeteGroupBy">requete groupby</param>
        /// <param name="virguleGroupBy">virgule groupby</param>
        /// <param name="requeteOrderBy">requete orderby</param>
        /// <param name="virguleOrderBy">virgule orderby</param>
        /// <returns>ok si construction bloc 13</returns>
        ////F09 - DAL - ImpressionStockDAL.cs method ConstruireReqResultatStockBloc13 complexity increase is caused by features to the query of the application print 
        private static bool ConstruireReqResultatStockBloc13(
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
            // This bloc carries on the product-characteristic pattern of the previous bloc for
            // Car7Code to Car9Code, with the same join call and the same three flag-guarded
            // appends per field.
            switch (champAvance)
            {
                // For Car7Code, the product join is requested first so that the P alias exists
                // before P.Car7 is used.
                case NomChampAvanceEnum.Car7Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car7 As Car7Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car7 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car7 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car7Code).OrderBy = true;
                    }

                    return true;

                // Car8Code has its own flag entry, so calling it after Car7Code adds P.Car8 after
                // P.Car7, preceded by "," in both the GROUP BY and ORDER BY lists.
                case NomChampAvanceEnum.Car8Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car8 As Car8Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car8 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car8 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car8Code).OrderBy = true;
                    }

                    return true;

                // Car9Code is the last field handled in this file. Its terms go at the end of the
                // ORDER BY list, so it sorts after any field added earlier.
                case NomChampAvanceEnum.Car9Code:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).Select)
                    {
                        requeteSelect.AppendLine(", P.Car9 As Car9Code ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Car9 ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Car9 ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Car9Code).OrderBy = true;
                    }

                    return true;
            }

            // Returning false with no change lets the caller know that Car7Code to Car9Code did
            // not match. No join, column or separator has been changed.
            return false;
        }
        #endregion

        #endregion
    }
}
