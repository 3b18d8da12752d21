/*
 * Builds and runs one SQL batch that lists an expedition's products to prepare and returns it as a
 * DataTable. Identical packing detail lines are merged into one row that carries a total quantity
 * and a running box number. ChargerPreparationProduit turns the requested print fields into select
 * expressions through the RG iteration and records in a JointureTables instance which optional
 * joins those expressions need. ActivationReglesJointures then adds the joins that those joins
 * depend on. The batch is assembled in a fixed order: optional helper temp tables, the
 * consolidation into #TempConsolidation, the final SELECT with the flag-driven joins, then the
 * drops, so every flag must be set before the join and drop text is generated.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Data;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock;

using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    /// <summary>
    /// Stateless static helpers; each call builds its own session and command, so calls share
    /// nothing but the constant aliases.
    /// </summary>
    public static class ImpressionPreparationProduitDAL
    {
        /// <summary>
        /// Table aliases of the final SELECT; AlimentationInnerJoinSelonJointures declares exactly
        /// these names, so any expression using them, hand-written ones like COLSYN.Quantite or
        /// CPTADETAIL.TypeTitreMvtId included, only resolves when the matching join is emitted.
        /// </summary>
        private const string aliasExpedition = "EXP";
        private const string aliasProduit = "P";
        private const string aliasColisageDetail = "D";
        private const string aliasColisage = "E";
        private const string aliasColisageSynthese = "COLSYN";
        private const string aliasConditionnement = "CONDI";
        private const string aliasEmballage = "EMB";
        private const string aliasEmbal_Colis = "EP";
        private const string aliasFamPdt = "F";
        private const string aliasDocument = "DOC";
        private const string aliasDocDetail = "DOCDETAIL";
        private const string aliasMvtComptaMatDetail = "CPTADETAIL";
        private const string aliasCuvee = "Cuvee";
        private const string aliasVinAlc = "VinAlc";

        private const string aliasTableConsolidation = "TmpConso";
        /// <summary>
        /// Name of the consolidation temp table; the numbering and drop statements spell
        /// #TempConsolidation literally, so this value must stay identical to it.
        /// </summary>
        private const string nomTableConsolisation = "#TempConsolidation";
        /// <summary>
        /// Name of the table-valued parameter holding the selected document ids; the consolidation
        /// and final joins read it as a table aliased LISTEDOC, LISTEDOC1 or LISTEDOC2.
        /// </summary>
        private const string nomParametreListeDocument = "@ORDRETRIDOCUMENTID";

        /// <summary>
        /// One flag per optional join or helper table; field translation only ever turns flags on,
        /// so the final set is the union of every field's needs. ArticleInterop and
        /// ArticleCondiInterop add no join; they only request the reserved ProduitId and
        /// CondiProduitId columns.
        /// </summary>
        private class JointureTables {
            public bool ArticleInterop = false;
            public bool Conditionnement = false;
            public bool Emballage = false;
            public bool Embal_Colis = false;
            public bool ColisageCondiVolume = false;
            public bool ColisageEmbalQuantiteColis = false;
            public bool FamPdt = false;
            public bool ArticleCondiInterop = false;
            public bool MvtComptaMatDetail = false;
            public bool TypeTitreMvt = false;
            public bool DocDetail = false;
            public bool Cuvee = false;
            public bool VinAlc = false;
        }

        /// <summary>
        /// Returns the SQL that creates nomTableTemp, fills it with one row per consolidated group
        /// of the expedition's packing details, then numbers lines and boxes. It adds the
        /// expedition and domain parameters to commande as a side effect. With a null or empty
        /// nomParametreListeDocument no document filter is applied; otherwise both the outer rows
        /// and the grouping subquery are limited to packings whose DocumentId is in that parameter
        /// table.
        /// </summary>
        private static string RequeteConsolidationPreparationProduit (Guid expeditionId, DataAccessCommand commande, string nomTableTemp, string nomParametreListeDocument) {
            StringBuilder strReq = new StringBuilder();
            // Ends with a semicolon because the CTE that follows must start a new statement.
            // QtTotale is an int column, so the summed quantity is stored as an integer.
            strReq.AppendLine("CREATE TABLE " + nomTableTemp + " (DomaineId integer, SyntheseColisageDetailId uniqueIdentifier, ProduitId uniqueIdentifier, RegroupementCondi nvarchar(10),RegroupementEmbal nvarchar(10),QtParColis float,QtParColisDetail float, ArtAssEnId integer, LibarId integer, TypeTitreMvtId nvarchar(10) ,EtatFiscalLogeId nvarchar(10),ColisPanache bit,  NrColisLigne int, NrColis int, QtTotale int ); ");

            //On calcule les champs nécessaire à la consolidation des ascos détails
            strReq.AppendLine("WITH Synthese ( SyntheseColisageDetailId, DomaineId, ProduitId, RegroupementCondi, RegroupementEmbal, QtParColis, QtParColisDetail, ArtAssEnId, LibarId, TypeTitreMvtId, EtatFiscalLogeId,ColisageDetailId, ColisPanache)  ");
            strReq.Append(" AS ( " );
            // For each detail D1 this scalar subquery picks a representative: the highest Id,
            // compared as text, among the expedition's details that match D1 on every criterion
            // below. All details of one group get the same representative, which becomes
            // SyntheseColisageDetailId and the group key.
            strReq.AppendLine("Select ( ");
	        strReq.AppendLine(" Select MAX(CAST(D2.Id AS NVARCHAR(36))) ");
	        strReq.AppendLine(" from GCGestCom.EXPColisage E2 WITH(NOLOCK) ");
	        strReq.AppendLine(" INNER JOIN GCGestCom.EXPColisageDetail D2 on D2.DomaineId = E2.DOMAINEID AND D2.EXPColisageId = E2.Id ");
	        strReq.AppendLine(" INNER JOIN GCGestCom.EXPExpedition EXP2 ON  EXP2.DomaineId = E2.DOMAINEID AND EXP2.Id=E2.EXPExpeditionId ");
	        strReq.AppendLine(" INNER JOIN GCGestCom.VueExpColisageSynthese S2 ON  S2.DomaineId = E2.DOMAINEID AND S2.Id=E2.Id ");
	        strReq.AppendLine(" INNER JOIN GCGestCom.Produit P2 ON  P2.DomaineId = D2.DOMAINEID AND P2.Id=D2.ProduitId ");
	        strReq.AppendLine(" LEFT OUTER JOIN GCGestCom.DocDetail DD2 ON  DD2.DomaineId = D2.DOMAINEID AND DD2.Id=D2.DocDetailId  ");
	        strReq.AppendLine(" LEFT OUTER JOIN GCComptaMat.MvtComptaMatDetail MD2 ON  MD2.DomaineId = DD2.DOMAINEID AND MD2.Id=DD2.MvtComptaMatDetailId ");
            if (!string.IsNullOrEmpty(nomParametreListeDocument))
            {
                // Filters the subquery's candidates as well, so a detail from a document outside
                // the list can never become a group's representative.
                strReq.AppendLine(" INNER JOIN " + nomParametreListeDocument + " LISTEDOC2 on LISTEDOC2.Id=E2.DocumentId ");
            }
	        strReq.AppendLine(" WHERE (EXP2.DomaineId = EXP1.DomaineId)  ");
	        strReq.AppendLine(" AND (EXP2.Id = EXP1.Id)  ");
	        strReq.AppendLine(" AND (D2.ProduitId=D1.ProduitId) ");
	        strReq.AppendLine(" AND (E2.RegroupementCondi = E1.RegroupementCondi) ");
	        strReq.AppendLine(" AND (E2.RegroupementEmbal = E1.RegroupementEmbal) ");
	        strReq.AppendLine(" AND (S2.Quantite = S1.Quantite) ");
	        strReq.AppendLine(" AND (D2.LibarId = D1.LibarId) ");
	        // ArtAssEnId, TypeTitreMvtId and EtatFiscalLogeId are matched so that two NULLs count
	        // as equal; with a plain '=' lines with NULL there would fall into separate groups.
	        strReq.AppendLine(" AND ((D2.ArtAssEnId IS NULL AND D1.ArtAssEnId IS NULL) OR (D2.ArtAssEnId = D1.ArtAssEnId)) ");
	        strReq.AppendLine(" AND (D2.QtParColis = D1.QtParColis) ");
	        strReq.AppendLine(" AND ((MD2.TypeTitreMvtId IS NULL AND MD1.TypeTitreMvtId IS NULL) OR (MD2.TypeTitreMvtId = MD1.TypeTitreMvtId )) ");
	        strReq.AppendLine(" AND ((MD2.EtatFiscalLogeId IS NULL AND MD1.EtatFiscalLogeId IS NULL) OR (MD2.EtatFiscalLogeId = MD1.EtatFiscalLogeId )) ");
	        strReq.AppendLine(" /* colis panaché pas de regroupement possible, on s'assure de retster sur le même ColisageId */ ");
	        // Example: a packing with two detail lines only groups with details of that same
	        // packing, single-line packings group across packings, and the two kinds never group
	        // together.
	        strReq.AppendLine(" AND ((S2.NbLignesDetail > 1 AND S1.NbLignesDetail > 1 AND S2.Id=S1.Id) OR (S2.NbLignesDetail <= 1 AND S1.NbLignesDetail <= 1)) ");
	        strReq.AppendLine(" /* Pour  article composé modifiable on reste détaillé sur le même colisage détail car on ne peut déterminer si la composition est différente*/ ");
            strReq.AppendLine(" AND (P2.EstCompoModifiable = 0 OR (P2.EstCompoModifiable = 1 AND D2.Id = D1.Id)) ");
            strReq.AppendLine(" ), /* fin de la sous requête */ ");
            strReq.AppendLine(" /* les autres champs de consolidation */ ");
	        strReq.AppendLine(" D1.DomaineId, D1.ProduitId, E1.RegroupementCondi, E1.RegroupementEmbal, S1.Quantite, D1.QtParColis, D1.ArtAssEnId, D1.LibarId, MD1.TypeTitreMvtId, MD1.EtatFiscalLogeId,");
            strReq.AppendLine(" D1.Id, ");
	        // ColisPanache is 1 when the packing's synthesis has more than one detail line, 0
	        // otherwise.
	        strReq.AppendLine(" CASE WHEN S1.NbLignesDetail>1 THEN 1 ELSE 0 END ");
            strReq.AppendLine(" FROM GcgestCom.EXPColisageDetail D1 WITH(NOLOCK) ");
            strReq.AppendLine(" INNER JOIN GCGestCom.EXPColisage E1 on  E1.DomaineId = D1.DOMAINEID AND E1.Id=D1.EXPColisageId ");
            strReq.AppendLine(" INNER JOIN GCGestCom.EXPExpedition EXP1 ON  EXP1.DomaineId = E1.DOMAINEID AND EXP1.Id=E1.EXPExpeditionId ");
            strReq.AppendLine(" INNER JOIN GCGestCom.VueExpColisageSynthese S1 ON S1.DomaineId = E1.DOMAINEID AND  S1.Id=E1.Id ");
            strReq.AppendLine(" INNER JOIN GCGestCom.Produit P1 ON P1.DomaineId = D1.DOMAINEID AND  P1.Id = D1.ProduitId ");
            strReq.AppendLine(" LEFT OUTER JOIN GCGestCom.DocDetail DD1 ON DD1.DomaineId = D1.DOMAINEID AND  DD1.Id=D1.DocDetailId ");
            if (!string.IsNullOrEmpty(nomParametreListeDocument)) {
                strReq.AppendLine(" INNER JOIN " + nomParametreListeDocument + " LISTEDOC1 on LISTEDOC1.Id=E1.DocumentId ");
            }
            strReq.AppendLine(" LEFT OUTER JOIN GCComptaMat.MvtComptaMatDetail MD1 ON MD1.DomaineId = DD1.DOMAINEID AND  MD1.Id=DD1.MvtComptaMatDetailId ");
            // Only the expedition and domain bound through @EXPEDITIONID and @DOMAINEID are read;
            // both parameters are added just below.
            strReq.AppendLine(" WHERE EXP1.Id = @EXPEDITIONID AND EXP1.DomaineId=@DOMAINEID ");
	        strReq.AppendLine(" ) ");
	        strReq.AppendLine(" /* fin de la CTE */ ");

            SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, expeditionId, commande.Parameters);
            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), commande.Parameters);

            strReq.AppendLine("/* On fait un cumul pour avoir la globalisation */ ");
	        // One row per representative; QtTotale sums QtParColis times the packing's NbColis
	        // over each detail of the group. Example: two matching details of 6 per box on
	        // packings of 3 and 2 boxes give 6*3 + 6*2 = 30. NrColisLigne and NrColis start at 0
	        // and are set by the updates that follow.
	        strReq.AppendLine(" INSERT INTO " + nomTableTemp);
	        strReq.AppendLine(" SELECT S.DomaineId, S.SyntheseColisageDetailId, S.ProduitId, E.RegroupementCondi, E.RegroupementEmbal, ");
            strReq.AppendLine(" SC.Quantite, S.QtParColis, S.ArtAssEnId, S.LibarId, S.TypeTitreMvtId, S.EtatFiscalLogeId, S.ColisPanache, ");
	        strReq.AppendLine(" 0 AS NrColisLigne, 0 AS NrColis, SUM(D.QtParColis * E.NbColis) AS QtTotale ");
	        strReq.AppendLine(" FROM Synthese S ");
            strReq.AppendLine(" INNER JOIN GCGestCom.EXPColisageDetail D on D.DomaineId = S.DOMAINEID AND  D.Id=S.ColisageDetailId ");
            strReq.AppendLine(" INNER JOIN GCGestCom.EXPColisage E on E.DomaineId = D.DOMAINEID AND  E.Id=D.EXPColisageId ");
            strReq.AppendLine(" INNER JOIN GCGestCom.VueExpColisageSynthese SC on SC.DomaineId = D.DOMAINEID AND  SC.Id=D.EXPColisageId ");
	        // The trailing semicolon is required before the next WITH clause.
	        strReq.AppendLine(" GROUP BY S.DomaineId, S.SyntheseColisageDetailId, S.ProduitId,  E.RegroupementCondi, E.RegroupementEmbal, SC.Quantite, S.QtParColis, S.ArtAssEnId, S.LibarId, S.TypeTitreMvtId, S.EtatFiscalLogeId, S.ColisPanache ;");
            //On met à jour les numéros d'ordres des ligne et des colis pour le tier
            strReq.AppendLine("/* calcul d'un numéro d'ordre NrColis */ ");
	        // Numbers the distinct packings holding representative details, starting at 1 in
	        // packing Id order; consolidated rows whose representatives sit in the same packing
	        // share one number.
	        strReq.AppendLine("WITH calculNrColis (ColisageId, NrLigne, DomaineId) ");
            strReq.AppendLine(" AS ( ");
            strReq.AppendLine(" SELECT EXPColisageDetail.EXPColisageId, ROW_NUMBER() OVER (ORDER BY EXPColisageDetail.EXPColisageId)  AS NrLigne, EXPColisageDetail.DomaineId ");
	        strReq.AppendLine("FROM #TempConsolidation  ");
	        strReq.AppendLine("INNER JOIN GCGestCom.EXPColisageDetail on EXPColisageDetail.DomaineId = #TempConsolidation.DOMAINEID AND  EXPColisageDetail.Id=#TempConsolidation.SyntheseColisageDetailId ");
            strReq.AppendLine("Group by EXPColisageDetail.EXPColisageId, EXPColisageDetail.DomaineId  )");
            //On met à jour les numéros d'ordres des ligne et des colis pour le tier

            strReq.AppendLine("/* Maj NrColisLigne */ ");
            // Copies each row's packing number into NrColisLigne; NrColis below depends on it.
            strReq.AppendLine(" UPDATE TmpConso ");
            strReq.AppendLine("Set TmpConso.NrColisLigne = calculNrColis.NrLigne ");
            strReq.AppendLine("From #TempConsolidation TmpConso");
            strReq.AppendLine("inner join GCGestCom.EXPColisageDetail on EXPColisageDetail.DomaineId = TmpConso.DOMAINEID AND   EXPColisageDetail.Id=TmpConso.SyntheseColisageDetailId ");
            strReq.AppendLine("INNER JOIN calculNrColis on calculNrColis.DomaineId = EXPColisageDetail.DomaineId AND calculNrColis.ColisageId = EXPColisageDetail.EXPColisageId ");

            strReq.AppendLine("/* Maj NrColis */ ");

            strReq.AppendLine("UPDATE #TempConsolidation  Set NrColis=1 where NrColisLigne=1; ");
            strReq.AppendLine("UPDATE TmpConso  Set TmpConso.NrColis =  ");
            strReq.AppendLine("(SELECT 1 + SUM(TmpConso1.QtTotale / VueExpColisageSynthese.Quantite) From #TempConsolidation TmpConso1 ");
            strReq.AppendLine("INNER JOIN GCGestCom.EXPColisageDetail on  EXPColisageDetail.DomaineId = TmpConso1.DOMAINEID AND  EXPColisageDetail.Id=TmpConso1.SyntheseColisageDetailId  ");
            strReq.AppendLine("INNER JOIN GCGestCom.EXPColisage on EXPColisage.DomaineId = EXPColisageDetail.DOMAINEID AND  EXPColisage.Id=EXPColisageDetail.EXPColisageId ");
            strReq.AppendLine("INNER JOIN GCGestCom.VueExpColisageSynthese on VueExpColisageSynthese.DomaineId = EXPColisageDetail.DOMAINEID AND  VueExpColisageSynthese.Id=EXPColisageDetail.EXPColisageId ");
            strReq.AppendLine("WHERE (TmpConso1.NrColisLigne < TmpConso.NrColisLigne)) ");
            strReq.AppendLine("FROM #TempConsolidation TmpConso  where NrColisLigne>1 ");

            return strReq.ToString();
        }



        /// <summary>
        /// Loads the preparation rows of expeditionId for the given print field names, reporting
        /// errors through br; a non-null listeDocumentId restricts rows to those documents. The
        /// table is named PREPARATION_PRODUIT and holds one column per resolved field plus the
        /// Group and reserved columns.
        /// </summary>
        public static DataTable ChargerPreparationProduit(Guid expeditionId, List<Guid> listeDocumentId, List<String> champsImpression, BusinessResult br) {
            DataTable dt = new DataTable();
            dt.TableName = "PREPARATION_PRODUIT";
            // Invariant culture keeps comparisons and sorting on the loaded table independent of
            // the current culture.
            dt.Locale = CultureInfo.InvariantCulture;
            // The aliases passed here are the ones the joins of the final SELECT declare, so field
            // expressions built by the iteration resolve against them.
            PreparationProduitIteration iteration = new PreparationProduitIteration("E", aliasColisageSynthese, "D", aliasEmbal_Colis, "P", "F", aliasVinAlc, aliasCuvee, aliasConditionnement);

            RGChampBase champRG;
            RGIterationBase iterationRG;

            JointureTables jointure = new JointureTables();
            // The command text starts empty and grows by concatenation; each helper adds its
            // parameters to this same command.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionPreparationProduitDAL))) {
                using (DataAccessCommand commande = session.CreateSqlCommand("")) {
                    StringBuilder rqChampSelected = new StringBuilder();
                    string separateur = "";
                    //On alimente d'abord les jointures
                    foreach (String champ in champsImpression) {
                        // Resolves a requested name to its field and owning iteration; an unknown
                        // name yields a null field and is skipped without error.
                        iteration.DonnerChampRG(champ, out champRG, out iterationRG);
                        if (champRG != null) {
                            AlimenterJointuresTables(jointure, iterationRG);
                            String chaineSQL = AlimenterNomChampSql(jointure, champRG, iterationRG, commande);
                            // An empty expression, as for a computed field no branch handles, adds
                            // no column.
                            if (!StringHelper.IsNullOrEmpty(chaineSQL)) {
                                rqChampSelected.Append(separateur + chaineSQL + "  AS " + champRG.NomRG);
                            }
                        }
                        // The separator becomes a comma only once something has been written, so
                        // skipped leading fields leave no stray comma.
                        if (rqChampSelected.Length > 0) {
                            separateur = ", ";
                        }
                    }
                    //Champ visibles mais non présent dans le RG
                    jointure.MvtComptaMatDetail = true;

                    // The Group columns are always returned and mirror the consolidation keys;
                    // when no field resolved the separator is still empty, so the list starts
                    // cleanly.
                    rqChampSelected.AppendLine(separateur + "P.Code AS GroupCode, ");
                    rqChampSelected.Append("D.LibarId AS GroupLibarId, ");
                    rqChampSelected.Append("CPTADETAIL.EtatFiscalLogeId AS GroupEtatFiscalLogeId, ");
                    rqChampSelected.Append("CPTADETAIL.TypeTitreMvtId AS GroupTypeTitreMvtId, ");
                    rqChampSelected.Append("D.QtParColis AS GroupQtParColis, ");

                    //Cas des Colis panachés
                    rqChampSelected.Append(" CASE WHEN COLSYN.NbLignesDetail > 1 THEN 1 ELSE 0 END AS GroupPanache, ");

                    //Cas de la gestion des colis composés avec composition modifiable
                    rqChampSelected.Append(" CASE WHEN P.TypeProduitId = " + ParametresSQLProduit.TypeProduit.TypeProduitId?.ToString() + "_" + ProduitCst.TypeProduit.COLIS_COMPOSE + 
                                                " AND P.EstCompoModifiable=1 THEN E.Id ELSE null END AS GroupColisComp, ");
                    // The parameter name is built the same way as the name written into the CASE
                    // text above, so the two must stay in step; GroupColisComp holds the packing
                    // Id for a composed package with modifiable composition and NULL otherwise.
                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLProduit.TypeProduit.TypeProduitId?.ToString() + "_" + ProduitCst.TypeProduit.COLIS_COMPOSE, ProduitCst.TypeProduit.COLIS_COMPOSE, commande.Parameters);
                    
                    //QteParColis
                    rqChampSelected.Append("COLSYN.Quantite AS GroupQtParColis, ");
                    // The last Group column has no trailing comma; every reserved column that
                    // follows writes its own separator first.
                    rqChampSelected.Append("D.ArtAssEnId AS GroupArtAssEnId ");
                    separateur = ", ";
                    // Must run after all fields have set their flags and before the temp-table,
                    // join and drop text below, which read the completed flags.
                    ActivationReglesJointures(jointure);

                    //Champs réservé
                    ExpColisageDetailBaseRGIteration rgIt = (ExpColisageDetailBaseRGIteration)iteration.FilleUnique.Find(delegate(RGIterationBase i) { return i is ExpColisageDetailBaseRGIteration; });
                    champRG = rgIt.DonnerChampParId(ExpColisageDetailBaseRGChampCst.ArtAssEnId);
                    champRG.NomRG = PreparationProduitRGChampReserve.ArtAssEnId;
                    rqChampSelected.AppendLine(separateur + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);

                    champRG = rgIt.DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.DocDetailId, aliasColisageDetail);
                    champRG.NomRG = PreparationProduitRGChampReserve.DocDetailId;
                    // Only NomRG is taken from the field; the column itself is written directly as
                    // D.DocDetailId.
                    rqChampSelected.AppendLine(separateur + "D.DocDetailId AS " + champRG.NomRG);

                    champRG = ((ExpColisageBaseRGIteration)iteration.FilleUnique.Find(delegate(RGIterationBase i) { return i is ExpColisageBaseRGIteration; })).DonnerCleEtrangere(ExpColisageBaseRGChampCst.DocumentId, "E");
                    champRG.NomRG = PreparationProduitRGChampReserve.DocumentId;
                    rqChampSelected.AppendLine(separateur + "E.DocumentId  AS " + champRG.NomRG);
                    // ProduitId is only returned when an article field was requested,
                    // CondiProduitId only for an article conditioning field.
                    if (jointure.ArticleInterop) {
                        champRG = ((ExpColisageDetailBaseRGIteration)iteration.FilleUnique.Find(delegate(RGIterationBase i) { return i is ExpColisageDetailBaseRGIteration; })).DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ProduitId, aliasColisageDetail);
                        champRG.NomRG = PreparationProduitRGChampReserve.ProduitId;
                        rqChampSelected.AppendLine(separateur + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                    }
                    if (jointure.ArticleCondiInterop) {
                        champRG = ((ProduitBaseRGIteration)iteration.FilleUnique.Find(delegate(RGIterationBase i) { return i is ProduitBaseRGIteration; })).DonnerCleEtrangere(ProduitBaseRGChampCst.CondiProduitId, "P");
                        champRG.NomRG = PreparationProduitRGChampReserve.CondiProduitId;
                        rqChampSelected.AppendLine(separateur + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                    }

                    // Batch order: helper temp tables, document-list parameter, consolidation
                    // filling #TempConsolidation, SELECT reading it, then drops; each step uses
                    // objects created by the earlier ones.
                    commande.CommandText += CreationTableTemporaire(jointure, commande);
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeDocumentId, commande, nomParametreListeDocument, false);
                    // Null is passed when there is no list, so the consolidation omits its
                    // LISTEDOC joins.
                    commande.CommandText += RequeteConsolidationPreparationProduit(expeditionId, commande, nomTableConsolisation, listeDocumentId != null ? nomParametreListeDocument : null);

                    commande.CommandText += " SELECT " + rqChampSelected;
                    commande.CommandText += " FROM #TempConsolidation TmpConso WITH(NOLOCK) ";

                    // The WHERE below repeats the expedition and domain restriction on the joined
                    // EXP alias.
                    commande.CommandText += AlimentationInnerJoinSelonJointures(jointure, listeDocumentId, commande);
                    commande.CommandText += " WHERE EXP.Id = " + ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName;
                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, expeditionId, commande.Parameters);
                    commande.CommandText += " AND EXP.DomaineId = " + ParametresSQLCommun.Domaine.DomaineId.ParameterName;
                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), commande.Parameters);
                    // Single-line packings come first (ColisPanache 0); mixed packings follow,
                    // grouped by document number and type then by packing; within that rows sort
                    // by product code, Libar, quantity per box and ArtAssEn.
                    commande.CommandText += " ORDER BY TmpConso.ColisPanache,  CASE WHEN TmpConso.ColisPanache =1 THEN DOC.NrDocument + DOC.TypeDocument ELSE NULL END, CASE WHEN TmpConso.ColisPanache =1 THEN E.Id ELSE NULL END,P.Code, TmpConso.LibarId, COLSYN.Quantite, D.ArtAssEnId ";

                    // The drops belong to the same batch and run after the SELECT.
                    commande.CommandText += AlimentationSuppressionTableTemporaire(jointure);

                    using (DataAccessReaderResult reader = commande.ExecuteReader()) {
                        dt.Load(reader);
                    }

                    ImpressionExpeditionBaseDAL.RetraiterChampImage(dt);
                }

                // The session is completed only when br reports success; otherwise it is disposed
                // without completion, and dt is returned in both cases.
                if (br.IsSuccess) {
                    session.Complete();
                }
            }
            return dt;
        }

        /// <summary>
        /// Maps the iteration owning a requested field to the join flag it needs. Only the first
        /// matching type test applies, so a type matching several tests sets only the earliest
        /// branch's flag. A product iteration whose complement is neither CONDI nor EMBAL_COLIS
        /// sets nothing, since P is always joined.
        /// </summary>
        private static void AlimenterJointuresTables(JointureTables jointure, RGIterationBase iterationRG) {
            //Bien respecter l'ordre des tests

            //Cas Produit
            if (iterationRG is ProduitBaseRGIteration) {
                if (iterationRG.NomComplementId == aliasConditionnement) {
                    //condi
                    jointure.Conditionnement = true;
                } else if (iterationRG.NomComplementId == "EMBAL_COLIS") {
                    //embal colis
                    jointure.Embal_Colis = true;
                }
            //Cas Article
            } else if (iterationRG is ArticleBaseRGIteration) {
                // An ARTIC_CONDI complement requests the conditioning product Id; any other
                // article complement requests the article's ProduitId.
                if (iterationRG.NomComplementId == "ARTIC_CONDI") {
                    jointure.ArticleCondiInterop = true;
                } else {
                    jointure.ArticleInterop = true;
                }
            //CasSuite produit
            } else if (iterationRG is FamPdtBaseRGIteration) {
                jointure.FamPdt = true;
            } else if (iterationRG is CuveeRGIteration) {
                jointure.Cuvee = true;
            } else if (iterationRG is ArticleZoneLibreListeBaseRGIteration) {
                // Free-list and characteristic fields only request the reserved ProduitId column,
                // like plain article fields.
                jointure.ArticleInterop = true;
            } else if (iterationRG is ProduitCaracteristiqueBaseRGIteration) {
                jointure.ArticleInterop = true;
            } else if (iterationRG is VinAlcBaseRGIteration) {
                jointure.VinAlc = true;
            }
        }

        //Si le champ est un champ calcul, on renvoie le chaine SQL pour alimenter l'expression 
        private static string AlimenterNomChampSql(JointureTables jointure, RGChampBase champRG, RGIterationBase iterationRG, DataAccessCommand command) {
            // Returns one field's SQL expression, or an empty string for a computed field of
            // PreparationProduitIteration that no branch handles. Plain fields use their column
            // name; computed fields of other iterations are delegated to BaseRGIterationCalcul.
            // Several branches also set flags and add parameters, so the text only works with the
            // joins and parameters built alongside it.
            string chaineSql = string.Empty; ;
            if (champRG.Calcul) {
                if (iterationRG is PreparationProduitIteration) {
                    if (champRG.NomId == PreparationProduitRGChampCst.NbColis) {
                            // A normal row's box count is the consolidated total over the quantity
                            // per box, e.g. 30 / 6 = 5; a mixed packing was not merged, so its own
                            // NbColis is returned.
                            chaineSql = "CASE WHEN COLSYN.NbLignesDetail > 1  THEN /* Cas du Colis panaché on renvoie le nb colis ExpColisage car il n'a pas pu être consolidé */ E.NbColis  ELSE TmpConso.QtTotale / COLSYN.Quantite  END ";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.QteParColis) {
                            chaineSql = "CASE WHEN COLSYN.NbLignesDetail > 1  THEN /* Cas du Colis panaché on renvoie le qté par colis détail car il n'a pas pu être consolidé */ D.QtParColis  ELSE COLSYN.Quantite  END ";
                    } else if (champRG.NomId == ExpColisageDetailBaseRGChampCst.PoidsBrut || champRG.NomId == ExpColisageDetailBaseRGChampCst.PoidsNet || champRG.NomId == ExpColisageDetailBaseRGChampCst.Volume || champRG.NomId == ExpColisageDetailBaseRGChampCst.QuantiteEq75) {
                        // Per-detail values such as weight, volume or QuantiteEq75 are multiplied
                        // by the consolidated box count, e.g. 5 boxes times the detail's
                        // PoidsBrut.
                        chaineSql = " ( TmpConso.QtTotale / COLSYN.Quantite) * D." + champRG.ChampBDD.Name;
                    } else if (champRG.NomId == "ColisageCondi") {
                        // Requests the #ColisageCondiVolume helper table, which
                        // CreationTableTemporaire then creates and the join matches on
                        // CONDI.Volume.
                        jointure.ColisageCondiVolume = true;
                        chaineSql = ImpressionExpeditionBaseDAL.ChampCalculColisageCondi(aliasColisage, aliasConditionnement, "#ColisageCondiVolume", command.Parameters);
                    } else if (champRG.NomId == PreparationProduitRGChampCst.ColisageEmbal) {
                        // Requests the #ColisageEmbalQuantiteColis helper and the EP join;
                        // ActivationReglesJointures adds the EMB join that the helper join reads.
                        jointure.ColisageEmbalQuantiteColis = true;
                        jointure.Embal_Colis = true;
                        chaineSql = "EP.Code";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.DerniereLigne) {
                        // Every row gets the CODE_NON value, passed through a parameter.
                        chaineSql = "@DerniereLigne_" + CommonCst.CODE_NON;
                        SQLParameterHelper.SqlParameterAjouter("@DerniereLigne_" + CommonCst.CODE_NON, CommonCst.CODE_NON, command.Parameters);
                    } else if (champRG.NomId == PreparationProduitRGChampCst.CirculationLibelle) {
                        jointure.TypeTitreMvt = true;
                        // The TypeTitreMvt flag adds the TypeTitreMvt and EtatFiscalLoge joins
                        // and, through ActivationReglesJointures, CPTADETAIL and DOCDETAIL.
                        ImpressionExpeditionBaseDAL.ChampCalculTypeCirculation(aliasMvtComptaMatDetail, out chaineSql, command.Parameters);
                    } else if (champRG.NomId == PreparationProduitRGChampCst.CirculationCode) {
                        jointure.MvtComptaMatDetail = true;
                        ImpressionExpeditionBaseDAL.ChampCalculTypeCirculationCode(aliasMvtComptaMatDetail, out chaineSql, command.Parameters);
                    } else if (champRG.NomId == PreparationProduitRGChampCst.EtatFiscalCode) {
                        jointure.MvtComptaMatDetail = true;
                        string paramEtatFiscalSousCrd = ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName + "_" + ParametreCst.EtatFiscalLogeCode.SousCRD;
                        // Returns the fiscal state id only when it equals the SousCRD code passed
                        // as parameter; any other state, or a NULL one, falls to ELSE and gives an
                        // empty string.
                        chaineSql = "CASE " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId WHEN " + paramEtatFiscalSousCrd + " THEN " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId ELSE '' END ";
                        SQLParameterHelper.SqlParameterAjouter(paramEtatFiscalSousCrd, ParametreCst.EtatFiscalLogeCode.SousCRD, command.Parameters);
                    } else if (champRG.NomId == PreparationProduitRGChampCst.TypeTitreMvt) {
                        jointure.MvtComptaMatDetail = true;
                        chaineSql = "CPTADETAIL.TypeTitreMvtId ";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.NrColis) {
                        chaineSql = "TmpConso.NrColis ";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.TriStandard) {
                        // The sort and LibarLib fields return NULL typed as NVARCHAR(MAX), giving
                        // the column a string type with no value.
                        chaineSql = "CAST(null AS NVARCHAR(MAX)) ";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.TriEmballage) {
                        chaineSql = "CAST(null AS NVARCHAR(MAX)) ";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.TriColisPanache) {
                        // Mixed packings get a sort key concatenating document number, type,
                        // company and packing Id; other rows get NULL.
                        chaineSql = " CASE WHEN COLSYN.NbLignesDetail > 1 THEN DOC.NrDocument +DOC.TypeDocument + CAST(DOC.SocieteId AS NVARCHAR(MAX)) + CAST(" + aliasColisage + ".Id AS NVARCHAR(MAX)) ELSE NULL END ";
                    } else if (champRG.NomId == PreparationProduitRGChampCst.LibarLib) {
                        chaineSql = "CAST(null AS NVARCHAR(MAX)) ";
                    }
                } else {
                    //remplacement des BalisesJointure par les Alias des Jointures réelles
                    chaineSql = BaseRGIterationCalcul.ChampSQL(iterationRG, champRG, command.Parameters);
                }
            } else {
                chaineSql = champRG.ChampBDD.SQLName;
            }


            return chaineSql;
        }

        //Test que les colonnes nécessaires aux "Colisage" sont renseignées.
        private static void ActivationReglesJointures(JointureTables jointure) {
            // Each rule enables a join that another flagged join reads: the volume helper needs
            // CONDI, the QuantiteColis helper needs EMB, VinAlc joins through F, TypeTitreMvt
            // through CPTADETAIL, and CPTADETAIL through DOCDETAIL. The TypeTitreMvt rule runs
            // before the DocDetail rule, so a single pass completes that whole chain.
            if (! jointure.Conditionnement && jointure.ColisageCondiVolume) {
                jointure.Conditionnement = true;
            }
            if (! jointure.Emballage && jointure.ColisageEmbalQuantiteColis) {
                jointure.Emballage = true;
            }
            if (! jointure.FamPdt && jointure.VinAlc) {
                jointure.FamPdt = true;
            }
            if (! jointure.MvtComptaMatDetail && jointure.TypeTitreMvt) {
                jointure.MvtComptaMatDetail = true;
            }
            if (! jointure.DocDetail && jointure.MvtComptaMatDetail) {
                jointure.DocDetail = true;
            }
        }

        /// <summary>
        /// Returns CREATE text for the helper tables the flags request, or an empty string when
        /// none is; both helpers receive the command's parameters.
        /// </summary>
        private static string CreationTableTemporaire(JointureTables jointure, DataAccessCommand command) {
            string sqlCreation = string.Empty;


            if (jointure.ColisageCondiVolume) {
                sqlCreation += ImpressionExpeditionBaseDAL.CreationTableColisageCondi("#ColisageCondiVolume", command.Parameters);
            }
            if (jointure.ColisageEmbalQuantiteColis) {
                sqlCreation += ImpressionExpeditionBaseDAL.CreationTableColisageEmbal("#ColisageEmbalQuantiteColis", command.Parameters);
            }

            return sqlCreation;
        }

        /// <summary>
        /// Builds the joins around #TempConsolidation. The six core tables are inner joins, so a
        /// row missing its detail, packing, expedition, synthesis, document or product is dropped;
        /// optional tables use left outer joins, so missing data only gives NULL columns. Joins
        /// come in dependency order: CONDI before the volume helper, EMB before the QuantiteColis
        /// helper, F before VinAlc, DOCDETAIL before CPTADETAIL before TypeTitreMvt.
        /// </summary>
        private static string AlimentationInnerJoinSelonJointures(JointureTables jointure, List<Guid> listeDocumentId, DataAccessCommand command) {
            string innerJoin = string.Empty;

            innerJoin += " INNER JOIN GcGestCom.EXPColisageDetail D ON D.DomaineId = TmpConso.DOMAINEID AND D.Id = TmpConso.SyntheseColisageDetailId ";
            innerJoin += " INNER JOIN GcGestCom.EXPColisage E ON E.DomaineId = D.DOMAINEID AND E.Id = D.ExpColisageId ";
            innerJoin += " INNER JOIN GcGestCom.EXPExpedition EXP ON EXP.DomaineId = E.DOMAINEID AND EXP.Id = E.EXPExpeditionId ";
            innerJoin += " INNER JOIN GcGestCom.VueExpColisageSynthese COLSYN ON COLSYN.DomaineId = E.DOMAINEID AND COLSYN.Id = E.Id ";
            innerJoin += " INNER JOIN GcGestCom.Document DOC ON DOC.DomaineId = E.DOMAINEID AND DOC.Id = E.DocumentId ";
            innerJoin += " INNER JOIN GcGestcom.Produit P ON P.DomaineId = D.DOMAINEID AND P.Id = D.ProduitId ";

            // Keeps only packings of the listed documents, matching the filter applied during
            // consolidation.
            if (listeDocumentId != null) {
                innerJoin += " INNER JOIN " + nomParametreListeDocument + " LISTEDOC ON LISTEDOC.Id = E.DocumentId ";
            }
            if (jointure.Conditionnement) {
                innerJoin += " LEFT OUTER JOIN GcGestcom.Produit " + aliasConditionnement + " ON " + aliasConditionnement+ ".DomaineId = P.DOMAINEID AND " + aliasConditionnement + ".Id = P.CondiProduitId ";
            }
            if (jointure.Emballage) {
                innerJoin += " LEFT OUTER JOIN GcGestcom.Produit " + aliasEmballage + " ON " + aliasEmballage + ".DomaineId = P.DOMAINEID AND " + aliasEmballage + ".Id = P.EmbalProduitId ";
            }
            if (jointure.FamPdt) {
                innerJoin += " LEFT OUTER JOIN GcGestcom.FamPdt " + aliasFamPdt + " ON " + aliasFamPdt + ".DomaineId = P.DOMAINEID AND " + aliasFamPdt + ".Id = P.FamPdtId ";
            }
            if (jointure.VinAlc) {
                innerJoin += " LEFT OUTER JOIN GcComptaMat.VinAlc " + aliasVinAlc + " ON " + aliasVinAlc + ".DomaineId = " + aliasFamPdt + ".DOMAINEID AND " + aliasVinAlc + ".Id = " + aliasFamPdt + ".VinAlcId ";
            }
            if (jointure.Cuvee) {
                innerJoin += " LEFT OUTER JOIN GcGestcom.Cuvee " + aliasCuvee + " ON " + aliasCuvee + ".DomaineId = P.DOMAINEID AND " + aliasCuvee + ".Id = P.CuveeId ";
            }
            if (jointure.Embal_Colis) {
                innerJoin += " LEFT OUTER JOIN GcGestcom.Produit " + aliasEmbal_Colis + " ON " + aliasEmbal_Colis + ".DomaineId = E.DOMAINEID AND " + aliasEmbal_Colis + ".Id = E.EmballageId ";
            }
            if (jointure.ColisageCondiVolume) {
                innerJoin += "LEFT OUTER JOIN #ColisageCondiVolume ON #ColisageCondiVolume.Volume = " + aliasConditionnement + ".Volume ";
            }
            if (jointure.ColisageEmbalQuantiteColis) {
                innerJoin += "LEFT OUTER JOIN #ColisageEmbalQuantiteColis ON #ColisageEmbalQuantiteColis.QuantiteColis = " + aliasEmballage + ".QuantiteColis ";
            }
            if (jointure.DocDetail) {
                innerJoin += " LEFT OUTER JOIN GcGestcom.DocDetail " + aliasDocDetail+ " ON " + aliasDocDetail + ".DomaineId = D.DOMAINEID AND " + aliasDocDetail + ".Id = D.DocDetailId ";
            }
            if (jointure.MvtComptaMatDetail) {
                innerJoin += " LEFT OUTER JOIN GcComptaMat.MvtComptaMatDetail " + aliasMvtComptaMatDetail + " ON " + aliasMvtComptaMatDetail + ".DomaineId = " + aliasDocDetail + ".DOMAINEID AND " + aliasMvtComptaMatDetail + ".Id = " + aliasDocDetail + ".MvtComptaMatDetailId ";
            }
            if (jointure.TypeTitreMvt) {
                innerJoin += " LEFT OUTER JOIN GCComptaMat.TypeTitreMvt  ON TypeTitreMvt.Id = " + aliasMvtComptaMatDetail + ".TypeTitreMvtId  ";
                innerJoin += " LEFT OUTER JOIN GCComptaMat.EtatFiscalLoge  ON EtatFiscalLoge.Id = " + aliasMvtComptaMatDetail + ".EtatFiscalLogeId  ";
                // The client's language and country are added as parameters together with these
                // joins.
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Langue.LangueId.ParameterName, GCService.RenvoyerLangueClient(), command.Parameters);
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Pays.PaysId.ParameterName, GCService.RenvoyerPaysClient(), command.Parameters);
            }
           
            return innerJoin;
        }


        /// <summary>
        /// Drops the helper tables CreationTableTemporaire created; the flags it reads don't change
        /// between the two calls, so creation and drop match. #TempConsolidation is always dropped.
        /// </summary>
        private static string AlimentationSuppressionTableTemporaire(JointureTables jointure) {
            string sqlDrop = string.Empty;

            if (jointure.ColisageEmbalQuantiteColis) {
                sqlDrop += " DROP TABLE #ColisageEmbalQuantiteColis ";
            }
            if (jointure.ColisageCondiVolume) {
                sqlDrop += " DROP TABLE #ColisageCondiVolume ";
            }
            sqlDrop += " DROP TABLE #TempConsolidation";
            return sqlDrop;
        }
    }
}
