/*
 * Builds and runs one SQL batch that returns the packing detail lines of one shipment for a
 * packing proposal printout, in a DataTable named LIGNEPROPOSITION. ChargerPropositionColisage
 * resolves each requested print field through a PropositionColisageIteration. For each field it
 * records the optional tables needed in a shared JointureTables and gets the SQL expression from
 * AlimenterNomChampSql. ActivationReglesJointures then switches on the joins that others depend
 * on. The final flags drive, in this order, the temp-table creation, the join clause from
 * AlimentationInnerJoinSelonJointures and the closing DROP TABLE statements. Each packing row is
 * cross-applied against a generated row set sized by its Nbcolis, and the output is sorted on the
 * parcel number derived from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static class ImpressionPropositionColisageDAL
    {
        /// <summary>
        /// Table aliases shared by the FROM clause, the join builder and the field iteration, which
        /// receives most of them in its constructor. A field expression and the join it needs must
        /// name the same alias, so changing one of these values changes both sides.
        /// </summary>
        private const string aliasProduit = "P";
        private const string aliasColisageDetail = "D";
        private const string aliasColisage = "E";
        private const string aliasExpedition = "EXPExpedition_Exp";
        private const string aliasDocument = "DOC";
        private const string aliasDocumentDetail = "DOCDetail";
        private const string aliasSociete = "SOC";
        private const string aliasConditionnement = "CONDI";
        private const string aliasEmballage = "EMB";
        private const string aliasEmbal_Colis = "EP";
        private const string aliasFamPdt = "F";
        private const string aliasVinAc = "VinAlc";
        private const string aliasEmballageCondi = "EMBAL_CONDI";
        private const string aliasDemultiplierColis = "LIGNESCOLIS";
        private const string aliasCuvee = "CU";
        private const string aliasColisDetailCondi = "COLIS_CONDI";
        /// <summary>
        /// Name of the table-valued parameter carrying the document list. The same text is used as
        /// the table source of the LISTEDOC join, so parameter and join must keep this one name.
        /// </summary>
        private const string nomParametreListeDocument = "@ORDRETRIDOCUMENTID";

        /// <summary>
        /// Returns one row per requested field set for the given shipment and the current domain.
        /// Print fields that the iteration cannot resolve, or that yield an empty SQL expression,
        /// are left out of the result. On failure the session is not completed, but the table is
        /// still returned with whatever it loaded.
        /// </summary>
        public static DataTable ChargerPropositionColisage(Guid expeditionId, List<Guid> listeDocumentId, List<string> champsImpression, BusinessResult br)
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName = "LIGNEPROPOSITION";
            dataTable.Locale = System.Globalization.CultureInfo.InvariantCulture;

            PropositionColisageIteration rgIteration = new PropositionColisageIteration(aliasColisage, aliasColisageDetail, aliasProduit, aliasDocument, aliasSociete, aliasConditionnement, aliasEmballage, aliasEmbal_Colis, aliasFamPdt, aliasVinAc, aliasEmballageCondi, aliasCuvee, aliasColisDetailCondi);

            RGChampBase champRG;
            RGIterationBase iterationRG;
            // Join flags shared by every step below: field resolution sets them,
            // ActivationReglesJointures completes them, and the temp-table, join and drop builders
            // read them.
            JointureTables jointure = new JointureTables();

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionPropositionColisageDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand())
                {
                    // Select list built one line per field. The separator stays empty until the
                    // first field is actually written, so the list never starts with a comma.
                    StringBuilder chaineChampsAvecCalcul = new StringBuilder();
                    string separateurChamps = "";
                    string s;

                    foreach (string nomRG in champsImpression)
                    {
                        // An unknown field name gives a null champRG and is skipped without error.
                        rgIteration.DonnerChampRG(nomRG, out champRG, out iterationRG);
                        if (champRG != null)
                        {
                            // Flags from the iteration type are set first. AlimenterNomChampSql
                            // may then add more flags for calculated fields, such as the
                            // temp-table ones.
                            AlimenterJointuresTables(jointure, iterationRG);
                            s = AlimenterNomChampSql(jointure, champRG, iterationRG, command);

                            if (!StringHelper.IsNullOrEmpty(s))
                            {
                                chaineChampsAvecCalcul.AppendLine(separateurChamps + s + " AS " + champRG.NomRG);
                            }
                        }
                        // Checked after every name, including skipped ones, so the comma switches
                        // on only once something has been appended.
                        if (chaineChampsAvecCalcul.Length > 0)
                        {
                            separateurChamps = ", ";
                        }
                    }

                    // Must run after every field is processed, because dependent joins are derived
                    // from the final flags. It must also run before the temp tables and joins are
                    // written.
                    ActivationReglesJointures(jointure);

                    // Reserved key columns are always appended after the user fields, whatever was
                    // requested: the document detail id here and the document id below.
                    champRG = ((ExpColisageDetailBaseRGIteration)rgIteration.FilleUnique.Find(
                        delegate(RGIterationBase i) { return i is ExpColisageDetailBaseRGIteration; })
                    ).DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.DocDetailId, aliasColisageDetail);
                    champRG.NomRG = PropositionColisageRGChampReserve.PropColisageDocDetailId;
                    // If no print field resolved, the separator is still empty, so this first
                    // reserved column opens the list; the next line forces the comma for the
                    // following ones.
                    chaineChampsAvecCalcul.AppendLine(separateurChamps + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                    separateurChamps = ", ";

                    // The packing-level iteration is looked up once and reused for the document
                    // and packaging keys.
                    ExpColisageBaseRGIteration iterationColisage = (ExpColisageBaseRGIteration)rgIteration.FilleUnique.Find(
                        delegate(RGIterationBase i) { return i is ExpColisageBaseRGIteration; });

                    champRG = iterationColisage.DonnerCleEtrangere(ExpColisageBaseRGChampCst.DocumentId, aliasColisage);
                    champRG.NomRG = PropositionColisageRGChampReserve.PropColisageDocumentId;
                    chaineChampsAvecCalcul.AppendLine(separateurChamps + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);

                    // Each interop flag set during field resolution adds the matching foreign key
                    // under a reserved name, so the result also carries the product, detail
                    // conditioning or parcel packaging id.
                    if (jointure.ArticleInterop)
                    {
                        champRG = ((ExpColisageDetailBaseRGIteration)rgIteration.FilleUnique.Find(
                            delegate(RGIterationBase i) { return i is ExpColisageDetailBaseRGIteration; })
                        ).DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ProduitId, aliasColisageDetail);
                        champRG.NomRG = PropositionColisageRGChampReserve.ProduitId;
                        chaineChampsAvecCalcul.AppendLine(separateurChamps + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                    }

                    if (jointure.ColisCondiInterop)
                    {
                        champRG = ((ExpColisageDetailBaseRGIteration)rgIteration.FilleUnique.Find(
                            delegate(RGIterationBase i) { return i is ExpColisageDetailBaseRGIteration; })
                        ).DonnerCleEtrangere(ExpColisageDetailBaseRGChampCst.ConditionnementId, aliasColisageDetail);
                        champRG.NomRG = PropositionColisageRGChampReserve.PropColisageColisCondiId;
                        chaineChampsAvecCalcul.AppendLine(separateurChamps + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                    }

                    if (jointure.ColisEmbalInterop)
                    {
                        champRG = iterationColisage.DonnerCleEtrangere(ExpColisageBaseRGChampCst.EmballageId, aliasColisage);
                        champRG.NomRG = PropositionColisageRGChampReserve.PropColisageColisEmbalId;
                        chaineChampsAvecCalcul.AppendLine(separateurChamps + champRG.ChampBDD.SQLName + " AS " + champRG.NomRG);
                    }

                    // Placed after the loop because the temp-table flags are only known once every
                    // calculated field has been resolved. The creation statements may also add
                    // their own parameters to the command.
                    command.CommandText += CreationTableTemporaire(jointure,command);
                    // The document list travels as a table parameter carrying its order. The
                    // LISTEDOC join and the sort on LISTEDOC.OrdreTri are added only when it is
                    // present, so a null listeDocumentId leaves the query without that alias.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeDocumentId, command,
                                                                     nomParametreListeDocument, true);

                    // Starts from the packing detail lines. Inner joins drop any detail whose
                    // packing row or product row is missing in the same domain.
                    command.CommandText += " SELECT " + chaineChampsAvecCalcul.ToString() +
                                            " FROM GcGestCom.EXPColisageDetail " +
                                            aliasColisageDetail + " WITH(NOLOCK) " +

                                            " INNER JOIN GcGestCom.EXPColisage " + aliasColisage +
                                                " ON " + aliasColisage + ".DomaineId=" + aliasColisageDetail + ".DomaineId" +
                                                " AND " + aliasColisage + ".Id" +
                                                " = " + aliasColisageDetail + ".ExpColisageId " +

                                            " INNER JOIN GcGestcom.Produit " + aliasProduit +
                                                " ON " + aliasProduit + ".DomaineId=" + aliasColisageDetail + ".DomaineId" +
                                                " AND " + aliasProduit + ".Id = " + aliasColisageDetail + ".ProduitId " +

                                            " CROSS APPLY [Commun].CreerEtRemplirTableAvecNLignesInt(" +
                                                aliasColisage + ".Nbcolis) " + aliasDemultiplierColis + " " +

                                            " INNER JOIN GcGestCom.EXPExpedition " + aliasExpedition +
                                                " ON " + aliasExpedition + ".DomaineId=" + aliasColisage + ".DomaineId" +
                                                " AND " + aliasExpedition + ".Id" +
                                                " = " + aliasColisage + ".EXPExpeditionId " +
                                            AlimentationInnerJoinSelonJointures(jointure, listeDocumentId);
                    // Both filters go on the shipment alias, and every join also matches
                    // DomaineId, so rows from other domains are excluded.
                    command.CommandText += " WHERE " + aliasExpedition + ".Id = " + ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName;

                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName, expeditionId, command.Parameters);

                    command.CommandText += " AND " + aliasExpedition + ".DomaineId = " + ParametresSQLCommun.Domaine.DomaineId.ParameterName;
                    SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine(), command.Parameters);

                    // Sort key is the parcel number Nb + NrDebut - 1, the same expression the
                    // NumeroColis field uses. If Nb counts from 1, a packing row with NrDebut 5
                    // and Nbcolis 3 sorts as parcels 5, 6 and 7. E.Id breaks ties between packing
                    // rows with equal numbers.
                    command.CommandText += " ORDER BY " + (listeDocumentId != null ? "LISTEDOC.OrdreTri, " : "") + aliasDemultiplierColis + ".Nb" + " + " + aliasColisage + ".NrDebut -1, " + aliasColisage + ".Id ";
                    // The temp tables are dropped in the same batch, after the SELECT that reads
                    // them.
                    command.CommandText += AlimentationSuppressionTableTemporaire(jointure);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        dataTable.Load(reader);
                    }

                    ImpressionExpeditionBaseDAL.RetraiterChampImage(dataTable);
                }

                // The session is committed only when no error was recorded in br during the query.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            // DataTable.Load keeps the read-only flag the reader reports for some columns.
            // Clearing it lets the caller edit every column of the returned table.
            MiseColonneDataTableEnLectureEcriture(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Null-tolerant; columns that are already writable are left as they are.
        /// </summary>
        private static void MiseColonneDataTableEnLectureEcriture(DataTable dataTable)
        {
            if (dataTable != null)
            {
                foreach(DataColumn dataColumn in dataTable.Columns)
                {
                    if(dataColumn.ReadOnly)
                    {
                        dataColumn.ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the CREATE statements for the temp tables the calculated fields asked for. The
        /// helpers receive the command parameters, so they can register values used by that SQL.
        /// </summary>
        private static string CreationTableTemporaire(JointureTables jointure, DataAccessCommand command)
        {
            string chaine = string.Empty;
            if(jointure.ColisageCondiVolume)
            {
                chaine += ImpressionExpeditionBaseDAL.CreationTableColisageCondi("#ColisageCondiVolume", command.Parameters);
            }
            if (jointure.ColisageEmbalQuantiteColis)
            {
                chaine += ImpressionExpeditionBaseDAL.CreationTableColisageEmbal("#ColisageEmbalQuantiteColis", command.Parameters);
            }
            return chaine;
        }
        /// <summary>
        /// Drops exactly the temp tables CreationTableTemporaire created, keyed on the same flags.
        /// </summary>
        private static string AlimentationSuppressionTableTemporaire(JointureTables jointure)
        {
            string chaine = string.Empty;
            if (jointure.ColisageEmbalQuantiteColis)
            {
                chaine += " DROP TABLE #ColisageEmbalQuantiteColis ";
            }
            if (jointure.ColisageCondiVolume)
            {
                chaine += " DROP TABLE #ColisageCondiVolume ";
            }
            return chaine;
        }

        /// <summary>
        /// Order matters: each join refers only to aliases introduced before it. For example,
        /// VinAlc joins on F, which comes after the FamPdt join, and the #ColisageCondiVolume join
        /// reads CONDI.Volume. The LISTEDOC inner join keeps only packings whose DocumentId is in
        /// the given list.
        /// </summary>
        private static string AlimentationInnerJoinSelonJointures(JointureTables jointure, List<Guid> listeDocumentId)
        {
            string chaine = string.Empty;

            if (listeDocumentId != null)
            {
                chaine += " INNER JOIN " + nomParametreListeDocument + " LISTEDOC" +
                         " ON LISTEDOC.Id = " + aliasColisage + ".DocumentId ";
            }
            if (jointure.Conditionnement)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.Produit " + aliasConditionnement +
                        " ON " + aliasConditionnement + ".DomaineId=" + aliasProduit + ".DomaineId" +
                        " AND " + aliasConditionnement + ".Id" +
                                    " = " + aliasProduit + ".CondiProduitId ";
            }
            if (jointure.Emballage)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.Produit " + aliasEmballage +
                        " ON " + aliasEmballage + ".DomaineId=" + aliasProduit + ".DomaineId" +
                        " AND " + aliasEmballage + ".Id" +
                                    " = " + aliasProduit + ".EmbalProduitId ";
            }
            if (jointure.Cuvee)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.Cuvee " + aliasCuvee +
                         " ON " + aliasCuvee + ".DomaineId=" + aliasProduit + ".DomaineId" +
                         " AND " + aliasCuvee + ".Id" +
                                     " = " + aliasProduit + ".CuveeId ";
            }
            if (jointure.FamPdt)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.FamPdt " + aliasFamPdt +
                        " ON " + aliasFamPdt + ".DomaineId=" + aliasProduit + ".DomaineId" +
                        " AND " + aliasFamPdt + ".Id" +
                                    " = " + aliasProduit + ".FamPdtId ";
            }
            if (jointure.VinAlc)
            {
                chaine += " LEFT OUTER JOIN GcComptaMat.VinAlc " + aliasVinAc +
                        " ON " + aliasVinAc + ".DomaineId=" + aliasFamPdt + ".DomaineId" +
                        " AND " + aliasVinAc + ".Id" +
                                    " = " + aliasFamPdt + ".VinAlcId ";
            }
            if (jointure.Embal_Colis)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.Produit " + aliasEmbal_Colis +
                        " ON " + aliasEmbal_Colis + ".DomaineId=" + aliasColisage + ".DomaineId" +
                        " AND " + aliasEmbal_Colis + ".Id" +
                                    " = " + aliasColisage + ".EmballageId ";
            }
            if (jointure.ColisEmballageCondi)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.Produit " + aliasEmballageCondi +
                        " ON " + aliasEmballageCondi + ".DomaineId=" + aliasEmbal_Colis + ".DomaineId" +
                        " AND " + aliasEmballageCondi + ".Id" +
                                    " = " + aliasEmbal_Colis + ".CondiProduitId ";
            }
            if (jointure.ColisConditionnement)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.Produit " + aliasColisDetailCondi +
                        " ON " + aliasColisDetailCondi + ".DomaineId=" + aliasColisageDetail + ".DomaineId" +
                        " AND " + aliasColisDetailCondi + ".Id" +
                                    " = " + aliasColisageDetail + ".ConditionnementId ";
            }
            if(jointure.ColisageCondiVolume)
            {
                // Matches on volume only, so CONDI must already be joined;
                // ActivationReglesJointures guarantees this when the flag is set.
                chaine += "LEFT OUTER JOIN #ColisageCondiVolume ON #ColisageCondiVolume.Volume = " + aliasConditionnement + ".Volume ";
            }
            if (jointure.ColisageEmbalQuantiteColis)
            {
                // Reads EMB.QuantiteColis, which is why ActivationReglesJointures turns on the
                // Emballage join for this flag.
                chaine += "LEFT OUTER JOIN #ColisageEmbalQuantiteColis ON #ColisageEmbalQuantiteColis.QuantiteColis = " + aliasEmballage + ".QuantiteColis ";
            }
            if (jointure.DocumentDetail)
            {
                chaine += " LEFT OUTER JOIN GcGestcom.DocDetail " + aliasDocumentDetail +
                " ON " + aliasDocumentDetail + ".DomaineId=" + aliasColisageDetail + ".DomaineId" +
                " AND " + aliasDocumentDetail + ".Id" +
                " = " + aliasColisageDetail + ".DocDetailId ";

            }
            if (jointure.Document)
            {
                // Inner join, so packings without a matching document in the domain disappear from
                // the result.
                chaine += " INNER JOIN GcGestcom.Document " + aliasDocument +
                " ON " + aliasDocument + ".DomaineId=" + aliasColisage + ".DomaineId" +
                " AND " + aliasDocument + ".Id" +
                " = " + aliasColisage + ".DocumentId ";
            }
            if (jointure.Societe)
            {
                // Inner join on DOC.SocieteId; a document whose company has no row in this view
                // removes its packing lines.
                chaine += " INNER JOIN Commun.VueEntrepriseFacturanteEdition " + aliasSociete +
                        " ON " + aliasSociete + ".DomaineId=" + aliasDocument + ".DomaineId" +
                        " AND " + aliasSociete + ".Id" +
                                    " = " + aliasDocument + ".SocieteId ";
            }

            return chaine;
        }

        /// <summary>
        /// Set of join switches for one query. The constructor turns Document, DocumentDetail and
        /// Societe on, and nothing in this class turns them off, so those joins are always emitted
        /// here. All other flags start false.
        /// </summary>
        class JointureTables
        {
            public JointureTables()
            {
                Document = true;
                DocumentDetail = true;
                Societe = true;
            }

            public Boolean ArticleInterop { get; set; }
            public Boolean Conditionnement { get; set; }
            public Boolean Emballage { get; set; }
            public Boolean ColisEmballageCondi { get; set; }
            public Boolean Embal_Colis { get; set; }

            public Boolean ColisageCondiVolume { get; set; }
            public Boolean ColisageEmbalQuantiteColis { get; set; }

            public Boolean FamPdt { get; set; }
            public Boolean ColisCondiInterop { get; set; }
            public Boolean ColisEmbalInterop { get; set; }

            public Boolean VinAlc { get; set; }
            public Boolean Cuvee { get; set; }

            public Boolean ColisConditionnement { get; set; }

            public Boolean Document { get; set; }
            public Boolean DocumentDetail { get; set; }
            public Boolean Societe { get; set; }
        }

        /// <summary>
        /// Adds the joins required by other selected joins. The checks run in dependency order:
        /// Societe forces Document before Document forces DocumentDetail, so a chain resolves in
        /// one pass.
        /// </summary>
        private static void ActivationReglesJointures(JointureTables jointure)
        {
            if (!jointure.Document && jointure.Societe)
            {
                jointure.Document = true;
            }
            if (!jointure.DocumentDetail && jointure.Document)
            {
                jointure.DocumentDetail = true;
            }
            if (!jointure.Conditionnement && jointure.ColisageCondiVolume)
            {
                jointure.Conditionnement = true;
            }
            if (!jointure.Emballage && jointure.ColisageEmbalQuantiteColis)
            {
                jointure.Emballage = true;
            }
            if (!jointure.FamPdt && jointure.VinAlc)
            {
                jointure.FamPdt = true;
            }
            if (!jointure.Embal_Colis && jointure.ColisEmballageCondi)
            {
                jointure.Embal_Colis = true;
            }
        }

        /// <summary>
        /// Maps the iteration that owns a field to the join it needs. Product iterations are told
        /// apart by NomComplementId, and unmatched complements set nothing. For article iterations,
        /// any complement other than the two listed falls back to ArticleInterop.
        /// </summary>
        private static void AlimenterJointuresTables(JointureTables jointure,
                                                      RGIterationBase iterationRG)
        {
            if (iterationRG is ProduitBaseRGIteration)
            {
                switch (iterationRG.NomComplementId)
                {
                    case aliasConditionnement:
                        jointure.Conditionnement = true;
                        break;
                    case "EMBAL":
                        jointure.Emballage = true;
                        break;
                    case "EMBAL_COLIS":
                        jointure.Embal_Colis = true;
                        break;
                    case aliasEmballageCondi:
                        jointure.ColisEmballageCondi = true;
                        break;
                    case aliasColisDetailCondi:
                        jointure.ColisConditionnement = true;
                        break;
                }
            }
            else if (iterationRG is ArticleBaseRGIteration)
            {
                switch (iterationRG.NomComplementId)
                {
                    case aliasColisDetailCondi:
                        jointure.ColisCondiInterop = true;
                        break;
                    case "COLIS_EMBAL":
                        jointure.ColisEmbalInterop = true;
                        break;
                    default:
                        jointure.ArticleInterop = true;
                        break;
                }
            }
            else if (iterationRG is DocumentBaseRGIteration)
            {
                jointure.Document = true;
            }
            else if (iterationRG is SocieteBaseRGIteration)
            {
                jointure.Societe = true;
            }
            else if (iterationRG is FamPdtBaseRGIteration)
            {
                jointure.FamPdt = true;
            }
            else if (iterationRG is ArticleZoneLibreListeBaseRGIteration)
            {
                jointure.ArticleInterop = true;
            }
            else if (iterationRG is ProduitCaracteristiqueBaseRGIteration)
            {
                jointure.ArticleInterop = true;
            }
            else if (iterationRG is VinAlcBaseRGIteration)
            {
                jointure.VinAlc = true;
            }
            else if (iterationRG is CuveeRGIteration)
            {
                jointure.Cuvee = true;
            }
        }

        /// <summary>
        /// Returns the SQL expression for one field. Plain fields give their column name.
        /// Calculated fields of the proposal iteration itself are built here, and may switch on
        /// temp-table flags. Other calculated fields are delegated to BaseRGIterationCalcul. Any
        /// other calculated name on the proposal iteration returns an empty string, so the caller
        /// drops it.
        /// </summary>
        private static string AlimenterNomChampSql(JointureTables jointure, RGChampBase champRG, RGIterationBase iterationRG, DataAccessCommand command)
        {
            string s = string.Empty;

            if (champRG.Calcul)
            {
                if (iterationRG is PropositionColisageIteration)
                {
                    if (champRG.NomId == "NumeroColis")
                    {
                        // Parcel number of each generated row, matching the ORDER BY expression;
                        // it hard-codes E, the packing alias.
                        s = aliasDemultiplierColis + ".Nb" + " + " + "E.NrDebut -1 ";
                    }
                    else if (champRG.NomId == "ColisageCondi")
                    {
                        // Setting the flag here causes the #ColisageCondiVolume table to be
                        // created, joined and dropped later in the batch.
                        jointure.ColisageCondiVolume = true;
                        s = ImpressionExpeditionBaseDAL.ChampCalculColisageCondi("E", aliasConditionnement, "#ColisageCondiVolume", command.Parameters);
                    }
                    else if (champRG.NomId == "ColisageEmbal")
                    {
                        // Also sets Embal_Colis, because the expression is built on the EP alias.
                        jointure.ColisageEmbalQuantiteColis = true;
                        jointure.Embal_Colis = true;
                        s = ImpressionExpeditionBaseDAL.ChampCalculColisageEmbal("E", aliasEmbal_Colis, "#ColisageEmbalQuantiteColis", command.Parameters);
                    }
                }
                else
                {
                    s = BaseRGIterationCalcul.ChampSQL(iterationRG, champRG, command.Parameters);
                }
            }
            else
            {
                s = champRG.ChampBDD.SQLName;
            }

            return s;
        }
    }
}
