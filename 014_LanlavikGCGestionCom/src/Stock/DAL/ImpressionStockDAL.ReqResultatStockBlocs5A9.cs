/*
 * Builds an advanced stock result query field by field. For each requested field it appends to
 * caller-owned StringBuilders: sometimes a join clause, always a SELECT column and a GROUP BY
 * expression, and for about half the fields an ORDER BY expression. Each of the Bloc5 to Bloc9
 * methods handles one family of fields in a switch. Each returns true when it recognised the field
 * and false otherwise, so the result tells whether the field belongs to that family. The Select,
 * GroupBy and OrderBy flags kept per field in StockResultatChampRequete let each of those
 * fragments be written at most once. The two separators are passed by ref, so the comma set after
 * the first entry carries into every later call.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    #region NameSpaces

    using System;
    using System.Text;

    #endregion

    public static partial class ImpressionStockDAL
    {
        /// <summary>
        /// Permet de savoir si le code a traité un champ de la famille 5
        /// </summary>
        /// <returns>Retourne si le champ correspond au type de CHamp demandé</returns>
        private static bool ConstruireReqResultatStockBloc5(NomChampAvanceEnum champAvance, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            // Returns true as soon as a case has written its fragments. Any other field falls
            // through to the final false and leaves every builder, separator and flag untouched,
            // because nothing is changed before the switch.
            switch (champAvance)
            {
                // The three capsule fields read columns of alias P, so the product join is
                // appended first. Its text comes from StockResultatJointure, built with the shared
                // stockResultatJointure object. It is appended on every call, outside the Select
                // and GroupBy flags that guard the other fragments.
                case NomChampAvanceEnum.CentilisationCapsule:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    // The Select flag records that this column is already in the SELECT list.
                    // Testing it before appending means a second request for the same field adds
                    // no column, and the flag simply stays true.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CentilisationCapsule).Select)
                    {
                        // Every SELECT fragment in these methods starts with a comma, so the
                        // SELECT list must already hold at least one column before any of them
                        // runs.
                        requeteSelect.AppendLine(", P.Volume as CentilisationCapsule ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CentilisationCapsule).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CentilisationCapsule).GroupBy)
                    {
                        // The separator the caller passed in is written before the expression, and
                        // then the ref parameter becomes a comma. After the first GROUP BY entry,
                        // the next one comes out as ",P.CouleurCapsuleId " on its own line, since
                        // AppendLine ends each entry.
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Volume ");
                        virguleGroupBy = ",";
                        // The flag is set only after the expression is appended, so a later call
                        // for the same field skips the block and leaves the separator as it is.
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CentilisationCapsule).GroupBy = true;
                    }

                    return true;

                // Selects and groups by the same identifier column, P.CouleurCapsuleId, so the
                // aliased SELECT column always matches a GROUP BY key.
                case NomChampAvanceEnum.CouleurCapsule:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurCapsule).Select)
                    {
                        requeteSelect.AppendLine(", P.CouleurCapsuleId as CouleurCapsule ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurCapsule).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurCapsule).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.CouleurCapsuleId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.CouleurCapsule).GroupBy = true;
                    }

                    return true;

                // Same pattern as the other capsule fields: product join, then the P.TypeCapsuleId
                // column under its own TypeCapsule flags. No ORDER BY entry is added for any
                // capsule field.
                case NomChampAvanceEnum.TypeCapsule:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.TypeCapsule).Select)
                    {
                        requeteSelect.AppendLine(", P.TypeCapsuleId as TypeCapsule ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.TypeCapsule).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.TypeCapsule).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.TypeCapsuleId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.TypeCapsule).GroupBy = true;
                    }

                    return true;

                // Alias D is used with no join in this method, so D must already be defined
                // elsewhere in the query. DateMvt is the first field of this family that also adds
                // an ORDER BY entry, so rows are sorted by movement date.
                case NomChampAvanceEnum.DateMvt:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DateMvt).Select)
                    {
                        requeteSelect.AppendLine(", D.Dt As DateMvt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DateMvt).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DateMvt).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.Dt ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DateMvt).GroupBy = true;
                    }

                    // The ORDER BY list has its own separator and its own flag, independent of the
                    // GROUP BY ones. A field can therefore already be grouped yet still be added
                    // to the sort, or the reverse.
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DateMvt).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "D.Dt ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DateMvt).OrderBy = true;
                    }

                    return true;

                // Before its own column, RefPieceMvt adds the nature id under the NatureCode
                // flags, not its own. When that column was not yet present, it lands just before
                // the piece reference in SELECT, GROUP BY and ORDER BY. A later NatureCode request
                // in Bloc9 then finds its Select and GroupBy flags already set and adds nothing.
                case NomChampAvanceEnum.RefPieceMvt:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).Select)
                    {
                        // No alias is given, so the result column keeps the name MvtStockNatureId.
                        requeteSelect.AppendLine(", D.MvtStockNatureId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.MvtStockNatureId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "D.MvtStockNatureId ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).OrderBy = true;
                    }

                    // The fragment holds two expressions: D.NrPiece, then a CASE that yields the
                    // comment when the piece number is 0 and the number converted to text
                    // otherwise. For example, NrPiece 0 gives D.Commentaire and NrPiece 1234 gives
                    // '1234'. A NULL NrPiece matches neither WHEN, so the CASE yields NULL.
                    string casRefPieceMvt = "D.NrPiece ,  CASE    WHEN (D.NrPiece = 0) THEN D.Commentaire    WHEN (D.NrPiece <> 0) THEN CONVERT(nvarchar(30),D.NrPiece)  END ";
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.RefPieceMvt).Select)
                    {
                        // Only the CASE receives the RefPieceMvt alias. D.NrPiece goes in ahead of
                        // it as a separate, unaliased column, so this one field adds two columns
                        // to the SELECT.
                        requeteSelect.AppendLine(", " + casRefPieceMvt + " AS RefPieceMvt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.RefPieceMvt).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.RefPieceMvt).GroupBy)
                    {
                        // Both expressions go into GROUP BY as well, because in standard SQL
                        // grouping every non-aggregated SELECT expression must appear there. The
                        // piece number and the computed reference are therefore both group keys.
                        requeteGroupBy.AppendLine(virguleGroupBy + casRefPieceMvt);
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.RefPieceMvt).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.RefPieceMvt).OrderBy)
                    {
                        // Sorting by this fragment orders first by the numeric piece number, then
                        // by the text reference. Rows whose piece number is 0 all share the first
                        // key, so among themselves they end up ordered by comment text.
                        requeteOrderBy.AppendLine(virguleOrderBy + casRefPieceMvt);
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.RefPieceMvt).OrderBy = true;
                    }

                    return true;
            }

            return false;
        }

        /// <summary>
        /// Permet de savoir si le code a traité un champ de la famille 6
        /// </summary>
        /// <returns>Retourne si le champ correspond au type de CHamp demandé</returns>
        private static bool ConstruireReqResultatStockBloc6(NomChampAvanceEnum champAvance, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy)
        {
            // This family takes no ORDER BY builder or separator: its five fields are only
            // selected and grouped, never sorted. reqJointure is used only by the Centilisation
            // case.
            switch (champAvance)
            {
                // Alias STCTE is used without any join in this method, so the query must already
                // define it elsewhere. The fiscal state, the detention and the stock unit fields
                // are all plain identifier columns of that alias.
                case NomChampAvanceEnum.EtatFiscCode:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscCode).Select)
                    {
                        requeteSelect.AppendLine(", STCTE.EtatFiscalLogeId As EtatFiscCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.EtatFiscalLogeId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.EtatFiscCode).GroupBy = true;
                    }

                    return true;

                // Same select-and-group pattern as the fiscal state case, for
                // STCTE.DetentionDroitId under the alias DetDroitCode and its own flags.
                case NomChampAvanceEnum.DetDroitCode:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitCode).Select)
                    {
                        requeteSelect.AppendLine(", STCTE.DetentionDroitId As DetDroitCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.DetentionDroitId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.DetDroitCode).GroupBy = true;
                    }

                    return true;

                // This case and the two after it write the expression with no trailing space and
                // set the separator to ", " instead of ",". The difference is only whitespace,
                // since AppendLine ends each entry with a line break.
                case NomChampAvanceEnum.UniteStockCode:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockCode).Select)
                    {
                        requeteSelect.AppendLine(", STCTE.UniteStockId as UniteStockCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.UniteStockId");
                        virguleGroupBy = ", ";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.UniteStockCode).GroupBy = true;
                    }

                    return true;

                // The field is named Centilisation but the SELECT alias is CondiVolume, so code
                // reading the result must look for CondiVolume. The CONDI alias has to come from
                // the join text returned by DonnerJointureCondiProduit, which is appended just
                // before.
                case NomChampAvanceEnum.Centilisation:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureCondiProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Centilisation).Select)
                    {
                        requeteSelect.AppendLine(", CONDI.Volume as CondiVolume ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Centilisation).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.Centilisation).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "CONDI.Volume");
                        virguleGroupBy = ", ";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.Centilisation).GroupBy = true;
                    }

                    return true;

                // ProduitId is read from STCTE.ProduitId rather than from alias P, so no product
                // join is added for this field.
                case NomChampAvanceEnum.ProduitId:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).Select)
                    {
                        requeteSelect.AppendLine(", STCTE.ProduitId as ProduitId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "STCTE.ProduitId");
                        virguleGroupBy = ", ";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitId).GroupBy = true;
                    }

                    return true;
            }

            return false;
        }

        /// <summary>
        /// Permet de savoir si le code a traité un champ de la famille 7
        /// </summary>
        /// <returns>Retourne si le champ correspond au type de CHamp demandé</returns>
        private static bool ConstruireReqResultatStockBloc7(NomChampAvanceEnum champAvance, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            // Each case in this family appends its join, then selects, groups and sorts by one and
            // the same expression. The rows are therefore sorted by these labels and codes in the
            // order the fields reach these methods, after any sort keys added earlier.
            switch (champAvance)
            {
                // The column uses the alias INAOAppel, which the join text from
                // DonnerJointureInaoAppel has to supply. Likewise, the next case reads
                // INAODenom.Libelle through the join from DonnerJointureInaoDenom.
                case NomChampAvanceEnum.INAOAppel:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureInaoAppel(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.INAOAppel).Select)
                    {
                        requeteSelect.AppendLine(", INAOAppel.Libelle as INAOAppel ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.INAOAppel).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.INAOAppel).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "INAOAppel.Libelle ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.INAOAppel).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.INAOAppel).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "INAOAppel.Libelle ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.INAOAppel).OrderBy = true;
                    }

                    return true;

                case NomChampAvanceEnum.INAODenom:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureInaoDenom(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.INAODenom).Select)
                    {
                        requeteSelect.AppendLine(", INAODenom.Libelle as INAODenom ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.INAODenom).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.INAODenom).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "INAODenom.Libelle ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.INAODenom).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.INAODenom).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "INAODenom.Libelle ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.INAODenom).OrderBy = true;
                    }

                    return true;

                // ProduitCode and ProduitLibCourt reuse the product join that the capsule fields
                // of family 5 also use. When several such fields are requested,
                // DonnerJointureProduit is called once per field with the same
                // stockResultatJointure object.
                case NomChampAvanceEnum.ProduitCode:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).Select)
                    {
                        requeteSelect.AppendLine(", P.Code as ProduitCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).GroupBy)
                    {
                        // The double trailing space is harmless, because each entry still ends
                        // with the line break added by AppendLine.
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.Code  ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.Code  ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitCode).OrderBy = true;
                    }

                    return true;

                // Same pattern as ProduitCode for the short label column P.LibelleCourt, with its
                // own ProduitLibCourt flags.
                case NomChampAvanceEnum.ProduitLibCourt:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureProduit(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).Select)
                    {
                        requeteSelect.AppendLine(", P.LibelleCourt as ProduitLibCourt ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "P.LibelleCourt  ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "P.LibelleCourt  ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.ProduitLibCourt).OrderBy = true;
                    }

                    return true;
            }

            return false;
        }

        /// <summary>
        /// Permet de savoir si le code a traité un champ de la famille 8
        /// </summary>
        /// <returns>Retourne si le champ correspond au type de CHamp demandé</returns>
        private static bool ConstruireReqResultatStockBloc8(NomChampAvanceEnum champAvance, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            // This family pairs a code and a label for two tables: alias F comes from
            // DonnerJointureFamPdt and alias V from DonnerJointureVinAlc. Requesting both the code
            // and the label of one table calls the same join builder twice.
            switch (champAvance)
            {
                case NomChampAvanceEnum.FamArtCode:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureFamPdt(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtCode).Select)
                    {
                        requeteSelect.AppendLine(", F.Code As FamArtCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtCode).GroupBy)
                    {
                        // When both FamArtCode and FamArtLib are requested, F.Code and
                        // F.LibelleCourt become separate group keys. There is then one row per
                        // distinct code and label pair.
                        requeteGroupBy.AppendLine(virguleGroupBy + "F.Code ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtCode).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "F.Code ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtCode).OrderBy = true;
                    }

                    return true;

                // Shares the F join with FamArtCode. Its own flags keep the label column
                // independent of whether the code column was already added.
                case NomChampAvanceEnum.FamArtLib:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureFamPdt(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).Select)
                    {
                        requeteSelect.AppendLine(", F.LibelleCourt As FamArtLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "F.LibelleCourt ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "F.LibelleCourt ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.FamArtLib).OrderBy = true;
                    }

                    return true;

                // Alias V is read only after the join from DonnerJointureVinAlc is appended. The
                // code and the label follow the same select, group and sort steps as the F fields
                // above.
                case NomChampAvanceEnum.VinAlcCode:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureVinAlc(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcCode).Select)
                    {
                        requeteSelect.AppendLine(", V.Code As VinAlcCode ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "V.Code ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcCode).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcCode).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "V.Code ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcCode).OrderBy = true;
                    }

                    return true;

                case NomChampAvanceEnum.VinAlcLib:
                    reqJointure.AppendLine(StockResultatJointure.DonnerJointureVinAlc(stockResultatJointure));
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).Select)
                    {
                        requeteSelect.AppendLine(", V.Libelle As VinAlcLib ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "V.Libelle ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).GroupBy = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).OrderBy)
                    {
                        requeteOrderBy.AppendLine(virguleOrderBy + "V.Libelle ");
                        virguleOrderBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.VinAlcLib).OrderBy = true;
                    }

                    return true;
            }

            return false;
        }

        /// <summary>
        /// Appends the lot join, whose text depends on options.GererLotReel, then selects, groups
        /// and sorts by LOT.NrLot under the NrLot flags. It returns nothing because its caller has
        /// already chosen the field.
        /// </summary>
        private static void ConstruireReqResultatStockNrLot(OptionsImpression options, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            // options is dereferenced here, so passing null would throw a NullReferenceException
            // before anything is appended. Both lot helpers pass the same option, so they ask for
            // the lot join in the same way.
            reqJointure.AppendLine(StockResultatJointure.DonnerJointureLot(stockResultatJointure, options.GererLotReel));
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NrLot).Select)
            {
                requeteSelect.AppendLine(", LOT.NrLot As NrLot ");
                stockResultatChampRequete.Champ(NomChampAvanceEnum.NrLot).Select = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NrLot).GroupBy)
            {
                requeteGroupBy.AppendLine(virguleGroupBy + "LOT.NrLot ");
                virguleGroupBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.NrLot).GroupBy = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NrLot).OrderBy)
            {
                requeteOrderBy.AppendLine(virguleOrderBy + "LOT.NrLot ");
                virguleOrderBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.NrLot).OrderBy = true;
            }
        }

        /// <summary>
        /// Same steps as the NrLot helper, for LOT.DtTirage under its own LotDtTirage flags. When
        /// both lot fields are requested, the one requested first becomes the earlier sort key.
        /// </summary>
        private static void ConstruireReqResultatStockLotDtTirage(OptionsImpression options, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            reqJointure.AppendLine(StockResultatJointure.DonnerJointureLot(stockResultatJointure, options.GererLotReel));
            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotDtTirage).Select)
            {
                requeteSelect.AppendLine(", LOT.DtTirage As LotDtTirage ");
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotDtTirage).Select = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotDtTirage).GroupBy)
            {
                requeteGroupBy.AppendLine(virguleGroupBy + "LOT.DtTirage ");
                virguleGroupBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotDtTirage).GroupBy = true;
            }

            if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.LotDtTirage).OrderBy)
            {
                requeteOrderBy.AppendLine(virguleOrderBy + "LOT.DtTirage ");
                virguleOrderBy = ",";
                stockResultatChampRequete.Champ(NomChampAvanceEnum.LotDtTirage).OrderBy = true;
            }
        }

        /// <summary>
        /// Unlike the other families, this method receives the whole
        /// ParametreRequeteChampStockAvance. The lot cases need its OptionsImpression as well as
        /// the field, and the field to test is read from its ChampAvance.
        /// </summary>
        private static bool ConstruireReqResultatStockBloc9(ParametreRequeteChampStockAvance parametreRequeteChampStockAvance, StockResultatJointure stockResultatJointure, StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            switch (parametreRequeteChampStockAvance.ChampAvance)
            {
                case NomChampAvanceEnum.NrLot:
                    // The separators are forwarded by ref, so a comma set inside the helper
                    // reaches this method's caller too.
                    ConstruireReqResultatStockNrLot(parametreRequeteChampStockAvance.OptionsImpression, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy);
                    return true;

                case NomChampAvanceEnum.LotDtTirage:
                    // Gets exactly the same arguments as the NrLot helper, so both lot fields
                    // share one join builder, the same option and the same separators.
                    ConstruireReqResultatStockLotDtTirage(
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

                // NatureCode shares its flags with the first step of the RefPieceMvt case in
                // family 5, so if that case ran first nothing is added here. This case adds no
                // ORDER BY entry, whereas RefPieceMvt does sort on the same column.
                case NomChampAvanceEnum.NatureCode:
                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).Select)
                    {
                        requeteSelect.AppendLine(", D.MvtStockNatureId ");
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).Select = true;
                    }

                    if (!stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).GroupBy)
                    {
                        requeteGroupBy.AppendLine(virguleGroupBy + "D.MvtStockNatureId ");
                        virguleGroupBy = ",";
                        stockResultatChampRequete.Champ(NomChampAvanceEnum.NatureCode).GroupBy = true;
                    }

                    return true;
            }

            return false;
        }
    }
}
