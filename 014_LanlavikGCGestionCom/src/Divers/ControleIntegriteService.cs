/*
 * Computes, stores and reads back integrity fingerprints ("empreintes") for documents and their
 * VAT lines, cash movements, deleted documents, client merges, payments, operation histories,
 * property changes and refunds. Each save method hands its record to a private provider class. The
 * provider plugs into SauverControleIntegriteMethodProvider<T> by supplying an initial
 * fingerprint, a fingerprint rule from ControleIntegriteRules, a lookup of the last stored record,
 * and a ControleIntegriteDAL save. Save methods that take a list save one item at a time, merge
 * each outcome into a single BusinessResult and stop at the first failure. Most load methods pass
 * straight through to ControleIntegriteDAL. The document loaders combine information rows with VAT
 * rows inside a GCDataAccessSession, and fill each record's previous fingerprint from record
 * number NrEnregistrement - 1. Treatment reports come from TreatmentReportService and are matched
 * by Id with the stored entries.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Divers.Integrite;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Treatment;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Service "Controle d'intégrité".
    /// </summary>
    public class ControleIntegriteService : Lanlavik.ServiceModel.ServiceBase, IControleIntegriteService
    {
        #region Méthodes publiques
        #region Sauvegardes
        //-- DOCUMENT
        /// <summary>
        /// Sauvegarde un groupe de contrôle d'intégrité pour un document.
        /// </summary>
        /// <param name="controleIntegriteDocument">Groupe de contrôle d'intégrité pour un document.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult SauverControleIntegriteDocument(ControleIntegriteDocument controleIntegriteDocument)
        {
            // This single result collects the information save and every VAT line save. With a
            // null argument nothing is saved and this fresh result is returned as it is.
            BusinessResult result = new BusinessResult();

            // A null group is not an error here. The method simply writes nothing.
            if (controleIntegriteDocument != null)
            {
                // ControleIntegriteDocumentInformation
                if (controleIntegriteDocument.ControleIntegriteDocumentInformation != null)
                {
                    // The information row is written before any VAT line. Because the VAT loop
                    // checks result.IsSuccess, a failure here means no VAT line is written at all.
                    result.Merge(SauverControleIntegriteDocumentInformation(controleIntegriteDocument.ControleIntegriteDocumentInformation));
                }

                // ControleIntegriteDocumentLigneTVA
                if (!controleIntegriteDocument.ControleIntegriteDocumentLigneTVA.IsNullOrEmpty())
                {
                    // VAT lines are saved in list order. IsNullOrEmpty lets a null or empty
                    // collection skip the loop, so a group with only an information row is valid.
                    foreach (ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVA in controleIntegriteDocument.ControleIntegriteDocumentLigneTVA)
                    {
                        // The check comes before each save. A failure from the information save,
                        // or from an earlier line, therefore stops the loop before the next write,
                        // while the failing outcome stays in result.
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        // Example: with lines A, B and C, if B fails then A is written, B's errors
                        // are merged, and C is never attempted. Nothing here undoes A.
                        result.Merge(SauverControleIntegriteDocumentLigneTVA(controleIntegriteDocumentLigneTVA));
                    }
                }
            }

            // Callers see one combined outcome. They cannot tell from it which part failed, only
            // that result.IsSuccess is false.
            return result;
        }
        #region Méthodes privées
        /// <summary>
        /// Sauvegarde une ligne du contrôle d'intégrité relative au document.
        /// </summary>
        /// <param name="controleIntegriteDocumentInformation">Ligne du contrôle d'intégrité relative au document.</param>
        /// <returns>BusinessResult</returns>
        static private BusinessResult SauverControleIntegriteDocumentInformation(ControleIntegriteDocumentInformation controleIntegriteDocumentInformation)
        {
            // A new provider is created for each call. Its overrides use
            // EmpreinteDocumentInformation as the initial fingerprint and look up the last record
            // by SiteActionId and EntrepriseFacturanteId.
            return new SauverControleIntegriteMethodProvider_ControleIntegriteDocumentInformation().Sauver(controleIntegriteDocumentInformation);
        }
        /// <summary>
        /// Sauvegarde une ligne du contrôle d'intégrité relative à la TVA du document.
        /// </summary>
        /// <param name="controleIntegriteDocumentLigneTVA">Ligne du contrôle d'intégrité relative à la TVA du document.</param>
        /// <returns>BusinessResult</returns>
        static private BusinessResult SauverControleIntegriteDocumentLigneTVA(ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVA)
        {
            // Same pattern as the information row, but with the VAT-line provider. That provider's
            // initial fingerprint is EmpreinteDocumentLigneTVA and it has its own DAL lookup and
            // save.
            return new SauverControleIntegriteMethodProvider_ControleIntegriteDocumentLigneTVA().Sauver(controleIntegriteDocumentLigneTVA);
        }
        #endregion
        //-- TPV - MouvementEspece
        /// <summary>
        /// Sauvegarde un contrôle d'intégrité pour un mouvement d'espèce TPV.
        /// </summary>
        /// <param name="controleIntegriteTPVMvtEspece">Contrôle d'intégrité pour un mouvement espèce TPV.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult SauverControleIntegriteTPVMvtEspece(ControleIntegriteTPVMvtEspece controleIntegriteTPVMvtEspece)
        {
            // Cash movements use a provider whose last-record lookup is keyed by SiteId and
            // SocieteId rather than by an invoicing company id.
            return new SauverControleIntegriteMethodProvider_ControleIntegriteTPVMvtEspece().Sauver(controleIntegriteTPVMvtEspece);
        }
        //-- DOCUMENT SUPPRIME
        /// <summary>
        /// Sauvegarde le contrôle d'intégrité pour un document supprimé d'une action, et dont la suppression est enregistrée dans une table annexe.
        /// </summary>
        /// <param name="controleIntegriteDocumentSupprime">Contrôle d'intégrité pour un document supprimé d'une action.</param>
        /// <returns>BusinessResult/</returns>
        public BusinessResult SauverControleIntegriteDocumentSupprime(ControleIntegriteDocumentSupprime controleIntegriteDocumentSupprime)
        {
            // The provider for deleted documents finds the previous record through ActionSiteId
            // and EntrepriseFacturanteId.
            return new SauverControleIntegriteMethodProvider_ControleIntegriteDocumentSupprime().Sauver(controleIntegriteDocumentSupprime);
        }
        // JOURNALISATION DES FUSIONS CLIENT
        /// <summary>
        /// Sauvegarde le contrôle d'uintégrité pour une journalisation de fusion de clients.
        /// </summary>
        /// <param name="controleIntegriteJournalisationFusionClient">Contrôle d'intégrité de la journalisation des fusions client.</param>
        /// <returns>BusinessResult.</returns>
        public BusinessResult SauverControleIntegriteJournalisationFusionClient(ControleIntegriteJournalisationFusionClient controleIntegriteJournalisationFusionClient)
        {
            // The client-merge provider loads its last record with no key at all. All client-merge
            // entries therefore share one sequence, whatever site or company they concern.
            return new SauverControleIntegriteMethodProvider_ControleIntegriteJournalisationFusionClient().Sauver(controleIntegriteJournalisationFusionClient);
        }
        //-- Reglement
        /// <summary>
        /// Sauvegarde les contrôle d'intégrité des TPVs.
        /// </summary>
        /// <param name="listControleIntegriteReglement">Liste des contrôles d'intégrité des TPVs.</param>
        /// <returns>BusinessResult</returns>
        public Lanlavik.Data.BusinessResult SauverControleIntegriteReglement(List<ControleIntegriteReglement> listControleIntegriteReglement)
        {
            // This result accumulates every payment save. For an empty list it is returned without
            // any save being attempted.
            BusinessResult result = new BusinessResult();
            // A null list makes the foreach throw a NullReferenceException; unlike the document
            // save there is no null guard.
            foreach (ControleIntegriteReglement controleIntegriteReglement in listControleIntegriteReglement)
            {
                // A new provider is built per payment. Its last-record lookup uses SiteId and
                // EntrepriseFacturanteId of that payment.
                result.Merge(new SauverControleIntegriteMethodProvider_ControleIntegriteReglement().Sauver(controleIntegriteReglement));
                // The check comes after the merge, so the failing payment's errors are kept in
                // result while the remaining payments are skipped. Payments saved before the
                // failure are not rolled back by this method.
                if (!result.IsSuccess)
                {
                    break;
                }
            }
            // Success means every payment in the list was saved, in list order.
            return result;
        }
        /// <summary>
        /// Sauvegarde les contrôles d'intégrité pour l'historique des opérations sur les documents.
        /// </summary>
        /// <param name="metaDocuments">Liste des documents enrichis.</param>
        /// <param name="entrepriseFacturanteId">Identifiant de l'entreprise facturante.</param>
        /// <param name="siteId">Identifiant du site.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult SauverControleIntegriteHistoriqueOperationDocument(IList<HistoriqueOperationMetaDocument> metaDocuments, Guid entrepriseFacturanteId, Guid siteId)
        {
            // This method is internal and static, so other classes of the assembly call it
            // directly with the history entries built for one invoicing company and site.
            BusinessResult result = new BusinessResult();
            // These locals are declared once and reassigned on each pass. Nothing carries over
            // from one item to the next except result.
            HistoriqueOperationMetaDocument metaDocument = null;
            ControleIntegriteHistoriqueOperationDocument controleIntegrite = null;
            ControleIntegriteService.SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationDocument methodProvider = null;
            // Indexing by Count suits the IList parameter. A null list throws on Count, and an
            // empty list returns the fresh result.
            for (int i = 0; i < metaDocuments.Count; i++)
            {
                metaDocument = metaDocuments[i];
                // ControleIntegriteRules turns each enriched history entry into an integrity
                // record, stamped with the entrepriseFacturanteId and siteId passed in. The same
                // two ids are applied to every item of the list.
                controleIntegrite = ControleIntegriteRules.CreerControleIntegriteHistoriqueOperationDocumentDepuisHistoriqueOperationMetaDocument(metaDocument, entrepriseFacturanteId, siteId);
                // The provider looks up the last stored history record by SiteId and
                // EntrepriseFacturanteId. These come from the record just built, so they match the
                // parameters.
                methodProvider = new SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationDocument();
                result.Merge(methodProvider.Sauver(controleIntegrite));
                // Example: for three entries where the second save fails, the first is stored, the
                // second's errors are merged, and the third is never converted or saved.
                if (!result.IsSuccess)
                {
                    break;
                }
            }
            // The returned result is successful only if every entry of the list was converted and
            // saved.
            return result;
        }
        /// <summary>
        /// Sauvegarde les contrôles d'intégrité pour l'historique des opérations sur les lignes des documents.
        /// </summary>
        /// <param name="metaDocDetails">Liste des lignes de documents enrichies.</param>
        /// <param name="entrepriseFacturanteId">Identifiant de l'entreprise facturante.</param>
        /// <param name="siteId">Identifiant du site.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult SauverControleIntegriteHistoriqueOperationDocDetail(IList<HistoriqueOperationMetaDocDetail> metaDocDetails, Guid entrepriseFacturanteId, Guid siteId)
        {
            // Line-level counterpart of the document history save. It follows the same convert,
            // save and stop-on-failure loop over document lines.
            BusinessResult result = new BusinessResult();
            HistoriqueOperationMetaDocDetail metaDocDetail = null;
            ControleIntegriteHistoriqueOperationDocDetail controleIntegrite = null;
            ControleIntegriteService.SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationDocDetail methodProvider = null;
            // A null list throws on Count; an empty list returns without any save.
            for (int i = 0; i < metaDocDetails.Count; i++)
            {
                metaDocDetail = metaDocDetails[i];
                // Each enriched line entry becomes an integrity record through its own
                // ControleIntegriteRules factory. The entry receives the given invoicing company
                // and site ids.
                controleIntegrite = ControleIntegriteRules.CreerControleIntegriteHistoriqueOperationDocDetailDepuisHistoriqueOperationMetaDocDetail(metaDocDetail, entrepriseFacturanteId, siteId);
                // The doc-detail provider uses EmpreinteHistoriqueOperationDocDetail as its
                // initial fingerprint and its own DAL table calls.
                methodProvider = new SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationDocDetail();
                result.Merge(methodProvider.Sauver(controleIntegrite));
                // Stopping here leaves earlier lines stored and later ones untouched.
                if (!result.IsSuccess)
                {
                    break;
                }
            }
            // The result merges every attempted save, up to and including the first failure.
            return result;
        }
        /// <summary>
        /// Sauvegarde les contrôles d'intégrité du changement des propriétés des lignes de document.
        /// </summary>
        /// <param name="changementProprietes">Liste des opérations de changement des propriétés des lignes de document.</param>
        /// <param name="entrepriseFacturanteId">Identifiant de l'entreprise facturante.</param>
        /// <param name="siteId">Identifiant du site.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult SauverControleIntegriteHistoriqueOperationSurProprieteDocDetail(IList<HistoriqueOperationSurProprieteDocDetail> changementProprietes, Guid entrepriseFacturanteId, Guid siteId)
        {
            // Records property changes on document lines. The items are
            // HistoriqueOperationSurProprieteDocDetail entries.
            BusinessResult result = new BusinessResult();
            HistoriqueOperationSurProprieteDocDetail changementPropriete = null;
            ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite = null;
            ControleIntegriteService.SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationSurProprieteDocDetail methodProvider = null;
            // As in the other history loops, items are processed strictly in list order.
            for (int i = 0; i < changementProprietes.Count; i++)
            {
                changementPropriete = changementProprietes[i];
                // The generic argument ProprieteDocDetailEnum tells the shared factory which
                // property enumeration the change refers to. The same factory, called with
                // ProprieteDocumentEnum, serves document-level changes.
                controleIntegrite = ControleIntegriteRules.CreerControleIntegriteHistoriqueOperationSurProprieteDepuisHistoriqueOperationSurPropriete<ProprieteDocDetailEnum>(changementPropriete, entrepriseFacturanteId, siteId);
                // Line-level and document-level changes both produce a
                // ControleIntegriteHistoriqueOperationSurPropriete. Only the provider chosen here
                // decides which fingerprint rule, initial fingerprint and DAL table are used.
                methodProvider = new SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationSurProprieteDocDetail();
                result.Merge(methodProvider.Sauver(controleIntegrite));
                // The first failing save ends the loop, and its errors remain in result.
                if (!result.IsSuccess)
                {
                    break;
                }
            }
            // The result holds the combined outcome of all saves attempted.
            return result;
        }
        /// <summary>
        /// Sauvegarde les contrôles d'intégrité du changement des propriétés des documents.
        /// </summary>
        /// <param name="changementProprietes">Liste des opérations de changement des propriétés des documents.</param>
        /// <param name="entrepriseFacturanteId">Identifiant de l'entreprise facturante.</param>
        /// <param name="siteId">Identifiant du site.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult SauverControleIntegriteHistoriqueOperationSurProprieteDocument(IList<HistoriqueOperationSurProprieteDocument> changementProprietes, Guid entrepriseFacturanteId, Guid siteId)
        {
            // Document-level twin of the method above. Only the input type, the enum argument and
            // the provider differ.
            BusinessResult result = new BusinessResult();
            HistoriqueOperationSurProprieteDocument changementPropriete = null;
            ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite = null;
            ControleIntegriteService.SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationSurProprieteDocument methodProvider = null;
            // A null list throws; an empty list yields an untouched result.
            for (int i = 0; i < changementProprietes.Count; i++)
            {
                changementPropriete = changementProprietes[i];
                // ProprieteDocumentEnum selects the document property enumeration in the shared
                // factory.
                controleIntegrite = ControleIntegriteRules.CreerControleIntegriteHistoriqueOperationSurProprieteDepuisHistoriqueOperationSurPropriete<ProprieteDocumentEnum>(changementPropriete, entrepriseFacturanteId, siteId);
                // This provider writes to the document-level property-change table and starts its
                // fingerprint sequence from EmpreinteHistoriqueOperationSurProprieteDocument.
                methodProvider = new SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationSurProprieteDocument();
                result.Merge(methodProvider.Sauver(controleIntegrite));
                // The loop ends at the first failed save, leaving later changes unsaved.
                if (!result.IsSuccess)
                {
                    break;
                }
            }
            // The result is successful only if all changes were saved.
            return result;
        }
        /// <summary>
        /// Sauvegarde le contrôle d'intégrité pour une opération de remboursement TPV.
        /// </summary>
        /// <param name="controleIntegriteTPVRemboursement">Contrôle d'intégrité pour une opération de remboursement TPV</param>
        /// <returns>BusinessResult.</returns>
        static public BusinessResult SauverControleIntegriteTPVRemboursement(ControleIntegriteTPVRemboursement controleIntegriteTPVRemboursement)
        {
            // Unlike the other public save methods, this one is static, so it can be called
            // without a service instance. Its provider finds the last refund record by SiteId and
            // EntrepriseFacturanteId.
            return new SauverControleIntegriteMethodProvider_ControleIntegriteTPVRemboursement().Sauver(controleIntegriteTPVRemboursement);
        }
        #endregion
        #region Chargements
        //CONTROLE INTEGRITE DOCUMENT
        /// <summary>
        /// Charge la liste des contrôle d'intégrité pour les documents.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<ControleIntegriteDocument>> ChargerListeControleIntegriteDocument(ControleIntegriteFiltre filtre)
        {
            // Value is set to an empty list at once. Callers therefore receive a list, possibly
            // empty, even when a load fails.
            BusinessResult<List<ControleIntegriteDocument>> result = new BusinessResult<List<ControleIntegriteDocument>>();
            result.Value = new List<ControleIntegriteDocument>();

            // The session is built around result. It is completed below only if result is still
            // successful, and is disposed on leaving the using block in every case.
            using (var dataAccessSession = new GCDataAccessSession(result, typeof(ControleIntegriteService)))
            {
                // Information rows are loaded with the caller's filter. They decide which
                // documents appear in the output.
                var resultDocumentInfo = ControleIntegriteDAL.ChargerListeControleIntegriteDocumentInformation(filtre);
                // The merge into result is what lets a failure here stop the session from being
                // completed.
                result.Merge(resultDocumentInfo);

                // VAT lines are queried only if the information load succeeded.
                if (resultDocumentInfo.IsSuccess)
                {
                    // The VAT result is keyed by DocumentId (it is used through ContainsKey and
                    // the indexer), with each value holding the lines for that document.
                    var resultLigneTVA = ControleIntegriteDAL.ChargerListeControleIntegriteDocumentLigneTVA(filtre);
                    result.Merge(resultLigneTVA);

                    // If the VAT load fails, result.Value stays an empty list even though the
                    // information rows were loaded.
                    if (resultLigneTVA.IsSuccess)
                    {
                        // One ControleIntegriteDocument is produced per information row, in the
                        // order the DAL returned them. VAT groups whose DocumentId matches no
                        // information row are never visited and so are left out.
                        foreach (ControleIntegriteDocumentInformation controleIntegriteInformation in resultDocumentInfo.Value)
                        {
                            ControleIntegriteDocument controleIntegrite = new ControleIntegriteDocument();
                            controleIntegrite.ControleIntegriteDocumentInformation = controleIntegriteInformation;
                            // The ContainsKey guard avoids a KeyNotFoundException for documents
                            // that have no VAT line. Such documents are added with no lines
                            // appended.
                            if (resultLigneTVA.Value.ContainsKey(controleIntegriteInformation.DocumentId))
                            {
                                controleIntegrite.ControleIntegriteDocumentLigneTVA.AddRange(resultLigneTVA.Value[controleIntegriteInformation.DocumentId]);
                            }
                            result.Value.Add(controleIntegrite);
                        }
                    }
                }

                // Complete is called only when the information load, the VAT load and the assembly
                // all left result successful. Otherwise the session is disposed without being
                // completed.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // On failure the list may be empty even though the DAL returned information rows.
            return result;
        }
        /// <summary>
        /// Charge le nombre d'empreintes des documents.
        /// </summary>
        /// <returns>BusinessResult</returns>
        public BusinessResult<int> ChargerNombreEmpreintesDocuments()
        {
            // Returns the DAL count directly. No session is opened and no result processing is
            // done here.
            return ControleIntegriteDAL.ChargerNombreEmpreintesDocuments();
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour les documents supprimés.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult de List de ControleIntegriteDocumentSupprime.</returns>
        static internal BusinessResult<List<ControleIntegriteDocumentSupprime>> ChargerListeControleIntegriteDocumentSupprime(ControleIntegriteFiltre filtre)
        {
            // The filter is passed unchanged, and the DAL's result, errors included, is returned
            // as it is.
            return ControleIntegriteDAL.ChargerListeControleIntegriteDocumentSupprime(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour les mvt Espèce TPV.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult de List de ControleIntegriteTPVMvtEspece.</returns>
        static internal BusinessResult<List<ControleIntegriteTPVMvtEspece>> ChargerListeControleIntegriteTPVMvtEspece(ControleIntegriteFiltre filtre)
        {
            // Direct pass-through to the DAL with the same filter. The records are not changed.
            return ControleIntegriteDAL.ChargerListeControleIntegriteTPVMvtEspece(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour la journalisation des fusions client.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult de List de ControleIntegriteJournalisationFusionClient.</returns>
        static internal BusinessResult<List<ControleIntegriteJournalisationFusionClient>> ChargerListeControleIntegriteJournalisationFusionClient(ControleIntegriteFiltre filtre)
        {
            // Loads client-merge integrity records as stored. No previous-fingerprint enrichment
            // is done here.
            return ControleIntegriteDAL.ChargerListeControleIntegriteJournalisationFusionClient(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour la facturation TPV
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Liste de ControleIntegriteReglement.</returns>
        static internal BusinessResult<List<ControleIntegriteReglement>> ChargerListeControleIntergriteReglementsTPV(ControleIntegriteFiltre filtre)
        {
            // Pass-through for payment integrity records matching the filter.
            return ControleIntegriteDAL.ChargerListeControleIntergriteReglementsTPV(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour l'historique des opérations sur les documents.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Liste de ControleIntegriteHistoriqueOperationDocument.</returns>
        static public BusinessResult<List<ControleIntegriteHistoriqueOperationDocument>> ChargerListeControleIntegriteHistoriqueOperationDocument(ControleIntegriteFiltre filtre)
        {
            // Returns the stored document-history integrity records for the filter, with no
            // transformation.
            return ControleIntegriteDAL.ChargerListeControleIntegriteHistoriqueOperationDocument(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour l'historique des opérations sur les lignes de documents.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Liste de ControleIntegriteHistoriqueOperationDocDetail.</returns>
        static public BusinessResult<List<ControleIntegriteHistoriqueOperationDocDetail>> ChargerListeControleIntegriteHistoriqueOperationDocDetail(ControleIntegriteFiltre filtre)
        {
            // Returns line-history integrity records straight from the DAL.
            return ControleIntegriteDAL.ChargerListeControleIntegriteHistoriqueOperationDocDetail(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour l'historique des opérations de changement de propriété sur les lignes de documents.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Liste de ControleIntegriteHistoriqueOperationSurPropriete.</returns>
        static public BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>> ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocDetail(ControleIntegriteFiltre filtre)
        {
            // Line-level property-change records. They share their type with the document-level
            // ones, so only the DAL method chosen here tells them apart.
            return ControleIntegriteDAL.ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocDetail(filtre);
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour l'historique des opérations de changement de propriété sur les documents.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>Liste de ControleIntegriteHistoriqueOperationSurPropriete.</returns>
        static public BusinessResult<List<ControleIntegriteHistoriqueOperationSurPropriete>> ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocument(ControleIntegriteFiltre filtre)
        {
            // Document-level property-change records, loaded from their own DAL query.
            return ControleIntegriteDAL.ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocument(filtre);
        }
        /// <summary>
        /// Charge la liste des enregistrements de la table logique de synchro SyncLi d'après le critère donné dans le filtre.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult<List<ControleIntegriteSyncLi>> ChargerListeControleIntegriteSyncLi(ControleIntegriteFiltre filtre)
        {
            // Returns SyncLi rows matching the filter, as the DAL produced them.
            return ControleIntegriteDAL.ChargerListeControleIntegriteSyncLi(filtre);
        }
        /// <summary>
        /// Charge la liste des enregistrements de la table d'entête de logique de synchro SyncEn d'après le critère donné dans le filtre.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult<List<ControleIntegriteSyncEn>> ChargerListeControleIntegriteSyncEn(ControleIntegriteFiltre filtre)
        {
            // Returns SyncEn header rows matching the filter, with no further processing.
            return ControleIntegriteDAL.ChargerListeControleIntegriteSyncEn(filtre);
        }
        /// <summary>
        /// Charge la liste des enregistrements des rapports de traitements.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult.</returns>
        static internal BusinessResult<List<ControleIntegriteRapportDeTraitement>> ChargerListeControleIntegriteRapportDeTraitement(ControleIntegriteFiltre filtre)
        {
            // This result carries only the DAL dictionary load. The service call keeps its own
            // status in resultByService until the end.
            BusinessResult<List<ControleIntegriteRapportDeTraitement>> result = new BusinessResult<List<ControleIntegriteRapportDeTraitement>>();
            // Starting from an empty list means every failure path below still returns a list.
            result.Value = new List<ControleIntegriteRapportDeTraitement>();

            // Récupération par le service de rapport de traitement
            BusinessResult resultByService = new BusinessResult();
            // Reports are read through TreatmentReportService instead of ControleIntegriteDAL. The
            // DAL is only used afterwards to look up the stored integrity entries.
            TreatmentReportService treatmentReportService = new TreatmentReportService();
            TreatmentReportFilter treatmentReportFilter = new TreatmentReportFilter();
            // The domain comes from ServiceContext.Current, not from the filter. Only reports of
            // the current domain are requested.
            treatmentReportFilter.DomainId = ServiceContext.Current.DomainId;
            // Les filtres de type de traitement, on fait comme on est car il n'est pas possible de faire une inclusion exclusion:
            // La requete doit être du type:
            // [TRR_DOM_ID] = X AND [TRR_TRE_TYPE] Not In (25) AND Not([TRR_TRE_TYPE] In (21,24)) AND
            // ([TRR_DateDebut] Between CONVERT(DATETIME,'18 01 2016 00:00:00.000',103) AND CONVERT(DATETIME,'27 01 2016 17:34:00.000',103)) Order  By [TRR_DateDebut] ASC
            // Pas possible d'ajouter 2 filtres sur une même propriété par "AND":  ...AND Not([TRR_TRE_TYPE] In (25)) AND Not([TRR_TRE_TYPE] In (21,24)) AND ...
            treatmentReportFilter.SetOfFiltersValues.Add(TreatmentReportProperty.Type, GCEnumHelper.GetNumericValues<GCTreatmentTypeEnum>().Cast<object>().ToList());
            // StartDT takes DtDebut truncated to midnight, while EndDT keeps DtFin with its time.
            // Example: DtDebut at 10:30 and DtFin at 17:34 give a range from 00:00 on the first
            // day to 17:34 on the last.
            TreatmentReportFilterDateInterval dateIntervalFilter = new TreatmentReportFilterDateInterval();
            dateIntervalFilter.StartDT = filtre.DtDebut.Date;
            dateIntervalFilter.EndDT = filtre.DtFin;
            // The interval is applied to the reports' start date property, so reports are picked
            // by when they started.
            treatmentReportFilter.DateIntervalFiltersValues.Add(TreatmentReportProperty.StartDateDT, dateIntervalFilter);
            TreatmentReportParameters treatmentReportParameters = new TreatmentReportParameters();
            // The parameters object is the only way the filter reaches LoadByQuery.
            treatmentReportParameters.TreatmentReportFilter = treatmentReportFilter;
            // The response bundles a BusinessResult (Br) with a stream that holds the serialized
            // reports.
            StreamResponse streamResponse = treatmentReportService.LoadByQuery(treatmentReportParameters);
            // The service status goes into resultByService rather than result. It is merged only
            // at the end, after the list has been built.
            resultByService.Merge(streamResponse.Br);
            // The stream is read only when the service reported success.
            if (resultByService.IsSuccess)
            {
                // The stream is deserialized with a DataContractSerializer for
                // TreatmentReportResponse. Its content must match that data contract or ReadObject
                // throws.
                DataContractSerializer dcs = new DataContractSerializer(typeof(TreatmentReportResponse));
                TreatmentReportResponse response = (TreatmentReportResponse)dcs.ReadObject(streamResponse.Stream);
                // With no reports, no DAL lookup is made and the list stays empty.
                if (!response.TreatmentReports.IsNullOrEmpty())
                {
                    // Récupération du dico des ControleIntegriteRapportDeTraitement
                    BusinessResult<Dictionary<Guid,ControleIntegriteRapportDeTraitement>> resultChargementDico =
                        ControleIntegriteDAL.ChargerDicoControleIntegriteRapportDeTraitementParId(response.TreatmentReports.Select(x => x.Id));
                    // The DAL is asked for stored entries for exactly the report Ids returned by
                    // the service.
                    result.Merge(resultChargementDico);
                    // Only the dictionary load is checked here. resultByService was already tested
                    // before this point.
                    if (result.IsSuccess)
                    {
                        // Construction des ControleIntegriteRapportDeTraitement
                        foreach (TreatmentReport tr in response.TreatmentReports)
                        {
                            // A fresh entry is the default. It is replaced by the stored entry
                            // when one exists for this report Id, so reports with nothing stored
                            // still appear in the output.
                            ControleIntegriteRapportDeTraitement ciRtt = new ControleIntegriteRapportDeTraitement();
                            // Reports without a stored entry keep the fresh object, with only the
                            // four fields below set.
                            if (resultChargementDico.Value.Keys.Contains(tr.Id))
                            {
                                // The stored object from the dictionary is used itself, so the
                                // assignments below change that dictionary entry.
                                ciRtt = resultChargementDico.Value[tr.Id];
                            }
                            // These four fields always come from the service report and overwrite
                            // whatever the stored entry held.
                            ciRtt.DtDebut = tr.StartDate;
                            // The comment text is rebuilt as a new string from tr.Comment.
                            ciRtt.Commentaire = new string(tr.Comment);
                            ciRtt.CodeUtilisateur = tr.UserCode;
                            ciRtt.TitreOperation = tr.Title;
                            // Entries are added in the order the service returned the reports.
                            result.Value.Add(ciRtt);
                        }
                    }
                }
            }
            // The service status is merged after the entries are built, whether or not it failed.
            result.Merge(resultByService);
            // The result can carry the service's errors even when entries were added, because
            // resultByService is merged last.
            return result;
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité des TPV pour les opérations de remboursement.
        /// </summary>
        /// <param name="filtre">Filtre.</param>
        /// <returns>BusinessResult de List de ControleIntegriteTPVRemboursement.</returns>
        static internal BusinessResult<List<ControleIntegriteTPVRemboursement>> ChargerListeControleIntegriteTPVRemboursement(ControleIntegriteFiltre filtre)
        {
            return ControleIntegriteDAL.ChargerListeControleIntegriteTPVRemboursement(filtre);
        }
        /// <summary>
        /// Charge le contrôle d'intégrité relatif à un document d'après son identifiant.
        /// </summary>
        /// <param name="documentId">Identifiant du document.</param>
        /// <returns>BusinessResult de ControleIntegriteDocument.</returns>
        public BusinessResult<ControleIntegriteDocument> ChargerControleIntegritePourDocument(Guid documentId)
        {
            // Value stays at its default unless both the information row and its VAT lines load
            // successfully.
            BusinessResult<ControleIntegriteDocument> result = new BusinessResult<ControleIntegriteDocument>();

            // As in the list loader, the session is completed only on full success.
            using (var dataAccessSession = new GCDataAccessSession(result, typeof(ControleIntegriteService)))
            {
                // This loads the document's information row and fills in its EmpreintePrecedente.
                var resultInfoDocument = ChargerControleIntegriteDocumentInformationAvecEmpreintePrecedente(documentId);
                result.Merge(resultInfoDocument);

                if (resultInfoDocument.IsSuccess)
                {
                    // VAT lines are loaded only after the information row succeeded, each with its
                    // own previous fingerprint.
                    var resultLigneTVADocument = ChargerListeControleIntegriteDocumentLigneTVAAvecEmpreintePrecedente(documentId);
                    result.Merge(resultLigneTVADocument);

                    if (resultLigneTVADocument.IsSuccess)
                    {
                        // Both parts are assembled only when every step succeeded, so a partial
                        // document is never returned.
                        ControleIntegriteDocument document = new ControleIntegriteDocument();
                        document.ControleIntegriteDocumentInformation = resultInfoDocument.Value;
                        document.ControleIntegriteDocumentLigneTVA.AddRange(resultLigneTVADocument.Value);
                        result.Value = document;
                    }
                }

                // A failure anywhere above leaves the session uncompleted when it is disposed.
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // The result carries the merged outcome of both loads.
            return result;
        }
        /// <summary>
        /// Charge les contrôle d'intégrité pour une ligne d'information du document avec l'empreinte
        /// précédente.
        /// </summary>
        /// <param name="documentId">Identifiant du document.</param>
        /// <returns>BusinessResult de ControleIntegriteDocumentInformation.</returns>
        static private BusinessResult<ControleIntegriteDocumentInformation> ChargerControleIntegriteDocumentInformationAvecEmpreintePrecedente(Guid documentId)
        {
            // Loads the single information row for this document. The lookup of its predecessor
            // follows only on success.
            BusinessResult<ControleIntegriteDocumentInformation> result = ControleIntegriteDAL.ChargerControleIntegriteDocumentInformation(documentId);

            if (result.IsSuccess)
            {
                // The previous fingerprint is written into this same object, which is also
                // result.Value.
                ControleIntegriteDocumentInformation controleIntegriteDocumentInformation = result.Value;

                // Records are numbered per invoicing company and site. Any number above 1 has a
                // predecessor whose fingerprint is looked up; record 1 and below fall to the
                // constant.
                if (controleIntegriteDocumentInformation.NrEnregistrement > 1)
                {
                    // on charge l'empreinte de l'enregistrement précédent
                    ControleIntegriteDocumentInformation controleIntegriteDocumentInformationEnregistrementPrec =
                        new ControleIntegriteDocumentInformation
                        {
                            NrEnregistrement = controleIntegriteDocumentInformation.NrEnregistrement - 1,
                            EntrepriseFacturanteId = controleIntegriteDocumentInformation.EntrepriseFacturanteId,
                            SiteActionId = controleIntegriteDocumentInformation.SiteActionId,
                        };
                    // ChargerEmpreinte returns only a status. The fingerprint is read afterwards
                    // from the probe object's Empreinte, which the call is expected to fill.
                    // Example: record 5 builds a probe for record 4 with the same
                    // EntrepriseFacturanteId and SiteActionId.
                    BusinessResult resultEmpreinte = ControleIntegriteDAL.ChargerEmpreinte(controleIntegriteDocumentInformationEnregistrementPrec);
                    result.Merge(resultEmpreinte);

                    // If the lookup failed, EmpreintePrecedente is left unset and the failure
                    // travels in result.
                    if (result.IsSuccess)
                    {
                        controleIntegriteDocumentInformation.EmpreintePrecedente = controleIntegriteDocumentInformationEnregistrementPrec.Empreinte;
                    }
                }
                else
                {
                    // The first record gets EmpreinteDocumentInformation, the same constant the
                    // information save provider returns as its EmpreinteInitiale.
                    controleIntegriteDocumentInformation.EmpreintePrecedente = GestionComCst.ControleIntegrite.EmpreinteDocumentInformation;
                }
            }

            return result;
        }
        /// <summary>
        /// Charge la liste des contrôles d'intégrité pour les lignes TVA d'un document avec l'empreinte
        /// précédente.
        /// </summary>
        /// <param name="documentId">Identifiant du document.</param>
        /// <returns>BusinessResult de List de ControleIntegriteDocumentLigneTVA.</returns>
        static private BusinessResult<List<ControleIntegriteDocumentLigneTVA>> ChargerListeControleIntegriteDocumentLigneTVAAvecEmpreintePrecedente(Guid documentId)
        {
            // Loads all VAT lines of the document. Each line then gets its own predecessor lookup.
            BusinessResult<List<ControleIntegriteDocumentLigneTVA>> result = ControleIntegriteDAL.ChargerListeControleIntegriteDocumentLigneTVA(documentId);

            if (result.IsSuccess)
            {
                // Declared outside the loop and reassigned for each line that needs a lookup.
                BusinessResult resultEmpreinte;
                foreach (ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVA in result.Value)
                {
                    // Each VAT line keeps its own number, so its predecessor is looked up
                    // separately from the information row's.
                    if (controleIntegriteDocumentLigneTVA.NrEnregistrement > 1)
                    {
                        // on charge l'empreinte de l'enregistrement précédent
                        ControleIntegriteDocumentLigneTVA controleIntegriteDocumentLigneTVAEnregistrementPrec =
                            new ControleIntegriteDocumentLigneTVA
                            {
                                NrEnregistrement = controleIntegriteDocumentLigneTVA.NrEnregistrement - 1,
                                EntrepriseFacturanteId = controleIntegriteDocumentLigneTVA.EntrepriseFacturanteId,
                                SiteActionId = controleIntegriteDocumentLigneTVA.SiteActionId,
                            };
                        // The probe carries number minus one and the line's own company and site
                        // ids. ChargerEmpreinte fills its Empreinte.
                        resultEmpreinte = ControleIntegriteDAL.ChargerEmpreinte(controleIntegriteDocumentLigneTVAEnregistrementPrec);
                        result.Merge(resultEmpreinte);
                        // On the first failed lookup the loop stops. That line and all later lines
                        // keep their EmpreintePrecedente unset, and result carries the failure.
                        if (!resultEmpreinte.IsSuccess)
                        {
                            break;
                        }
                        // The assignment comes after the status check, so a failed lookup never
                        // copies an empty probe fingerprint.
                        controleIntegriteDocumentLigneTVA.EmpreintePrecedente = controleIntegriteDocumentLigneTVAEnregistrementPrec.Empreinte;

                    }
                    else
                    {
                        // Lines numbered 1 or below take EmpreinteDocumentLigneTVA, the same value
                        // the VAT-line save provider uses as its initial fingerprint.
                        controleIntegriteDocumentLigneTVA.EmpreintePrecedente = GestionComCst.ControleIntegrite.EmpreinteDocumentLigneTVA;
                    }
                }
            }

            return result;
        }
        #endregion
        #endregion

        #region Classes privées
        #region Liées aux Sauvegardes
        /// <summary>
        /// Provider for document information rows. It overrides the base members with the
        /// constants, rules and DAL calls for that table.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteDocumentInformation
            : SauverControleIntegriteMethodProvider<ControleIntegriteDocumentInformation>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for this record type. It is the same constant the document
            /// loader gives to record number 1 as its previous fingerprint.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteDocumentInformation;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// The fingerprint computation is delegated to ControleIntegriteRules. It works on the
            /// object passed in rather than returning a value.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteDocumentInformation controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteDocumentInformation(controleIntegrite);
            }
            /// <summary>
            /// The last stored record is looked up by SiteActionId and EntrepriseFacturanteId, the
            /// same pair the loader uses to find a predecessor.
            /// </summary>
            protected override BusinessResult<ControleIntegriteDocumentInformation> ChargerDernierControleIntegrite(ControleIntegriteDocumentInformation controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteDocumentInformation(
                    controleIntegrite.SiteActionId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Writes the record through the DAL and returns a BusinessResult&lt;bool&gt;.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteDocumentInformation controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteDocumentInformation(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for document VAT lines. It has the same four overrides as the information
        /// provider but its own constant and table.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteDocumentLigneTVA
            : SauverControleIntegriteMethodProvider<ControleIntegriteDocumentLigneTVA>
        {
            #region Propriétés
            /// <summary>
            /// Matches the constant the loader assigns to VAT lines numbered 1 or below.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteDocumentLigneTVA;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Uses the VAT-line fingerprint rule from ControleIntegriteRules.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteDocumentLigneTVA controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteDocumentLigneTVA(controleIntegrite);
            }
            /// <summary>
            /// Each site and invoicing company pair has its own VAT-line sequence.
            /// </summary>
            protected override BusinessResult<ControleIntegriteDocumentLigneTVA> ChargerDernierControleIntegrite(ControleIntegriteDocumentLigneTVA controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteDocumentLigneTVA(
                    controleIntegrite.SiteActionId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Saves through the VAT-line DAL method.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteDocumentLigneTVA controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteDocumentLigneTVA(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for cash movements. It is the only one here that keys its sequence by
        /// SocieteId.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteTPVMvtEspece
            : SauverControleIntegriteMethodProvider<ControleIntegriteTPVMvtEspece>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the cash-movement sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteTPVMvtEspece;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the cash-movement fingerprint rule to the record.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteTPVMvtEspece controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteTPVMvtEspece(controleIntegrite);
            }
            /// <summary>
            /// Looks up the last record by SiteId and SocieteId, not by EntrepriseFacturanteId.
            /// </summary>
            protected override BusinessResult<ControleIntegriteTPVMvtEspece> ChargerDernierControleIntegrite(ControleIntegriteTPVMvtEspece controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteTPVMvtEspece(
                    controleIntegrite.SiteId, controleIntegrite.SocieteId);
            }
            /// <summary>
            /// Saves the cash-movement record through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteTPVMvtEspece controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteTPVMvtEspece(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for deleted documents. Its lookup key uses ActionSiteId.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteDocumentSupprime
            : SauverControleIntegriteMethodProvider<ControleIntegriteDocumentSupprime>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the deleted-document sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteDocumentSupprime;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the deleted-document fingerprint rule.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteDocumentSupprime controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteDocumentSupprime(controleIntegrite);
            }
            /// <summary>
            /// The sequence is scoped by ActionSiteId and EntrepriseFacturanteId.
            /// </summary>
            protected override BusinessResult<ControleIntegriteDocumentSupprime> ChargerDernierControleIntegrite(ControleIntegriteDocumentSupprime controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteDocumentSupprime(
                    controleIntegrite.ActionSiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Stores the deleted-document record through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteDocumentSupprime controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteDocumentSupprime(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for client-merge entries. It has a single global sequence.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteJournalisationFusionClient
            : SauverControleIntegriteMethodProvider<ControleIntegriteJournalisationFusionClient>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the client-merge sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteFusionClient;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the client-merge fingerprint rule.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteJournalisationFusionClient controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteJournalisationFusionClient(controleIntegrite);
            }
            /// <summary>
            /// The argument is ignored, and the DAL returns the last entry overall.
            /// </summary>
            protected override BusinessResult<ControleIntegriteJournalisationFusionClient> ChargerDernierControleIntegrite(ControleIntegriteJournalisationFusionClient controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteJournalisationFusionClient();
            }
            /// <summary>
            /// Stores the client-merge entry through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteJournalisationFusionClient controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteJournalisationFusionClient(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider used by the payment list save, once per payment.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteReglement
                : SauverControleIntegriteMethodProvider<ControleIntegriteReglement>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the payment sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteReglement;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the payment fingerprint rule.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteReglement controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteReglement(controleIntegrite);
            }
            /// <summary>
            /// Payment sequences are scoped by SiteId and EntrepriseFacturanteId.
            /// </summary>
            protected override BusinessResult<ControleIntegriteReglement> ChargerDernierControleIntegrite(ControleIntegriteReglement controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteReglement(
                    controleIntegrite.SiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Stores the payment record through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteReglement controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteReglement(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for document history records, which are built by ControleIntegriteRules in the
        /// history save loop.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationDocument
            : SauverControleIntegriteMethodProvider<ControleIntegriteHistoriqueOperationDocument>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the document-history sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationDocument;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the document-history fingerprint rule.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteHistoriqueOperationDocument controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteHistoriqueOperationDocument(controleIntegrite);
            }
            /// <summary>
            /// The lookup uses the SiteId and EntrepriseFacturanteId stamped on the record by the
            /// factory.
            /// </summary>
            protected override BusinessResult<ControleIntegriteHistoriqueOperationDocument> ChargerDernierControleIntegrite(ControleIntegriteHistoriqueOperationDocument controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteHistoriqueOperationDocument(controleIntegrite.SiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Stores the document-history record through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteHistoriqueOperationDocument controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteHistoriqueOperationDocument(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for line history records.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationDocDetail
            : SauverControleIntegriteMethodProvider<ControleIntegriteHistoriqueOperationDocDetail>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the line-history sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationDocDetail;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the line-history fingerprint rule.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteHistoriqueOperationDocDetail controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteHistoriqueOperationDocDetail(controleIntegrite);
            }
            /// <summary>
            /// The last line-history record is looked up by SiteId and EntrepriseFacturanteId.
            /// </summary>
            protected override BusinessResult<ControleIntegriteHistoriqueOperationDocDetail> ChargerDernierControleIntegrite(ControleIntegriteHistoriqueOperationDocDetail controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteHistoriqueOperationDocDetail(controleIntegrite.SiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Stores the line-history record through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteHistoriqueOperationDocDetail controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteHistoriqueOperationDocDetail(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// One of the two providers that share the ControleIntegriteHistoriqueOperationSurPropriete
        /// type. This one targets line-level changes.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationSurProprieteDocDetail
            : SauverControleIntegriteMethodProvider<ControleIntegriteHistoriqueOperationSurPropriete>
        {
            #region Propriétés
            /// <summary>
            /// Has its own initial fingerprint, distinct from the document-level one.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationSurProprieteDocDetail;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Uses the DocDetail fingerprint rule, even though the record type is shared.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteHistoriqueOperationSurProprieteDocDetail(controleIntegrite);
            }
            /// <summary>
            /// Reads the last line-level property-change record for the site and company.
            /// </summary>
            protected override BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete> ChargerDernierControleIntegrite(ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteHistoriqueOperationSurProprieteDocDetail(
                    controleIntegrite.SiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Writes to the line-level property-change storage.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteHistoriqueOperationSurProprieteDocDetail(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Document-level counterpart for property-change records of the same shared type.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteHistoriqueOperationSurProprieteDocument
            : SauverControleIntegriteMethodProvider<ControleIntegriteHistoriqueOperationSurPropriete>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for document-level property changes.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteHistoriqueOperationSurProprieteDocument;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Uses the document-level fingerprint rule for the shared record type.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteHistoriqueOperationSurProprieteDocument(controleIntegrite);
            }
            /// <summary>
            /// Reads the last document-level property-change record for the site and company.
            /// </summary>
            protected override BusinessResult<ControleIntegriteHistoriqueOperationSurPropriete> ChargerDernierControleIntegrite(ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteHistoriqueOperationSurProprieteDocument(
                    controleIntegrite.SiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Writes to the document-level property-change storage.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteHistoriqueOperationSurPropriete controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteHistoriqueOperationSurProprieteDocument(controleIntegrite);
            }
            #endregion
        }
        /// <summary>
        /// Provider for refund records, used by the static refund save.
        /// </summary>
        private class SauverControleIntegriteMethodProvider_ControleIntegriteTPVRemboursement
            : SauverControleIntegriteMethodProvider<ControleIntegriteTPVRemboursement>
        {
            #region Propriétés
            /// <summary>
            /// Initial fingerprint for the refund sequence.
            /// </summary>
            protected override string EmpreinteInitiale
            {
                get
                {
                    return GestionComCst.ControleIntegrite.EmpreinteTPVRemboursement;
                }
            }
            #endregion

            #region Méthodes abstraites implémentées
            /// <summary>
            /// Applies the refund fingerprint rule.
            /// </summary>
            protected override void CalculerEmpreintePourControleIntegrite(ControleIntegriteTPVRemboursement controleIntegrite)
            {
                ControleIntegriteRules.CalculerEmpreintePourControleIntegriteTPVRemboursement(controleIntegrite);
            }
            /// <summary>
            /// The refund sequence is scoped by SiteId and EntrepriseFacturanteId.
            /// </summary>
            protected override BusinessResult<ControleIntegriteTPVRemboursement> ChargerDernierControleIntegrite(ControleIntegriteTPVRemboursement controleIntegrite)
            {
                return ControleIntegriteDAL.ChargerDernierControleIntegriteTPVRemboursement(
                    controleIntegrite.SiteId, controleIntegrite.EntrepriseFacturanteId);
            }
            /// <summary>
            /// Stores the refund record through the DAL.
            /// </summary>
            protected override BusinessResult<bool> SauverControleIntegrite(ControleIntegriteTPVRemboursement controleIntegrite)
            {
                return ControleIntegriteDAL.SauverControleIntegriteTPVRemboursement(controleIntegrite);
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
