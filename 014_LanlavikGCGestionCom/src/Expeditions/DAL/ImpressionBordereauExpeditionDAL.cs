/*
 * Loads the rows that feed a shipping-slip or shipping-notice print for one expedition as a single
 * DataTable. The two public entry points prepare an iteration object and call
 * ChargerDonneesImpression. That method has ConstruireRequeteSelect write the column list and
 * raise flags in a JointureTables object. ConstruireJointure then turns those flags into extra
 * joins, and the same flags decide which temp tables and table-valued parameters are created
 * before the SELECT and which are dropped after it by SuppressionTableTemporaire. Once the table
 * is loaded, a second query per row fills in the pallet number range.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.APKEY;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Enumerations;
using Lanlavik.GC.Common.Helpers;
using Lanlavik.GC.GestionCom.Clients.Contrats;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.DAL;
using Lanlavik.GC.GestionCom.Expeditions.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using ComptaMatProduit = Lanlavik.GC.ComptaMat.APKEY.APKCT_PRODUIT;


#endregion

namespace Lanlavik.GC.GestionCom.Expeditions.DAL
{
    public static partial class ImpressionBordereauExpeditionDAL
    {
        /// <summary>
        /// Holds one flag per optional join or helper structure. All flags start false, and in this
        /// code only ConstruireRequeteSelect gets the instance before it is read.
        /// ConstruireJointure, ChargerDonneesImpression and SuppressionTableTemporaire all read the
        /// same instance, so the joins, temp tables and drops stay consistent with each other.
        /// </summary>
        private class JointureTables
        {
            public bool ArticleInterop { get; set; }
            public bool Conditionnement { get; set; }
            public bool Emballage { get; set; }
            public bool EmballageCondi { get; set; }
            public bool Embal_Colis { get; set; }
            public bool Condi_Colis { get; set; }
            /// <summary>
            /// Set when the select needs the rank of a conditioning volume; causes
            /// #ColisageCondiVolume to be created, joined and dropped.
            /// </summary>
            public bool ColisageCondiVolume { get; set; }
            /// <summary>
            /// Same role as ColisageCondiVolume, but for the #ColisageEmbalQuantiteColis rank table
            /// keyed on packaging QuantiteColis.
            /// </summary>
            public bool ColisageEmbalQuantiteColis { get; set; }
            public bool ColisageSynthese { get; set; }
            public bool FamPdt { get; set; }
            public bool ArticleCondiInterop { get; set; }
            public bool ArticleEmbalInterop { get; set; }
            public bool VinAlc { get; set; }
            public bool Cuvee { get; set; }
            public bool DocumentExpedition { get; set; }
            public bool SocieteAdresse { get; set; }
            /// <summary>
            /// Causes the document summary temp table to be built before the SELECT, inner-joined
            /// on Document.Id, and dropped afterwards.
            /// </summary>
            public bool SyntheseDocument { get; set; }
            public bool MvtComptaMatDetail { get; set; }
            /// <summary>
            /// Causes an inner join to the document-Id table-valued parameter, which restricts rows
            /// to the listed documents and supplies LISTEDOC.OrdreTri for sorting.
            /// </summary>
            public bool ListeDocumentId { get; set; }
            public bool EntrepriseDoc { get; set; }
            public bool AdresseEntrepriseDoc { get; set; }
            public bool Transporteur { get; set; }
            /// <summary>
            /// Read only inside the Transporteur block, so it has no effect unless Transporteur is
            /// also set.
            /// </summary>
            public bool AdresseTransporteur { get; set; }
            public bool EntrepriseTiersDoc { get; set; }
            /// <summary>
            /// Also decides whether the tiers company join is wrapped in parentheses;
            /// TypeEntrepriseTiersDocument joins on this alias, so it depends on this flag too.
            /// </summary>
            public bool EntrepriseDescTiersDocument { get; set; }
            public bool TypeEntrepriseTiersDocument { get; set; }
            /// <summary>
            /// Causes an inner join to the colisage-Id table-valued parameter; the ORDER BY then
            /// uses LISTECOLIS.OrdreTri instead of the colisage Id.
            /// </summary>
            public bool ListeColisageId { get; set; }
            public bool SocieteInterop { get; set; }
            /// <summary>
            /// Joins TypeTitreMvt and EtatFiscalLoge through the MvtComptaMatDetail alias, so it
            /// relies on MvtComptaMatDetail also being set.
            /// </summary>
            public bool RessourceEtatFiscalTypeTitre { get; set; }

        }


        #region Méthodes privées


        /// <summary>
        /// Appends one join clause per raised flag, in a fixed order, to reqJointure. The caller
        /// places the result after the base FROM clause, so clauses may use the base aliases
        /// (ColisageDetail, Colisage, Produit, Expedition, Document, DocumentDetail, Societe).
        /// Clauses that use an alias introduced by another optional join come after that join; for
        /// example, VinAlc uses FamPdt, and EmballageCondi uses Emballage. Reordering these blocks
        /// can leave a clause pointing at an alias that is not yet declared. parametresSQL receives
        /// only the language and country values, and only when RessourceEtatFiscalTypeTitre is set.
        /// </summary>
        private static void ConstruireJointure(JointureTables jointure,
         StringBuilder reqJointure, IDataParameterCollection parametresSQL)
        {
            // This is an inner join, so colisage detail rows without a matching synthesis row are
            // dropped from the result.
            if (jointure.ColisageSynthese)
            {
                reqJointure.AppendLine(" INNER JOIN GcGestCom.VueExpColisageSynthese " +
                                       BordereauExpeditionBaseAlias.ColisSynthese +
                                       " ON " + BordereauExpeditionBaseAlias.ColisSynthese +
                                       ".DomaineId=" + BordereauExpeditionBaseAlias.ColisageDetail + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.ColisSynthese + ".Id = " +
                                       BordereauExpeditionBaseAlias.ColisageDetail +
                                       ".ExpColisageId ");
            }

            // The table-valued parameter is used as a table; the inner join keeps only colisages
            // whose DocumentId is in the list.
            if (jointure.ListeDocumentId)
            {
                reqJointure.AppendLine(" INNER JOIN " + BordereauExpeditionBaseAlias.NomParametreListeDocument +
                                       " LISTEDOC ON LISTEDOC.Id = " + BordereauExpeditionBaseAlias.Colisage + ".DocumentId ");
            }

            if (jointure.ListeColisageId)
            {
                reqJointure.AppendLine(" INNER JOIN " + BordereauExpeditionBaseAlias.NomParametreListeColisage +
                                       " LISTECOLIS ON LISTECOLIS.Id = " + BordereauExpeditionBaseAlias.Colisage + ".Id ");
            }

            // Left outer join: a product with no CondiProduitId keeps its row, and the
            // conditioning columns come back null.
            if (jointure.Conditionnement)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestcom.Produit " +
                                       BordereauExpeditionBaseAlias.Conditionnement +
                                       " ON " + BordereauExpeditionBaseAlias.Conditionnement + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Produit + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.Conditionnement + ".Id = " +
                                       BordereauExpeditionBaseAlias.Produit +
                                       ".CondiProduitId ");
            }

            // Matches on the colisage's EmballageId, while the domain test uses the product alias;
            // Embal_Colis below joins the same Id under its own alias with the domain taken from
            // the colisage.
            if (jointure.Emballage)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestcom.Produit " + BordereauExpeditionBaseAlias.Emballage +
                                       " ON " + BordereauExpeditionBaseAlias.Emballage + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Produit + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.Emballage + ".Id = " +
                                       BordereauExpeditionBaseAlias.Colisage +
                                       ".EmballageId "
                    );
            }

            // Left outer join on Produit.CuveeId, so products without a cuvée still appear.
            if (jointure.Cuvee)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestcom.Cuvee " + BordereauExpeditionBaseAlias.Cuvee +
                                       " ON " + BordereauExpeditionBaseAlias.Cuvee + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Produit + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.Cuvee + ".Id = " +
                                       BordereauExpeditionBaseAlias.Produit +
                                       ".CuveeId "
                    );
            }

            // Goes through the Emballage alias, so it only produces valid SQL when Emballage is
            // also set.
            if (jointure.EmballageCondi)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestcom.Produit " +
                                       BordereauExpeditionBaseAlias.EmballageCondi +
                                       " ON " + BordereauExpeditionBaseAlias.EmballageCondi + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Emballage + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.EmballageCondi + ".Id = " +
                                       BordereauExpeditionBaseAlias.Emballage +
                                       ".CondiProduitId "
                    );
            }

            // The product family join must come before VinAlc, which uses the FamPdt alias.
            if (jointure.FamPdt)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestcom.FamPdt " + BordereauExpeditionBaseAlias.FamPdt +
                                       " ON " + BordereauExpeditionBaseAlias.FamPdt + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Produit + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.FamPdt + ".Id = " +
                                       BordereauExpeditionBaseAlias.Produit +
                                       ".FamPdtId "
                    );
            }

            // Reached through the product family's VinAlcId; a family with no VinAlcId gives null
            // columns rather than dropping the row.
            if (jointure.VinAlc)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcComptaMat.VinAlc " + BordereauExpeditionBaseAlias.VinAc +
                                       " ON " + BordereauExpeditionBaseAlias.VinAc + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.FamPdt + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.VinAc + ".Id = "
                                       +
                                       BordereauExpeditionBaseAlias.FamPdt +
                                       ".VinAlcId "
                    );
            }

            // Separate alias for the packaging product of the colisage, domain-matched on the
            // colisage itself.
            if (jointure.Embal_Colis)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestcom.Produit " + BordereauExpeditionBaseAlias.EmbalColis +
                                       " ON " + BordereauExpeditionBaseAlias.EmbalColis + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Colisage + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.EmbalColis + ".Id = " +
                                       BordereauExpeditionBaseAlias.Colisage +
                                       ".EmballageId "
                    );
            }

            // Joins the conditioning product recorded on the colisage detail line
            // (ConditionnementId), as opposed to the one reached through the product's
            // CondiProduitId.
            if (jointure.Condi_Colis)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcGestCom.Produit " + BordereauExpeditionBaseAlias.CondiColis +
                                       " ON " + BordereauExpeditionBaseAlias.CondiColis + ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.ColisageDetail + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.CondiColis + ".Id = " +
                                       BordereauExpeditionBaseAlias.ColisageDetail +
                                       ".ConditionnementId "
                    );
            }

            // Joins the rank table created in ChargerDonneesImpression on the conditioning
            // product's volume; it needs the Conditionnement alias, and the temp table must
            // already exist in the same batch.
            if (jointure.ColisageCondiVolume)
            {
                reqJointure.AppendLine("LEFT OUTER JOIN #ColisageCondiVolume ON #ColisageCondiVolume.Volume = " +
                                       BordereauExpeditionBaseAlias.Conditionnement + ".Volume ");
            }

            // Joins the packaging rank table on the Emballage alias's QuantiteColis; the Emballage
            // flag must be set for the alias to exist.
            if (jointure.ColisageEmbalQuantiteColis)
            {
                reqJointure.AppendLine(
                    "LEFT OUTER JOIN #ColisageEmbalQuantiteColis ON #ColisageEmbalQuantiteColis.QuantiteColis = " +
                    BordereauExpeditionBaseAlias.Emballage + ".QuantiteColis ");
            }

            // The inner join on expedition, document and domain drops colisages whose document is
            // not linked to the expedition. Its alias is also used by the Transporteur and
            // EntrepriseTiersDoc ON clauses.
            if (jointure.DocumentExpedition)
            {
                reqJointure.AppendLine(" INNER JOIN GcGestCom.ExpDocumentExpedition " +
                                       BordereauExpeditionBaseAlias.DocumentExpedition +
                                       " ON " + BordereauExpeditionBaseAlias.DocumentExpedition + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Colisage + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.DocumentExpedition + ".EXPExpeditionId = " +
                                       BordereauExpeditionBaseAlias.Colisage + ".ExpExpeditionId AND " +
                                       BordereauExpeditionBaseAlias.DocumentExpedition + ".DocumentId = " +
                                       BordereauExpeditionBaseAlias.Colisage + ".DocumentId ");
            }

            // Inner join: the billing company must have a postal address, or the row disappears.
            if (jointure.SocieteAdresse)
            {
                reqJointure.AppendLine(" INNER JOIN Commun.AdrPostale " +
                                       BordereauExpeditionBaseAlias.SocieteAdresse +
                                       " ON " + BordereauExpeditionBaseAlias.SocieteAdresse + ".DomaineId=" +
                                       BordereauExpeditionBaseAlias.Societe + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.SocieteAdresse + ".Id = " +
                                       BordereauExpeditionBaseAlias.Societe +
                                       ".AdrPostaleId ");
            }

            // The instance is built only to read the temp table name, so the join, the creation
            // and the drop all use the same name.
            if (jointure.SyntheseDocument)
            {
                TableExpDocumentSyntheseTmp tableSyntheseDocument = new TableExpDocumentSyntheseTmp(null);
                reqJointure.AppendLine(" INNER JOIN " + tableSyntheseDocument.Name + " " + BordereauExpeditionBaseAlias.SyntheseDocument + " ON " +
                                       BordereauExpeditionBaseAlias.SyntheseDocument + ".DocumentId= " +
                                       BordereauExpeditionBaseAlias.Document + ".Id ");
            }

            // Reached through DocumentDetail, which is itself a left join in the base query, so
            // both levels can be null.
            if (jointure.MvtComptaMatDetail)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GcComptaMat.MvtComptaMatDetail " + BordereauExpeditionBaseAlias.MvtComptaMatDetail + " ON " +
                                       BordereauExpeditionBaseAlias.MvtComptaMatDetail + ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.DocumentDetail + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.MvtComptaMatDetail + ".Id = " +
                                       BordereauExpeditionBaseAlias.DocumentDetail + ".MvtComptaMatDetailId ");
            }

            // Joins the company behind the document's SocieteId, then its description for the date
            // held in DerniereDescriptionADate, so only the latest description is taken.
            if (jointure.EntrepriseDoc)
            {
                reqJointure.AppendLine(" INNER JOIN CFGIP.VueEntreprise " +
                                       BordereauExpeditionBaseAlias.EntrepriseDocument + " ON " +
                                       BordereauExpeditionBaseAlias.EntrepriseDocument + ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.Document + ".DomaineId AND " +
                                       BordereauExpeditionBaseAlias.EntrepriseDocument + ".TiersId = " +
                                       BordereauExpeditionBaseAlias.Document + ".SocieteId ");
                // The ADate match picks out one description row per company; without it, one row
                // per stored description would be returned.
                reqJointure.AppendLine(" INNER JOIN CFGIP.VueEntrepriseDescription " +
                                       BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument + " ON " +
                                       BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument + ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.EntrepriseDocument + ".DomaineId " + " AND " +
                                       BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument + ".EntrepriseTiersId = " +
                                       BordereauExpeditionBaseAlias.EntrepriseDocument + ".TiersId " +
                                       " AND " +
                                       BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument + ".ADate = " +
                                       BordereauExpeditionBaseAlias.EntrepriseDocument + ".DerniereDescriptionADate ");
            }

            // Uses the description's SiegeSocialId, so this flag only works together with
            // EntrepriseDoc, which declares that alias.
            if (jointure.AdresseEntrepriseDoc)
            {
                reqJointure.AppendLine(" INNER JOIN CFGIP.VueAdresse " +
                                       BordereauExpeditionBaseAlias.EntrepriseAdresseDocument + " ON " +
                                       BordereauExpeditionBaseAlias.EntrepriseAdresseDocument + ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument + ".DomaineId " +
                                       " AND " +
                                       BordereauExpeditionBaseAlias.EntrepriseAdresseDocument + ".Id = " +
                                       BordereauExpeditionBaseAlias.EntrepriseDescriptionDocument + ".SiegeSocialId ");
            }

            // These two tables are joined without an alias and by name only; they hang off the
            // MvtComptaMatDetail alias.
            if (jointure.RessourceEtatFiscalTypeTitre)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN GCComptaMat.TypeTitreMvt " + " ON " +
                                       "TypeTitreMvt.Id = " + BordereauExpeditionBaseAlias.MvtComptaMatDetail +
                                       ".TypeTitreMvtId  ");

                reqJointure.AppendLine(" LEFT OUTER JOIN GCComptaMat.EtatFiscalLoge " + " ON " +
                                       "EtatFiscalLoge.Id = " + BordereauExpeditionBaseAlias.MvtComptaMatDetail +
                                       ".EtatFiscalLogeId  ");

                // The join text does not use these values; they are added to the shared command
                // parameters whenever this join is requested.
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Langue.LangueId.ParameterName,
                    GCService.RenvoyerLangueClient(), parametresSQL);
                SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Pays.PaysId.ParameterName,
                    GCService.RenvoyerPaysClient(), parametresSQL);
            }

            // The whole transporter chain is wrapped in parentheses and left-outer-joined as one
            // unit. A document with no transporter keeps its row, while the inner joins inside the
            // parentheses only filter transporter rows against each other.
            if (jointure.Transporteur)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN (" +

                                       " GCGestCom.Transporteur " + BordereauExpeditionBaseAlias.TransporteurDocument +
                                       " INNER JOIN CFGIP.VueEntreprise " + BordereauExpeditionBaseAlias.TransporteurEntrepriseDocument +
                                       " ON " + BordereauExpeditionBaseAlias.TransporteurEntrepriseDocument +
                                       ".DomaineId = " + BordereauExpeditionBaseAlias.TransporteurDocument +
                                       ".DomaineId " +
                                       " AND " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDocument + ".TiersId = " +
                                       BordereauExpeditionBaseAlias.TransporteurDocument +
                                       ".Id " +
                                       " INNER JOIN CFGIP.VueEntrepriseDescription " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument +
                                       " ON " + BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument +
                                       ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDocument + ".DomaineId " +
                                       " AND " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument +
                                       ".EntrepriseTiersId = " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDocument +
                                       ".DerniereDescriptionEntrepriseId " +
                                       " AND " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument +
                                       ".ADate = " +
                                       BordereauExpeditionBaseAlias.TransporteurEntrepriseDocument +
                                       ".DerniereDescriptionADate ");


                // The address join is placed inside the parentheses so that a missing head-office
                // address hides only the transporter columns, not the shipping row.
                if (jointure.AdresseTransporteur)
                {
                    reqJointure.AppendLine(" INNER JOIN CFGIP.VueAdresse " +
                                           BordereauExpeditionBaseAlias.TransporteurAdresseDocument +
                                           " ON " + BordereauExpeditionBaseAlias.TransporteurAdresseDocument +
                                           ".DomaineId = " + BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument +
                                           ".DomaineId " +
                                           " AND " +
                                           BordereauExpeditionBaseAlias.TransporteurAdresseDocument +
                                           ".Id = " +
                                           BordereauExpeditionBaseAlias.TransporteurEntrepriseDescriptionDocument +
                                           ".SiegeSocialId ");
                }

                // Closes the grouped join and ties the transporter to
                // DocumentExpedition.TransporteurId, so the DocumentExpedition flag must also be
                // set.
                reqJointure.AppendLine(
                    ")" + " ON " + BordereauExpeditionBaseAlias.TransporteurDocument + ".DomaineId = " +
                    BordereauExpeditionBaseAlias.DocumentExpedition + ".DomaineId " +
                    " AND " +
                    BordereauExpeditionBaseAlias.TransporteurDocument + ".Id = " +
                    BordereauExpeditionBaseAlias.DocumentExpedition +
                    ".TransporteurId ");
            }

            // Builds "LEFT OUTER JOIN [(] VueEntreprise [INNER JOIN description] [INNER JOIN type]
            // [)] ON …", adding parentheses only when the description join is present.
            if (jointure.EntrepriseTiersDoc)
            {
                reqJointure.AppendLine(" LEFT OUTER JOIN ");
                // The same value opens and closes the parenthesis, which keeps the brackets
                // balanced.
                var acrochet = jointure.EntrepriseDescTiersDocument;
                
                if (acrochet)
                {
                    reqJointure.AppendLine(" (");
                }
                // With no description join this becomes a plain "LEFT OUTER JOIN
                // CFGIP.VueEntreprise alias ON …".
                reqJointure.AppendLine(" CFGIP.VueEntreprise " +
                                       BordereauExpeditionBaseAlias.EntrepriseTiersDocument);
                
                if (jointure.EntrepriseDescTiersDocument)
                {
                    reqJointure.AppendLine(" INNER JOIN CFGIP.VueEntrepriseDescription " +
                                           BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument + " ON  " +
                                           BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument + ".DomaineId = " +
                                           BordereauExpeditionBaseAlias.EntrepriseTiersDocument + ".DomaineId" +
                                           " AND " +
                                           BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument +
                                           ".EntrepriseTiersId = " +
                                           BordereauExpeditionBaseAlias.EntrepriseTiersDocument + ".TiersId" +
                                           " AND " +
                                           BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument + ".ADate = " +
                                           BordereauExpeditionBaseAlias.EntrepriseTiersDocument +
                                           ".DerniereDescriptionADate ");

                }

                // Joins on the description alias's TypeEntreprise; if it were added without the
                // description join, the alias would be undeclared. This join also sits outside the
                // parentheses, because those parentheses exist only when the description join is
                // present.
                if (jointure.TypeEntrepriseTiersDocument)
                {
                    reqJointure.AppendLine(" INNER JOIN CFGIP.VueTypeEntreprise " +
                                           BordereauExpeditionBaseAlias.TypeEntrepriseTiersDocument + " ON  " +
                                           BordereauExpeditionBaseAlias.TypeEntrepriseTiersDocument + ".Code = " +
                                           BordereauExpeditionBaseAlias.EntrepriseDescTiersDocument +
                                           ".TypeEntreprise  ");
                }

                // Closes the parenthesis opened above, under the same condition.
                if (acrochet)
                {
                    reqJointure.AppendLine(" )");
                }

                // Links the tiers company to the document's TiersId; the domain is taken from
                // DocumentExpedition, so that join is also required.
                reqJointure.AppendLine(" ON " + BordereauExpeditionBaseAlias.EntrepriseTiersDocument + ".DomaineId = " +
                                       BordereauExpeditionBaseAlias.DocumentExpedition + ".DomaineId " +
                                       " AND " +
                                       BordereauExpeditionBaseAlias.EntrepriseTiersDocument + ".TiersId = " +
                                       BordereauExpeditionBaseAlias.Document +
                                       ".TiersId ");
            }
        }

        /// <summary>
        /// Builds and runs one SQL batch in this order: optional temp-table creation, the SELECT
        /// with the base and optional joins, filtered by expedition and domain, then the drops. It
        /// then makes the columns writable and fills the pallet range for each row. The session is
        /// completed only when br reports success.
        /// </summary>
        private static DataTable ChargerDonneesImpression(Guid expeditionId,
            List<Guid> listeDocumentId, List<Guid> listeColisageId, List<string> champsImpression, BordereauExpeditionBaseRGIteration iteration, BusinessResult br)
        {
            // Named and set to the invariant culture so that loaded values are not formatted by
            // the current thread's culture.
            using (DataTable recupereTable = new DataTable())
            {
                recupereTable.TableName = "BORDEXPEDITION";
                recupereTable.Locale = System.Globalization.CultureInfo.InvariantCulture;

                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ImpressionBordereauExpeditionDAL)))
                {
                    JointureTables joinTables = new JointureTables();

                    // The command starts empty; CommandText is built up piece by piece, and the
                    // temp-table statements must come before the SELECT in the same batch.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(""))
                    {
                        #region select

                        StringBuilder reqSelect = new StringBuilder();

                        // Writes the column list into reqSelect, raises the JointureTables flags
                        // for the columns it uses, and may add parameters; every later step
                        // depends on these flags, so this call must come first.
                        ConstruireRequeteSelect(iteration, champsImpression, listeDocumentId, listeColisageId,
                           reqSelect, joinTables, cmd.Parameters);

                        #endregion

                        #region Jointures

                        StringBuilder reqJointure = new StringBuilder();
                        // Must run after ConstruireRequeteSelect, because it reads the flags
                        // raised there.
                        ConstruireJointure(joinTables, reqJointure, cmd.Parameters);

                        #endregion

                        // Ranks each distinct volume of conditioning products in the domain.
                        // Example: volumes 0.75, 1.5, 0.75 and 3 give the rows (0.75, "1"), (1.5,
                        // "2") and (3, "3"), because DENSE_RANK gives equal volumes the same rank
                        // and leaves no gaps.
                        if (joinTables.ColisageCondiVolume)
                        {
                            // The parameter name is suffixed with "_" plus the type constant, so
                            // the conditioning and packaging filters can sit in the same command
                            // under different names.
                            cmd.CommandText += " CREATE TABLE #ColisageCondiVolume (Volume FLOAT, NrLigne NVARCHAR(MAX)) " +
                                               "INSERT INTO #ColisageCondiVolume " +
                                               " SELECT DISTINCT(Volume), CAST(DENSE_RANK() OVER (ORDER BY Volume) AS NVARCHAR) AS NrLigne " +
                                               " from GCGestCom.Produit where (TypeProduitId=" +
                                               ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" +
                                               ProduitCst.TypeArtic.ARTICLE_CONDI + ") AND (DomaineId=@DOMAINEID) ";
                            // Adds the value under the same suffixed name used in the text above.
                            SQLParameterHelper.SqlParameterAjouter(
                                ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" +
                                ProduitCst.TypeArtic.ARTICLE_CONDI, ProduitCst.TypeArtic.ARTICLE_CONDI, cmd.Parameters);
                            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                                GCService.RenvoyerDomaine(), cmd.Parameters);
                        }

                        // Builds the same kind of dense-rank table, this time over QuantiteColis
                        // of packaging products.
                        if (joinTables.ColisageEmbalQuantiteColis)
                        {
                            cmd.CommandText +=
                                " CREATE TABLE #ColisageEmbalQuantiteColis (QuantiteColis FLOAT, NrLigne NVARCHAR(MAX)) " +
                                "INSERT INTO #ColisageEmbalQuantiteColis " +
                                " SELECT DISTINCT(QuantiteColis), CAST(DENSE_RANK() OVER (ORDER BY QuantiteColis) AS NVARCHAR) AS NrLigne " +
                                " from GCGestCom.Produit where (TypeProduitId=" +
                                ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" +
                                ProduitCst.TypeArtic.ARTICLE_EMBAL + ") AND (DomaineId=@DOMAINEID) ";
                            SQLParameterHelper.SqlParameterAjouter(
                                ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + "_" +
                                ProduitCst.TypeArtic.ARTICLE_EMBAL, ProduitCst.TypeArtic.ARTICLE_EMBAL, cmd.Parameters);
                            SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                              GCService.RenvoyerDomaine(), cmd.Parameters);
                        }


                        // Fills the table-valued parameter that the LISTEDOC join reads from the
                        // given document Id list.
                        if (joinTables.ListeDocumentId)
                        {
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeDocumentId, cmd,
                                BordereauExpeditionBaseAlias.NomParametreListeDocument, true);
                        }

                        // Fills the table-valued parameter for LISTECOLIS from the given colisage
                        // Id list.
                        if (joinTables.ListeColisageId)
                        {
                            SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeColisageId, cmd,
                                BordereauExpeditionBaseAlias.NomParametreListeColisage, true);
                        }

                        // Adds the statements that fill the summary temp table for this expedition
                        // before the SELECT; the join and the drop reuse its name.
                        if (joinTables.SyntheseDocument)
                        {
                            cmd.CommandText += ImpressionExpeditionBaseDAL.ConstuireTableTempSyntheseDocument(
                                expeditionId, cmd.Parameters);
                        }

                        // The base FROM starts at colisage detail lines (read WITH(NOLOCK)) and
                        // inner-joins their colisage, product and expedition. Each of these must
                        // exist or the line is dropped.
                        cmd.CommandText =
                            cmd.CommandText + " SELECT " +
                            reqSelect +
                            " FROM GcGestCom.EXPColisageDetail " + BordereauExpeditionBaseAlias.ColisageDetail +
                            " WITH(NOLOCK)  INNER JOIN GcGestCom.EXPColisage " + BordereauExpeditionBaseAlias.Colisage +
                            " ON " + BordereauExpeditionBaseAlias.Colisage + ".DomaineId=@DOMAINEID AND " +
                            BordereauExpeditionBaseAlias.Colisage + ".Id = " +
                            BordereauExpeditionBaseAlias.ColisageDetail +
                            ".ExpColisageId " +
                            " INNER JOIN GcGestcom.Produit " + BordereauExpeditionBaseAlias.Produit + " ON " +
                            BordereauExpeditionBaseAlias.Produit + ".DomaineId=@DOMAINEID AND " +
                            BordereauExpeditionBaseAlias.Produit + ".Id = " +
                            BordereauExpeditionBaseAlias.ColisageDetail +
                            ".ProduitId " +
                            " INNER JOIN GcGestCom.EXPExpedition " + BordereauExpeditionBaseAlias.Expedition +
                            " ON " + BordereauExpeditionBaseAlias.Expedition + ".DomaineId=@DOMAINEID AND " +
                            BordereauExpeditionBaseAlias.Expedition + ".Id = " +
                            BordereauExpeditionBaseAlias.Colisage +
                            ".EXPExpeditionId ";

                        // Every colisage must belong to a document; note that the domain test in
                        // this ON clause is made on the colisage, not on the document.
                        cmd.CommandText +=
							   " INNER JOIN GcGestcom.Document " + BordereauExpeditionBaseAlias.Document + " ON " +
							   BordereauExpeditionBaseAlias.Colisage + ".DomaineId=@DOMAINEID AND " +
							   BordereauExpeditionBaseAlias.Document + ".Id = " +
							   BordereauExpeditionBaseAlias.Colisage +
							   ".DocumentId ";

						// Left join, so a colisage line without a DocDetailId is kept, with null
						// detail columns.
						cmd.CommandText +=
							" LEFT OUTER JOIN GcGestcom.DocDetail " +
							BordereauExpeditionBaseAlias.DocumentDetail + " ON " +
							BordereauExpeditionBaseAlias.DocumentDetail + ".DomaineId=@DOMAINEID AND " +
							BordereauExpeditionBaseAlias.DocumentDetail + ".Id = " +
							BordereauExpeditionBaseAlias.ColisageDetail +
							".DocDetailId ";

						// Inner join to the invoicing company of the document; a document whose
						// SocieteId matches no row in this view is dropped.
						cmd.CommandText +=
								   " INNER JOIN Commun.VueEntrepriseFacturanteEdition " + BordereauExpeditionBaseAlias.Societe + " ON " +
								   BordereauExpeditionBaseAlias.Societe + ".DomaineId=@DOMAINEID AND " +
								   BordereauExpeditionBaseAlias.Societe + ".Id = " +
								   BordereauExpeditionBaseAlias.Document +
								   ".SocieteId ";


						// The optional joins come after all base joins, since they refer to those
						// aliases.
						cmd.CommandText += reqJointure;
                        // Restricts the result to one expedition, whose Id is passed as a
                        // parameter.
                        cmd.CommandText +=
                            " WHERE " + BordereauExpeditionBaseAlias.Expedition + ".Id = " +
                            ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName;

                        SQLParameterHelper.SqlParameterAjouter(ParametresSQLExpeditions.Expedition.ExpeditionId.ParameterName,
                            expeditionId, cmd.Parameters);


                        // Also restricts by the current domain.
                        cmd.CommandText +=
                            " AND " + BordereauExpeditionBaseAlias.Expedition + ".DomaineId = " +
                            ParametresSQLCommun.Domaine.DomaineId.ParameterName;
                        SQLParameterHelper.SqlParameterAjouter(ParametresSQLCommun.Domaine.DomaineId.ParameterName,
                           GCService.RenvoyerDomaine(), cmd.Parameters);


                        // Sorts by the document order from LISTEDOC, then by LISTECOLIS order when
                        // a colisage list is joined, otherwise by the colisage Id, and finally by
                        // P.Code.
                        cmd.CommandText += " ORDER BY LISTEDOC.OrdreTri, " +
                                           (joinTables.ListeColisageId ? " LISTECOLIS.OrdreTri, " : BordereauExpeditionBaseAlias.Colisage + ".Id, ") +
                                           "P.Code ";



                        // The drops are appended to the end of the same batch, so they run after
                        // the SELECT has produced its rows.
                        cmd.CommandText += SuppressionTableTemporaire(joinTables);


                        // Runs the whole batch and loads the SELECT's rows into the table.
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            recupereTable.Load(dataReader);
                        }
                    }

                    // Load can leave some columns read-only; they are made writable so that the
                    // loop below can write into the rows.
                    foreach (DataColumn column in recupereTable.Columns)
                    {
                        if (column.ReadOnly)
                        {
                            column.ReadOnly = false;
                        }
                    }
                    #region Nbr palettes
                    // Runs one query per row, filtered on that row's document, to build the pallet
                    // number text.
                    foreach (DataRow dataRow in recupereTable.Rows)
                    {
                        // Groups the document's pallets. If the lowest NrDebut equals the highest
                        // NrFin, a single number is returned; otherwise "min-max" is returned.
                        // Example: pallets numbered 3–3 and 5–7 give "3-7", and a single pallet
                        // numbered 2–2 gives "2".
                        using (DataAccessCommand cmd = session.CreateSqlCommand(
                            "SELECT C.DocumentId, CASE WHEN MIN(PAL.NrDebut) = MAX(PAL.NrFin) THEN " +
                            "CAST(MIN(PAL.NrDebut) as NVARCHAR(MAX)) ELSE " +
                            "(CAST(MIN(PAL.NrDebut) as NVARCHAR(MAX)) + '-' + CAST(MAX(PAL.NrFin) AS NVARCHAR(MAX))) END " +
                            "AS BordExpedNbPalette " +
                            "FROM GCGestCom.EXPColisage C " +
                            "INNER JOIN GCGestCom.EXPPalettisationDetail PD on PD.EXPColisageId = C.Id AND PD.DomaineId = C.DomaineId " +
                            "INNER JOIN GCGestCom.EXPPalettisation PAL on PAL.Id=PD.EXPPalettisationId AND PAL.DomaineId = PD.DomaineId " +
                            "WHERE C.DocumentId = @DOCUMENTID AND C.DomaineId = @DOMAINEID GROUP BY C.DocumentId "))
                        {
                            // The select must include TechniqueExped_DocumentId as a non-null
                            // Guid; the cast throws otherwise.
                            cmd.SetParam(ParametresSQLDocument.Document.DocumentId.ParameterName,
                                (Guid)dataRow["TechniqueExped_DocumentId"]);
                            cmd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                            using (
                                DataAccessReaderResult dataReader =
                                    cmd.ExecuteReader())
                            {
                                // When the document has no palletisation, no row is read and the
                                // column keeps its loaded value.
                                if (dataReader.Read())
                                {
                                    // The value is read by position (the second column), so the
                                    // SQL alias does not need to match the name of the DataTable
                                    // column. That column must, however, exist in the result.
                                    dataRow[
                                        "BordExpedNrPalette"] =
                                        (string)dataReader[1];
                                }
                            }
                        }
                    }
                    #endregion
                    // Completes the session only when no error was recorded in br.
                    if (br.IsSuccess)
                    {
                        session.Complete();
                    }
                }

                return recupereTable;
            }
        }

        /// <summary>
        /// Builds the DROP statements for the temp tables that ChargerDonneesImpression created
        /// under the same flags; it returns an empty string when none was needed.
        /// </summary>
        private static string SuppressionTableTemporaire(JointureTables jointureTables)
        {
            string commandText = string.Empty;
            if (jointureTables.ColisageEmbalQuantiteColis)
            {
                commandText += " DROP TABLE #ColisageEmbalQuantiteColis ";
            }

            if (jointureTables.ColisageCondiVolume)
            {
                commandText += " DROP TABLE #ColisageCondiVolume ";
            }

            // Rebuilds the summary table instance only to get the same name that was used for its
            // creation and join.
            if (jointureTables.SyntheseDocument)
            {
                TableExpDocumentSyntheseTmp tableSyntheseDocument = new TableExpDocumentSyntheseTmp(null);
                commandText += " DROP TABLE " + tableSyntheseDocument.Name;
            }
            return commandText;
        }

        #region Méthodes publics


        /// <summary>
        /// Loads shipping-notice data using an AvisExpeditionRGIteration, with no colisage filter.
        /// </summary>
        public static DataTable ChargerAvisExpedition(Guid expeditionId, List<Guid> listeDocumentId, List<string> champsImpression, BusinessResult br)
        {
            AvisExpeditionRGIteration iteration = new AvisExpeditionRGIteration();
            iteration.Initialiser();

            // Passes an empty colisage list, so the ORDER BY falls back to the colisage Id unless
            // ListeColisageId is set.
            return ChargerDonneesImpression(expeditionId, listeDocumentId, new List<Guid>(),  champsImpression, iteration, br);
        }

        /// <summary>
        /// Loads shipping-slip data with the base iteration; the document and colisage lists can
        /// restrict and order the rows.
        /// </summary>
        public static DataTable ChargerBordereauExpedition(Guid expeditionId, List<Guid> listeDocumentId, List<Guid> listeColisageId, List<string> champsImpression, BusinessResult br)
        {
            BordereauExpeditionBaseRGIteration iteration = new BordereauExpeditionBaseRGIteration();
            // The iteration is initialised before it is passed on to build the select.
            iteration.Initialiser();

            return ChargerDonneesImpression(expeditionId, listeDocumentId, listeColisageId, champsImpression, iteration, br);
        }


        #endregion

        #endregion
    }
}
