/*
 * Builds SQL text for the advanced stock-movement report. One part makes WHERE fragments that keep
 * or drop purchase-document movements by document type and by lists of document numbers. Another
 * part builds a complete SELECT over stock movements joined to the physical stock situation view,
 * narrowed by domain, dates, product, company, depot, location, lot, family and the advanced
 * movement selection. The last part passes a report field through a fixed chain of numbered
 * blocks. The filter routines here register each value as a named parameter on the shared
 * DataAccessCommand and return SQL that names those parameters, so the returned text only runs
 * with that same command. They also report through an out flag whether their SQL reads the
 * Document alias; the query builder then adds the Document LEFT JOIN at most once.
 */
namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Comptes.DAL;
    using Commun;
    using LanlavikContext;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.Common.DAL.Commun;
    using Lanlavik.GC.Common.Entities;
    using Lanlavik.GC.Common.Entities.Commun;
    using Lanlavik.GC.Common.Rules;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Contrats;
    using Lanlavik.GC.GestionCom.Contracts;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Documents.DAL;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.Entities.Common;
    using Lanlavik.GC.GestionCom.Inventaires;
    using Lanlavik.GC.GestionCom.Inventaires.DAL;
    using Lanlavik.GC.GestionCom.PlansDeConsumption;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.Produits.DAL;
    using Tiers;
    using Tiers.DAL;
    using Wording;

    public static partial class ImpressionStockDAL
    {
        /// <summary>
        /// Returns AND clauses for purchase-document movements. The flag is true when a clause
        /// reads aliasDocument, and the caller must then join Document under that alias. Example:
        /// BLAchat true, FactureAchat false, RefBLAchat "A;B". The result has a clause that removes
        /// invoice and invoice-credit rows of purchase nature. It also has a clause that keeps
        /// purchase delivery notes only when their number is A or B.
        /// </summary>
        private static string DonnerFiltreDocumentAchatDetailMvt(EditionAvanceeJournalSelectionMvt editionAvanceeSelectionMvt, string aliasMvtStock, string aliasDocument, DataAccessCommand command, out bool estJointureMvtDocumentNecessaire)
        {
            // One name, made from the nature parameter and the purchase nature code, is shared by
            // every clause below and by DonnerFiltreDetailDocument. Each branch registers it
            // before using it, so any single branch leaves the command holding every parameter its
            // SQL names.
            string paramDocNatureMvt = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + "_" + StockCst.MvtStockNatureCode.DocAchat;
            StringBuilder filtre = new StringBuilder();
            // Starts false and is set true only where a clause reads the document alias, so the
            // SelectionOui branch never forces the Document join.
            estJointureMvtDocumentNecessaire = false;
            // With SelectionOui, every movement of purchase-document nature is removed. The BL and
            // invoice flags and the references are then ignored.
            if (editionAvanceeSelectionMvt.AvecSelectionDocAchateHorsRCAAutonome == StockCst.EditionJournalStockAvanceTypeSelection.SelectionOui)
            {
                SQLParameterHelper.SqlParameterAjouter(paramDocNatureMvt, StockCst.MvtStockNatureCode.DocAchat, command);
                filtre.AppendLine(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + paramDocNatureMvt + ")");
            }
            else
            {
                // Each type parameter name gets the enum's data value as a suffix. This gives one
                // distinct parameter per document type, so invoice and delivery-note clauses can
                // sit in the same command.
                string paramTypDocument = ParametresSQLDocument.Document.TypeDocument.ParameterName;
                string paramTypDocFactureAch = paramTypDocument + "_" + EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchat);
                string paramTypDocFactureAchAv = paramTypDocument + "_" + EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchatAvoir);
                string paramTypDocBLAch = paramTypDocument + "_" + EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchat);
                string paramTypDocBLAchAv = paramTypDocument + "_" + EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchatAvoir);
                // Type exclusion applies only when exactly one of the two kinds is ticked. With
                // both ticked or both unticked, no type clause is added, and all purchase document
                // types pass this step.
                if (editionAvanceeSelectionMvt.BLAchat != editionAvanceeSelectionMvt.FactureAchat)
                {
                    if (!editionAvanceeSelectionMvt.BLAchat)
                    {
                        SQLParameterHelper.SqlParameterAjouter(paramTypDocBLAch, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchat), command);
                        SQLParameterHelper.SqlParameterAjouter(paramDocNatureMvt, StockCst.MvtStockNatureCode.DocAchat, command);
                        SQLParameterHelper.SqlParameterAjouter(paramTypDocBLAch, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchat), command);
                        SQLParameterHelper.SqlParameterAjouter(paramTypDocBLAchAv, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchatAvoir), command);
                        // A row passes if it is not of purchase nature, or if its document type is
                        // neither delivery note nor delivery-note credit. Non-purchase movements,
                        // which may have no Document row, are therefore kept by the first test.
                        filtre.AppendLine(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + paramDocNatureMvt + " OR (" + aliasDocument + ".TypeDocument NOT IN (" + paramTypDocBLAch + "," + paramTypDocBLAchAv + ")))");
                        estJointureMvtDocumentNecessaire = true;
                    }

                    // Mirror of the delivery-note case above: when invoices are unticked, invoice
                    // and invoice-credit rows of purchase nature are removed.
                    if (!editionAvanceeSelectionMvt.FactureAchat)
                    {
                        SQLParameterHelper.SqlParameterAjouter(paramTypDocFactureAch, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchat), command);
                        SQLParameterHelper.SqlParameterAjouter(paramDocNatureMvt, StockCst.MvtStockNatureCode.DocAchat, command);
                        SQLParameterHelper.SqlParameterAjouter(paramTypDocFactureAch, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchat), command);
                        SQLParameterHelper.SqlParameterAjouter(paramTypDocFactureAchAv, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchatAvoir), command);
                        filtre.AppendLine(" AND (" + aliasMvtStock + ".MvtStockNatureId <> " + paramDocNatureMvt + " OR (" + aliasDocument + ".TypeDocument NOT IN (" + paramTypDocFactureAch + "," + paramTypDocFactureAchAv + ")))");
                        estJointureMvtDocumentNecessaire = true;
                    }
                }

                // References narrow a kind only when that kind is ticked and the reference text is
                // not empty. The text is a semicolon-separated list of document numbers.
                if (editionAvanceeSelectionMvt.FactureAchat && !string.IsNullOrEmpty(editionAvanceeSelectionMvt.RefFactureAchat))
                {
                    SQLParameterHelper.SqlParameterAjouter(paramDocNatureMvt, StockCst.MvtStockNatureCode.DocAchat, command);
                    SQLParameterHelper.SqlParameterAjouter(paramTypDocFactureAch, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchat), command);
                    SQLParameterHelper.SqlParameterAjouter(paramTypDocFactureAchAv, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.FactureAchatAvoir), command);
                    // Invoice and invoice credit note are passed together, so a single reference
                    // list matches numbers of either type.
                    filtre.AppendLine(DonnerFiltreDetailDocument(editionAvanceeSelectionMvt.RefFactureAchat, paramDocNatureMvt, new List<string> { paramTypDocFactureAch, paramTypDocFactureAchAv }, aliasMvtStock, aliasDocument, command));
                    estJointureMvtDocumentNecessaire = true;
                }

                // Same as the invoice case for delivery notes. Its parameters differ from the
                // invoice ones because DonnerFiltreDetailDocument puts the first type parameter
                // name into each reference parameter name.
                if (editionAvanceeSelectionMvt.BLAchat && !string.IsNullOrEmpty(editionAvanceeSelectionMvt.RefBLAchat))
                {
                    SQLParameterHelper.SqlParameterAjouter(paramDocNatureMvt, StockCst.MvtStockNatureCode.DocAchat, command);
                    SQLParameterHelper.SqlParameterAjouter(paramTypDocBLAch, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchat), command);
                    SQLParameterHelper.SqlParameterAjouter(paramTypDocBLAchAv, EnumHelper.GetDataValue(DocumentCst.TypeDocumentEnum.BlAchatAvoir), command);
                    filtre.AppendLine(DonnerFiltreDetailDocument(editionAvanceeSelectionMvt.RefBLAchat, paramDocNatureMvt, new List<string> { paramTypDocBLAch, paramTypDocBLAchAv }, aliasMvtStock, aliasDocument, command));
                    estJointureMvtDocumentNecessaire = true;
                }
            }

            return filtre.ToString();
        }

        /// <summary>
        /// Returns one AND term that keeps a row when its nature is not the given one, or its type
        /// is outside the list, or its type is in the list and its number is one of the references.
        /// The reference list therefore narrows only the listed document types and leaves every
        /// other movement untouched.
        /// </summary>
        private static string DonnerFiltreDetailDocument(string refDocument, string paramDocNatureMvt, List<string> paramTypDocument, string aliasMvtStock, string aliasDocument, DataAccessCommand command)
        {
            // Callers test for an empty reference before calling. An empty or null value here is
            // rejected by Requires rather than producing an empty IN list.
            Requires.NotNullOrEmpty(refDocument, "refDocument");
            string paramNrRef = ParametresSQLDocument.Document.NrDocument.ParameterName + "RefAvance";
            StringBuilder filtre = new StringBuilder();
            string separator = string.Empty;
            int nbRef = 0;
            // Items are neither trimmed nor filtered. "A;;B" or a trailing ";" gives an
            // empty-string parameter, which only matches a document whose number is empty.
            foreach (string itemRef in refDocument.Split(';').ToList())
            {
                nbRef++;
                // Example: for "F1;F2" with the invoice list, two parameters are made: the
                // NrDocument name plus "RefAvance", then the invoice type parameter name, then 1
                // or 2. The 1-based counter separates items within one list, and the type name
                // separates invoice references from delivery-note references.
                string paramNrRef2 = paramNrRef + paramTypDocument[0] + nbRef.ToString(CultureInfo.InvariantCulture);
                SQLParameterHelper.SqlParameterAjouter(paramNrRef2, itemRef, command);
                filtre.Append(separator);
                filtre.Append(paramNrRef2);

                separator = ",";
            }

            // Joins the type parameter names with commas. The same list is used twice below, once
            // in NOT IN and once in IN.
            StringBuilder sbTypeDoc = new StringBuilder();
            foreach (string pTypDoc in paramTypDocument)
            {
                if (sbTypeDoc.Length > 0)
                {
                    sbTypeDoc.Append(',');
                }

                sbTypeDoc.Append(pTypDoc);
            }

            // The outer parentheses keep the three OR alternatives inside a single AND term, so
            // the rest of the WHERE clause is not split by the ORs.
            return " AND (" + aliasMvtStock + ".MvtStockNatureId <> " + paramDocNatureMvt + " OR " + aliasDocument + ".TypeDocument NOT IN (" + sbTypeDoc + ")  OR (" + aliasDocument + ".TypeDocument IN (" + sbTypeDoc + ")  AND " + aliasDocument + ".NrDocument IN (" + filtre + ")))";
        }

        private static string ConstruitReqResultatJoinDetailMvt(ImpressionStockDAL.OptionsImpression options, ImpressionStockDAL.FiltresImpression filtres, ImpressionStockDAL.StockPeriodeTable stockPeriodeTable, bool estRegistreCaveAutonome, DataAccessCommand command)
        {
            string aliasResultat = "D_detail";
            string aliasMvtStock = "MS_detail";
            string aliasDocument = "DOC_detail";
            string aliasFamille = "F_detail";
            string aliasProduit = "P_detail";
            string aliasDetailStock = "MD_detail";
            // Most columns come from the stock situation view, and nature, piece number, comment,
            // movement id and MvtComptaMatId come from the movement. The movement id is aliased
            // MvtStockId so readers can find it by that name.
            String selectSQL = " SELECT " + aliasResultat + ".DomaineId, " + aliasResultat + ".ProduitId, " + aliasResultat + ".CondiProduitId, " + aliasResultat + ".MillesimeId, " + aliasResultat + ".CuveeId, " + aliasResultat + ".Dt, " + aliasResultat + ".Quantite, " + aliasResultat + ".Volume, " + aliasResultat + ".MvtStockSensId, " + aliasResultat + ".Degre, " + aliasMvtStock + ".MvtStockNatureId, " + aliasMvtStock + ".NrPiece, " + aliasMvtStock + ".Commentaire, " + aliasMvtStock + ".Id as MvtStockId, " + aliasResultat + ".FournisseurTiersId, " + aliasResultat + ".LotId, " + aliasResultat + ".DetentionDroitId, " + aliasResultat + ".SocieteId, " + aliasResultat + ".DepotId," + aliasResultat + ".UniteStockId, " + aliasResultat + ".EmplacementId, " + aliasResultat + ".DtSysteme, " + aliasResultat + ".EtatFiscalLogeId, " + aliasMvtStock + ".MvtComptaMatId";
            // The "real" fiscal state and lot columns read MD_detail. That alias is joined only
            // when one of these two options is set, so the conditions here and at the
            // MvtStockDetail join must stay aligned.
            if (options.GererEtatFiscalReel)
            {
                selectSQL += ", " + aliasDetailStock + ".EtatFiscalLogeId as EtatFiscalLogeReelId ";
            }

            if (options.GererLotReel)
            {
                selectSQL += ", " + aliasDetailStock + ".LotId as LotReelId ";
            }

            // Rows start from MvtStock and the view is left-joined by domain and movement id. Any
            // later condition or INNER JOIN on D_detail columns still drops movements that have no
            // view row.
            string requeteJointure = " FROM GcGestCom.MvtStock " + aliasMvtStock + " WITH (NOLOCK)  LEFT JOIN GcGestCom.VueSituationStockPhysique " + aliasResultat + " ON " + aliasResultat + ".DomaineId =" + aliasMvtStock + ".DomaineId AND " + aliasResultat + ".MvtStockId =" + aliasMvtStock + ".Id ";

            if (options.GererEtatFiscalReel || options.GererLotReel)
            {
                // The detail row is matched on the view row's Id, so each result row gets the
                // detail line it was derived from.
                requeteJointure = requeteJointure + " LEFT JOIN GCGestCom.MvtStockDetail " + aliasDetailStock + " ON " + aliasDetailStock + ".DomaineId=" + aliasResultat + ".DomaineId AND " + aliasDetailStock + ".Id=" + aliasResultat + ".Id ";
            }

            // The domain condition is always present, which lets every later condition begin with
            // AND.
            string requeteDetail = " WHERE (" + aliasMvtStock + ".DomaineId = " + ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName + ") ";
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine(), command);

            // Both date bounds are inclusive and test the view's Dt. Either bound may be absent,
            // which leaves that side open.
            if (filtres.DateDebut.HasValue)
            {
                requeteDetail = requeteDetail + " AND (" + aliasResultat + ".Dt >= " + ParametresSQLStock.MvtStockDetail.DateDebut + ") ";
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLStock.MvtStockDetail.DateDebut.ParameterName, filtres.DateDebut.Value, command);
            }

            if (filtres.DateFin.HasValue)
            {
                requeteDetail = requeteDetail + " AND ( " + aliasResultat + ".Dt <= " + ParametresSQLStock.MvtStockDetail.DateFin + ") ";
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLStock.MvtStockDetail.DateFin.ParameterName, filtres.DateFin.Value, command);
            }

            // A filled temp product table takes precedence over the product lists, so at most one
            // product join is added.
            if (stockPeriodeTable.TableTempProduitUtilise)
            {
                requeteJointure = requeteJointure + " INNER JOIN  @PRODUITIDS PRODUITIDS ON PRODUITIDS.Id = " + aliasResultat + ".ProduitId ";
            }
            else if (!StockPeriodeListeProduit(filtres.Produits, filtres.ProduitsConsultStock).IsNullOrEmpty())
            {
                requeteJointure = requeteJointure + " INNER JOIN @PDTIDS PDTIDS ON PDTIDS.DomainId = " + aliasResultat + ".DomaineId AND PDTIDS.Value = " + aliasResultat + ".ProduitId ";
            }

            if (!filtres.Societes.IsNullOrEmpty())
            {
                requeteJointure = requeteJointure + " INNER JOIN @STEIDS STEIDS ON STEIDS.DomainId = " + aliasResultat + ".DomaineId AND  STEIDS.Value = " + aliasResultat + ".SocieteId ";
            }

            if (!filtres.Depots.IsNullOrEmpty())
            {
                requeteJointure = requeteJointure + " INNER JOIN @DPTIDS DPTIDS ON DPTIDS.DomainId = " + aliasResultat + ".DomaineId AND  DPTIDS.Value = " + aliasResultat + ".DepotId ";
            }

            // The same precedence applies to locations: the temp table first, then the @EMPIDS
            // list.
            if (stockPeriodeTable.TableTempEmplacementUtilise)
            {
                requeteJointure = requeteJointure + " INNER JOIN #TempEmplacement_StockPeriode ON #TempEmplacement_StockPeriode.Id = " + aliasResultat + ".EmplacementId ";
            }
            else if (!filtres.Emplacements.IsNullOrEmpty())
            {
                requeteJointure = requeteJointure + " INNER JOIN @EMPIDS EMPIDS ON EMPIDS.DomainId = " + aliasResultat + ".DomaineId AND  EMPIDS.Value = " + aliasResultat + ".EmplacementId ";
            }

            // When real lots are managed, the lot filter compares against MvtStockDetail's LotId,
            // which is joined under GererLotReel, instead of the view's LotId.
            if (stockPeriodeTable.TableTempLotUtilise)
            {
                if (!options.GererLotReel)
                {
                    requeteJointure = requeteJointure + " INNER JOIN #TempLot_StockPeriode ON #TempLot_StockPeriode.Id = " + aliasResultat + ".LotId ";
                }
                else
                {
                    requeteJointure = requeteJointure + " INNER JOIN #TempLot_StockPeriode ON #TempLot_StockPeriode.Id = " + aliasDetailStock + ".LotId ";
                }
            }
            else if (!filtres.Lots.IsNullOrEmpty())
            {
                if (!options.GererLotReel)
                {
                    requeteJointure = requeteJointure + " INNER JOIN @LOTIDS LOTIDS ON LOTIDS.DomainId = " + aliasResultat + ".DomaineId AND  LOTIDS.Value = " + aliasResultat + ".LotId ";
                }
                else
                {
                    requeteJointure = requeteJointure + " INNER JOIN @LOTIDS LOTIDS ON LOTIDS.DomainId = " + aliasDetailStock + ".DomaineId AND LOTIDS.Value = " + aliasDetailStock + ".LotId ";
                }
            }

            // Product is always inner-joined, because the visibility and family conditions below
            // read its columns.
            requeteJointure = requeteJointure + " INNER JOIN GcGestCom.Produit " + aliasProduit + " ON " + aliasProduit + ".DomaineId = " + aliasResultat + ".DomaineId AND " + aliasProduit + ".Id = " + aliasResultat + ".ProduitId ";
            // With hidden items not shown, only products with Visibilite 0 are kept. Products of
            // type PRODUIT_VIN_ALCOOL_VRAC are kept whatever their visibility.
            if (!options.AfficherArtNonVisibles)
            {
                string param = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC;
                requeteDetail = requeteDetail + " AND (" + aliasProduit + ".Visibilite = 0 OR " + aliasProduit + ".TypeProduitId=" + param + " ) ";
                SQLParameterHelper.SqlParameterAjouter(param, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, command);
            }

            if (!filtres.FamillesVA.IsNullOrEmpty())
            {
                requeteJointure = requeteJointure + " INNER JOIN @FVAIDS FVAIDS ON FVAIDS.DomainId = " + aliasProduit + ".DomaineId AND FVAIDS.Value = " + aliasProduit + ".FamPdtId ";
            }

            // #ListeFam restricts products to the families it holds whenever VA products are
            // requested or hidden families are not shown.
            if (filtres.ProduitTypeVA || !filtres.VoirFamilleNonVisible)
            {
                requeteJointure = requeteJointure + " INNER JOIN #ListeFam LF ON LF.DomaineId = " + aliasProduit + ".DomaineId AND LF.Id=" + aliasProduit + ".FamPdtId ";
            }

            // The family join and type condition are built only if at least one product kind is
            // unticked. Example: VA false, Autre true, Capsule false gives " AND (
            // (F_detail.VinAlcId IS NULL) )". VA true with the other two false gives no condition
            // here, and only the #ListeFam join restricts.
            if (!filtres.ProduitTypeVA || !filtres.ProduitTypeAutre || !filtres.ProduitTypeCapsule)
            {
                requeteJointure = requeteJointure + " INNER JOIN GcGestCom.FamPdt " + aliasFamille + " ON " + aliasFamille + ".DomaineId = " + aliasProduit + ".DomaineId AND " + aliasFamille + ".Id = " + aliasProduit + ".FamPdtId ";
                string condFam = string.Empty;
                if (filtres.ProduitTypeCapsule)
                {
                    string paramTypeProd = ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" + ProduitCst.TypeProduit.CAPSULE;
                    condFam = condFam + " ( " + aliasProduit + ".TypeProduitId = " + paramTypeProd + ") ";
                    SQLParameterHelper.SqlParameterAjouter(paramTypeProd, ProduitCst.TypeProduit.CAPSULE, command);
                }

                if (filtres.ProduitTypeAutre)
                {
                    // " OR " is inserted only when the capsule condition already exists, so a lone
                    // "other" condition has no leading operator.
                    if (!string.IsNullOrEmpty(condFam))
                    {
                        condFam = condFam + " OR ";
                    }

                    condFam = condFam + " (" + aliasFamille + ".VinAlcId IS NULL) ";
                }

                // If every kind is unticked, condFam stays empty and no type condition is added,
                // although the family join is still made.
                if (!string.IsNullOrEmpty(condFam))
                {
                    requeteDetail = requeteDetail + " AND (" + condFam + ") ";
                }
            }

            // Advanced selection filters apply only in advanced mode. A "1=2" fragment from the
            // helpers is read as "nothing can match".
            if (options.EditionAvancee)
            {
                bool jointureMvtDocumentNecessaire = false;
                bool aucunResultat = false;

                string filtreSensMvt = filtres.EditionAvanceeSelectionMvt.DonnerSensMvtSql(aliasResultat + ".MvtStockSensid", null, command);
                // The sens helper returns "1=2" when its selection excludes every direction. The
                // nature and document filters are then skipped and only the final false condition
                // is added.
                if (string.Equals(filtreSensMvt, "1=2", StringComparison.OrdinalIgnoreCase))
                {
                    aucunResultat = true;
                }

                if (!aucunResultat)
                {
                    // The sens fragment is appended only when sens selection is not SelectionNon.
                    // With SelectionNon, no direction condition restricts the rows.
                    if (filtres.EditionAvanceeSelectionMvt.AvecSelectionSensMvt != StockCst.EditionJournalStockAvanceTypeSelection.SelectionNon)
                    {
                        requeteDetail = requeteDetail + " AND (" + filtreSensMvt + ") ";
                    }

                    // The nature fragment is always appended, even when it is "1=2". The flag
                    // additionally forces the explicit false condition at the end.
                    string filtreNatureMvt = filtres.EditionAvanceeSelectionMvt.DonnerNatureMvtSql(aliasMvtStock + ".MvtStockNatureId ", null, estRegistreCaveAutonome, command);
                    if (string.Equals(filtreNatureMvt, "1=2", StringComparison.OrdinalIgnoreCase))
                    {
                        aucunResultat = true;
                    }

                    requeteDetail = requeteDetail + " AND (" + filtreNatureMvt + ") ";

                    //// Détail selection Document
                    bool estJointureMvtDocumentNecessaire;
                    requeteDetail += DonnerFiltresDocumentDetailMvt(filtres.EditionAvanceeSelectionMvt, aliasMvtStock, aliasDocument, estRegistreCaveAutonome, command, out estJointureMvtDocumentNecessaire);
                    // The document and transfer filters share aliasDocument. Each may ask for the
                    // join, and jointureMvtDocumentNecessaire ensures the LEFT JOIN appears at
                    // most once, because a second join under the same alias would make the SQL
                    // invalid.
                    if (estJointureMvtDocumentNecessaire && !jointureMvtDocumentNecessaire)
                    {
                        requeteJointure = requeteJointure + " LEFT JOIN GcGestCom.Document " + aliasDocument + " ON " + aliasDocument + ".DomaineId = " + aliasMvtStock + ".DomaineId AND " + aliasDocument + ".MvtStockId = " + aliasMvtStock + ".Id ";
                        jointureMvtDocumentNecessaire = true;
                    }

                    //// Détail selection Transfert Dépot
                    requeteDetail += DonnerFiltresTransfertDepotDetailMvt(filtres.EditionAvanceeSelectionMvt, aliasMvtStock, aliasDocument, command, out estJointureMvtDocumentNecessaire);
                    // The out variable from the document filter is overwritten by the transfer
                    // filter. The guard still prevents a second Document join when both filters
                    // needed it.
                    if (estJointureMvtDocumentNecessaire && !jointureMvtDocumentNecessaire)
                    {
                        requeteJointure = requeteJointure + " LEFT JOIN GcGestCom.Document " + aliasDocument + " ON " + aliasDocument + ".DomaineId = " + aliasMvtStock + ".DomaineId AND " + aliasDocument + ".MvtStockId = " + aliasMvtStock + ".Id ";
                        jointureMvtDocumentNecessaire = true;
                    }

                    //// Détail selection Inventaire
                    requeteDetail += DonnerFiltresInventaireDetailMvt(filtres.EditionAvanceeSelectionMvt, aliasMvtStock, command);

                    //// Détail selection Autres inventaires
                    requeteDetail += filtres.EditionAvanceeSelectionMvt.DonnerRefPieceStockHorsInventaireSql(aliasMvtStock + ".MvtStockNatureId", aliasMvtStock + ".NrPiece", null, command);

                    ////Filtre Clients
                    if (!filtres.Clients.IsNullOrEmpty())
                    {
                        // The client filter reads Document.TiersId, so Document is joined here if
                        // no earlier filter joined it. The INNER JOIN on @TIERIDS then drops
                        // movements whose document is missing or belongs to another client.
                        if (!jointureMvtDocumentNecessaire)
                        {
                            requeteJointure = requeteJointure + " LEFT JOIN GcGestCom.Document " + aliasDocument + " ON " + aliasDocument + ".DomaineId = " + aliasMvtStock + ".DomaineId AND " + aliasDocument + ".MvtStockId = " + aliasMvtStock + ".Id ";
                        }

                        requeteJointure = requeteJointure + " INNER JOIN @TIERIDS TIERIDS ON TIERIDS.DomainId = " + aliasDocument + ".DomaineId AND  TIERIDS.Value = " + aliasDocument + ".TiersId ";
                    }
                }

                // Appending 1=2 makes the whole WHERE false, so the query still returns its
                // columns but no rows.
                if (aucunResultat)
                {
                    requeteDetail += " AND (1=2) ";
                }
            }

            // The pieces are concatenated without separators. Each fragment starts with a space,
            // which keeps the keywords apart.
            return selectSQL + requeteJointure + requeteDetail;
        }

        /// <summary>
        /// Construction de la requete pour les champs de l'édition avancée
        /// </summary>
        /// <param name="parametreRequeteChampStockAvance">Paramètres pour la construction des réquêtes (options pour sélectionner et groupé IdTiers ou TiersInfo)</param>
        /// <param name="stockResultatJointure">Joitures spécifiques</param>
        /// <param name="stockResultatChampRequete">Tables ou l'on peut récupérer les champs pour les sélection</param>
        /// <param name="requeteSelect">Requête en construction pour la partie colonnes du SELECT</param>
        /// <param name="reqJointure">Requête en construction de la partie jointure</param>
        /// <param name="requeteGroupBy">Requête en construction de la partie group by du select</param>
        /// <param name="virguleGroupBy">Séparateur a mettre entre les colonnes de la sélection car les colonnes sont ajoutées après potentiellement d'autres colonnes déjà ajouter</param>
        /// <param name="requeteOrderBy">Requête en construction de la partie order by du select</param>
        /// <param name="virguleOrderBy">Séparateur a mettre entre les colonnes du order by</param>
        /// <returns>True si un des blocs a renvoyé True sinon False</returns>
        private static bool ConstruireReqResultatStockBlocAvance(ImpressionStockDAL.ParametreRequeteChampStockAvance parametreRequeteChampStockAvance, ImpressionStockDAL.StockResultatJointure stockResultatJointure, ImpressionStockDAL.StockResultatChampRequete stockResultatChampRequete, StringBuilder requeteSelect, StringBuilder reqJointure, StringBuilder requeteGroupBy, ref string virguleGroupBy, StringBuilder requeteOrderBy, ref string virguleOrderBy)
        {
            // Blocks are tried in a fixed order and the first one returning true ends the search,
            // so a field claimed by an earlier block never reaches a later one. Reordering the
            // calls can change which block writes the SELECT, join, GROUP BY and ORDER BY text.
            // The ref separators are shared across blocks, so a block that writes updates the
            // commas for whatever the caller appends next.
            if (ConstruireReqResultatStockBloc0(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc1(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            // Blocks 2, 3, 9, 10 and 16 receive the whole parameter object rather than only
            // ChampAvance, so their choice can depend on the other options it carries.
            if (ConstruireReqResultatStockBloc2(parametreRequeteChampStockAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc3(parametreRequeteChampStockAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc4(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc5(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            // Block 6 receives no ORDER BY builder or separator, so the fields it handles cannot
            // add ordering here.
            if (ConstruireReqResultatStockBloc6(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc7(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc8(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc9(parametreRequeteChampStockAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc10(parametreRequeteChampStockAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            // Block 11 receives neither join information nor the join builder, so it can only add
            // columns, grouping and ordering.
            if (ConstruireReqResultatStockBloc11(parametreRequeteChampStockAvance.ChampAvance, stockResultatChampRequete, requeteSelect, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc12(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc13(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc14(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc15(parametreRequeteChampStockAvance.ChampAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            if (ConstruireReqResultatStockBloc16(parametreRequeteChampStockAvance, stockResultatJointure, stockResultatChampRequete, requeteSelect, reqJointure, requeteGroupBy, ref virguleGroupBy, requeteOrderBy, ref virguleOrderBy))
            {
                return true;
            }

            // Reached only when every block returned false, which tells the caller that no block
            // handled the field.
            return false;
        }
    }
}
