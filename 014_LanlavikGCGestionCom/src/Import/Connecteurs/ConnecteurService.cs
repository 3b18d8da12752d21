/*
 * Runs connector operations over ConnecteurDAL. It deletes and saves a connector together with its
 * dependent tables, loads connectors with optional side lists, stores product, third-party,
 * country, VAT, payment-mode and sales-unit correspondences, and keeps reception, sending and
 * error histories. Most writes open a GCDataAccessSession bound to a BusinessResult, merge each
 * DAL result into it, stop at the first failing step and call Complete only when the whole
 * sequence succeeded. Private helpers open their own sessions while a caller's session is already
 * open, so multi-part saves run their parts nested inside the outer session. One TypeConnecteur
 * value gets extra work: its article-property correspondences and its document states to integrate
 * live in side tables that are replaced on save and appended on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Import.Connecteurs.DAL;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UniversMateriels.DAL;
using Lanlavik.GC.GestionCom.UniversMateriels.DAL.DatasMaterielsVue;
using Lanlavik.GC.GestionCom.UniversMateriels.Rules;
using static Lanlavik.Requires;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Gestion des connecteurs
    /// </summary>
    public class ConnecteurService : ServiceBase, IConnecteurService
    {
        /// <summary>
        /// Supprimer un connecteur
        /// </summary>
        public BusinessResult SupprimerConnecteur(Guid connecteurId)
        {
            // Deletes a connector in one session by removing, in a fixed order, every kind of row
            // tied to its id and then the connector row itself. Each step merges its DAL result
            // and returns at once when the merged result fails, so a failing step skips every
            // later deletion and Complete is never called. A new table that refers to a connector
            // must have its deletion placed before SupprimerConnecteurBase, with child rows before
            // their parent rows, as the history details are handled below.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                //ConnecteurParamEnvoiClients :
                BusinessResult resultSuppression = ConnecteurDAL.SupprimerCorrespondanceTiersConnecteur(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // Non-integrated equipment sessions are cleared by connector id.
                // SauvegarderListeEquipmentSessionNonIntegre uses the same DAL call to empty these
                // rows before it re-adds them.
                resultSuppression = ConnecteurDAL.SupprimerEquipmentSessionNonIntegreParConnecteurId(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                resultSuppression = ConnecteurDAL.SupprimerConnecteurParamReceptionTiers(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurParamReceptionDocuments :
                resultSuppression = ConnecteurDAL.SupprimerConnecteurEtatDocAIntegrerAvecConnecteurId(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                resultSuppression = ConnecteurDAL.SupprimerConnecteurParamReceptionDocuments(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurEtatDoc :
                resultSuppression = ConnecteurDAL.SupprimerConnecteurEtatDoc(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurParamEnvoiArticles :
                resultSuppression = ConnecteurDAL.SupprimerConnecteurCorrespondanceArticle(connecteurId);
                // SauverConnecteurCorrespondance runs this same article-property deletion before
                // it re-inserts, and SupprimerConnecteurProprieteArticleConnecteur exposes it as a
                // static call.
                result.Merge(resultSuppression);

                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurCorrespondanceTVA :
                resultSuppression = ConnecteurDAL.SupprimerCorrespondancesTVAConnecteur(connecteurId);
                // The four correspondence tables that SauverCorrespondancesReceptionConnecteur
                // fills (VAT, country, payment mode, sales unit) are emptied here one after
                // another. A failure in any one of them returns before the next.
                result.Merge(resultSuppression);

                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurCorrespondancePays :
                resultSuppression = ConnecteurDAL.SupprimerCorrespondancesPaysConnecteur(connecteurId);
                result.Merge(resultSuppression);

                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurCorrespondanceModeReglement :
                resultSuppression = ConnecteurDAL.SupprimerCorrespondancesModesReglementConnecteur(connecteurId);
                result.Merge(resultSuppression);

                if (!result.IsSuccess)
                {
                    return result;
                }

                //ConnecteurCorrespondanceUniteVente :
                resultSuppression = ConnecteurDAL.SupprimerCorrespondancesUniteVenteConnecteur(connecteurId);
                result.Merge(resultSuppression);

                if (!result.IsSuccess)
                {
                    return result;
                }

                resultSuppression = ConnecteurDAL.SupprimerConnecteurParamEnvoiArticle(connecteurId);
                // The article and client sending parameters are removed only after every
                // correspondence table above has been emptied successfully.
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                resultSuppression = ConnecteurDAL.SupprimerConnecteurParamEnvoiClient(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //HistoriqueEnvoiConnecteurDetails
                resultSuppression = ConnecteurDAL.SupprimerHistoriqueEnvoiConnecteurDetails(connecteurId);
                // Sending-history detail rows are deleted before their history rows.
                // SupprimerListeHistoriqueConnecteur keeps the same details-first order when it
                // purges by date.
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //HistoriqueEnvoiConnecteur
                resultSuppression = ConnecteurDAL.SupprimerHistoriqueEnvoiConnecteur(connecteurId);
                result.Merge(resultSuppression);
                if (!result.IsSuccess)
                {
                    return result;
                }

                //Suppression ConnecteurEtatSynchro
                result.Merge(ConnecteurDAL.SupprimerConnecteurEtatSynchro(connecteurId));
                // The sync-state row is the last dependent row removed. SauverConnecteur writes it
                // together with the base row in its Creation step.
                if (!result.IsSuccess)
                {
                    return result;
                }

                // On supprime en dernier : Connecteur (sinon violation de contrainte d'FK)
                resultSuppression = ConnecteurDAL.SupprimerConnecteurBase(connecteurId);
                result.Merge(resultSuppression);

                // Every earlier failure has already returned. Reaching this check means the
                // deletion of the connector row alone decides whether the session is completed.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
      
        /// <summary>
        /// Supprimer les paramètres d'envoi clients d'un connecteur
        /// </summary>
        /// <returns></returns>
        public static BusinessResult SupprimerConnecteurParamEnvoiClient(Guid connecteurId)
        {
            // Static wrapper that opens no session of its own. SupprimerConnecteur calls the same
            // DAL method inside its session.
            return ConnecteurDAL.SupprimerConnecteurParamEnvoiClient(connecteurId);
        }

        /// <summary>
        /// Sauver les informations sur le connecteur
        /// </summary>
        ///<param name="connecteur">Connecteur à sauvegarder</param>
        ///<param name="etapeCreationConnecteur">Enumération des étapes de la création d'un connecteur</param>
        ///<param name="moduleConnecteurClientActif">Module Connecteur client actif</param>
        ///<param name="moduleBonLivraisonOuCommandeActif">Module BL ou BC actif</param>
        public BusinessResult SauverConnecteur(Connecteur connecteur, EtapeCreationConnecteurEnum etapeCreationConnecteur,
                                                bool moduleConnecteurClientActif, bool moduleBonLivraisonOuCommandeActif)
        {
            // Saves one stage of a connector, chosen by etapeCreationConnecteur. A stage value not
            // tested below saves nothing, and the still-successful result completes the session.
            // The two module flags are read only in the ParametreReception stage.
            // SauverHistoriqueErreurConnecteur passes false for both because it uses the Creation
            // stage, where they are ignored.
            Requires.NotNull(connecteur, "connecteur");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                if (etapeCreationConnecteur == EtapeCreationConnecteurEnum.Creation)
                {
                    // The Creation stage writes the base connector row and then its sync-state
                    // row. SauverHistoriqueErreurConnecteur reuses this branch to store a changed
                    // EtatSynchro.TypeEtatSynchro.
                    BusinessResult resultSauvegarde = ConnecteurDAL.SauverConnecteurBase(connecteur);
                    result.Merge(resultSauvegarde);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    result.Merge(ConnecteurDAL.SauverConnecteurEtatSynchro(connecteur));
                }
                else if (etapeCreationConnecteur == EtapeCreationConnecteurEnum.ParametreEnvoi)
                {
                    // Article sending parameters are saved for every connector type. A failure
                    // here returns before client parameters or correspondences are touched.
                    BusinessResult resultSauvegarde = ConnecteurDAL.SauverConnecteurParamEnvoiArticles(connecteur);
                    result.Merge(resultSauvegarde);

                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    // The connector type decides between two saves. The singled-out type gets its
                    // article-property correspondences saved and never its client sending
                    // parameters. Every other type gets the client parameters and no
                    // correspondences.
                    if (connecteur.TypeConnecteur != TypeConnecteurEnum.Prestashop)
                    {
                        resultSauvegarde = ConnecteurDAL.SauverConnecteurParamEnvoiClients(connecteur);
                        result.Merge(resultSauvegarde);
                    }

                    if (result.IsSuccess && connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        // The helper replaces every stored article-property correspondence of the
                        // connector with
                        // ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur. The
                        // object must therefore carry the full list, not only the changed entries.
                        BusinessResult correspondanceResult = SauverConnecteurCorrespondance(connecteur);
                        result.Merge(correspondanceResult);
                    }
                }
                else if (etapeCreationConnecteur == EtapeCreationConnecteurEnum.ParametreReception)
                {
                    //Paramètre de reception tiers :
                    BusinessResult resultSauvegarde = ConnecteurDAL.SauverConnecteurParamReceptionTiers(connecteur);
                    result.Merge(resultSauvegarde);
                    if (!result.IsSuccess)
                    {
                        return result;
                    }

                    //Paramètre de reception documents (si c'est sans module ConnecteurClient mais avec module BL ou BC) :
                    if (!moduleConnecteurClientActif
                        && moduleBonLivraisonOuCommandeActif)
                    {
                        // Worked case: with moduleConnecteurClientActif = true and
                        // moduleBonLivraisonOuCommandeActif = true, this whole block is skipped.
                        // Only the reception tiers are saved; the document parameters, the states
                        // to integrate and the MAJConnecteur update type are left as they were.
                        resultSauvegarde = ConnecteurDAL.SauverConnecteurParamReceptionDocuments(connecteur);
                        result.Merge(resultSauvegarde);

                        if (result.IsSuccess
                            && connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                        {
                            // For the singled-out type, ParamReceptionDocuments.ListeEtatId
                            // replaces every state to integrate stored for this connector. A
                            // failure from the helper is merged and returns before the update type
                            // is written.
                            BusinessResult correspondanceResult = SauverConnecteurEtatDocAIntegrer(connecteur);
                            result.Merge(correspondanceResult);
                        }

                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        // The update mode MAJConnecteur is stored by connector id, last.
                        // ChargerEtatConnecteursAttenteReception polls only connectors whose
                        // MAJConnecteur is AutomatiqueParRecupProgrammeeCommande.
                        BusinessResult resultMajConnecteur = ConnecteurDAL.SauverTypeMiseAjourConnecteur(connecteur.Id, connecteur.MAJConnecteur);
                        result.Merge(resultMajConnecteur);
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de sauvegarder la correspondance article.
        /// </summary>
        /// <param name="connecteur">Connecteur</param>
        /// <returns></returns>
        private static BusinessResult SauverConnecteurCorrespondance(Connecteur connecteur)
        {
            // Replaces the connector's article-property correspondences. All stored rows for
            // connecteur.Id are deleted, then each entry of
            // ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur is inserted. This
            // session is opened while SauverConnecteur's session is still open. An empty list
            // leaves the connector with no correspondence, and a failed deletion means nothing is
            // inserted.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                BusinessResult resultSuppression = ConnecteurDAL.SupprimerConnecteurCorrespondanceArticle(connecteur.Id);
                result.Merge(resultSuppression);

                if (result.IsSuccess)
                {
                    foreach (CorrespondanceProprieteArticleConnecteur correspondanceArticle in connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur)
                    {
                        // The failure check sits before the insert. After a failing insert, the
                        // loop stops on the next pass. A failure on the last entry simply ends the
                        // loop, and the final check then skips Complete.
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        BusinessResult correspondanceResult = ConnecteurDAL.AjouterConnecteurCorrespondanceArticle(connecteur.Id, correspondanceArticle);
                        result.Merge(correspondanceResult);
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de sauvegarder la correspondance pour la mise à jour du document.
        /// </summary>
        /// <param name="connecteur">Connecteur</param>
        /// <returns></returns>
        private static BusinessResult SauverConnecteurEtatDocAIntegrer(Connecteur connecteur)
        {
            // Uses the same delete-then-reinsert pattern as SauverConnecteurCorrespondance,
            // applied to the state ids in ParamReceptionDocuments.ListeEtatId.
            // AjouterConnecteurEtatDocAIntegrer is called once for each occurrence in the list,
            // and the loop breaks right after the first failing call.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                BusinessResult resultSuppression = ConnecteurDAL.SupprimerConnecteurEtatDocAIntegrerAvecConnecteurId(connecteur.Id);
                result.Merge(resultSuppression);

                if (result.IsSuccess)
                {
                    foreach (Guid etatId in connecteur.ParamReceptionDocuments.ListeEtatId)
                    {
                        BusinessResult correspondanceResult = ConnecteurDAL.AjouterConnecteurEtatDocAIntegrer(connecteur.Id, etatId);
                        result.Merge(correspondanceResult);

                        if (!result.IsSuccess)
                        {
                            break;
                        }
                    }
                    
                    // Complete sits inside the deletion's success branch, so a failed deletion
                    // leaves the session uncompleted as well.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger une liste de connecteurs
        /// </summary>
        [OperationContract(Name = "ConnecteurExterneListeCharger")]
        public BusinessResult<List<ConnecteurListe>> ChargerConnecteurListes()
        {
            // Returns the list rows straight from the DAL, without opening a session.
            return ConnecteurDAL.ChargerConnecteurListes();
        }

        /// <summary>
        /// Charger un connecteur
        /// </summary>
        public BusinessResult<Connecteur> ChargerConnecteur(Guid connecteurId)
        {
            // Loads one connector. For the singled-out type only, it then appends the
            // article-property correspondences and the document-state ids from their side tables,
            // mirroring what SauverConnecteur writes in its ParametreEnvoi and ParametreReception
            // stages. Connectors of other types come back with those lists exactly as the DAL
            // built them.
            BusinessResult<Connecteur> result = new BusinessResult<Connecteur>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                // result is replaced here by the DAL result. A successful load is expected to
                // carry a non-null Value, because the check below reads Value.TypeConnecteur
                // directly.
                result = ConnecteurDAL.ChargerConnecteur(connecteurId);

                if (result.IsSuccess
                    && result.Value.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                {
                    BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> listeCorrespondanceProprieteArticle = ConnecteurDAL.ChargerListeCorrespondanceProprieteArticleConnecteur(connecteurId);
                    result.Merge(listeCorrespondanceProprieteArticle);

                    if (result.IsSuccess
                        && !EnumerableHelper.IsNullOrEmpty(listeCorrespondanceProprieteArticle.Value))
                    {
                        // AddRange appends to whatever the list already holds, so
                        // ParamEnvoiArticles and its list must already exist on a loaded connector
                        // of this type.
                        result.Value.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.AddRange(listeCorrespondanceProprieteArticle.Value);
                    }

                    // The state ids are queried even if the correspondence load failed. In that
                    // case the merged failure only keeps them from being appended.
                    BusinessResult<List<Guid>> listeEtatDocumentIntegration = ConnecteurDAL.ChargerListeEtatDocumentExterneConnecteur(connecteurId);
                    result.Merge(listeEtatDocumentIntegration);
                    if (result.IsSuccess
                        && !EnumerableHelper.IsNullOrEmpty(listeEtatDocumentIntegration.Value))
                    {
                        result.Value.ParamReceptionDocuments.ListeEtatId.AddRange(listeEtatDocumentIntegration.Value);
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger une liste de correspondances de propriétés d'article
        /// </summary>
        [OperationContract(Name = "ConnecteurExterneProprieteArticleCharger")]
        public BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> ChargerListeCorrespondanceProprieteArticleConnecteur(Guid connecteurId)
        {
            return ConnecteurDAL.ChargerListeCorrespondanceProprieteArticleConnecteur(connecteurId);
        }

        /// <summary>
        /// Charger une liste d'état des documents externes
        /// </summary>
        [OperationContract(Name = "ConnecteurExterneEtatDocumentCharger")]
        public BusinessResult<List<EtatDocumentExterneConnecteur>> ChargerListeEtatDocumentExterne()
        {
            return ConnecteurDAL.ChargerListeEtatDocumentExterne();
        }

        /// <summary>
        /// Charge un état de document externe connecteur
        /// </summary>
        /// <param name="etatDocumentId"></param>
        /// <returns></returns>
        [OperationContract(Name = "EtatDocumentExterneConnecteurCharger")]
        public BusinessResult<EtatDocumentExterneConnecteur> ChargerEtatDocumentExterneConnecteur(Guid etatDocumentId)
        {
            return ConnecteurDAL.ChargerEtatDocumentExterneConnecteur(etatDocumentId);
        }

        /// <summary>
        /// Charger une liste de connecteurs
        /// </summary>
        [OperationContract(Name = "ConnecteurExterneListeConnecteurCharger")]
        public BusinessResult<IEnumerable<Connecteur>> ChargerListeConnecteur(ConnecteurEtendueEnum etendue, ConnecteurFiltre filtre)
        {
            // The etendue flags choose which side lists are loaded after the main query. Lists are
            // fetched connector by connector, so n connectors of the singled-out type with both
            // flags set cost 2n extra DAL calls. Connectors of other types get nothing added, and
            // a null ParamEnvoiArticles or ParamReceptionDocuments skips that list. No session is
            // opened here.
            BusinessResult<IEnumerable<Connecteur>> result = ConnecteurDAL.ChargerListeConnecteur(etendue, filtre);
            if (result.IsSuccess
                && !EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                // Chargement des endtités associées
                foreach (Connecteur connecteur in result.Value)
                {
                    if (connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                    {
                        // HasFlag is true only when every bit of the given value is also set in
                        // etendue. ChargerEtatConnecteursAttenteReception sets ReceptionDocument,
                        // so the connectors it receives carry their state ids.
                        if (etendue.HasFlag(ConnecteurEtendueEnum.EnvoiCorrespondance)
                            && connecteur.ParamEnvoiArticles != null)
                        {
                            BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> listeCorrespondanceArticle
                                = ConnecteurDAL.ChargerListeCorrespondanceProprieteArticleConnecteur(connecteur.Id);
                            result.Merge(listeCorrespondanceArticle);

                            // After one side load fails, result stays failed. Later connectors are
                            // still queried, but nothing more is appended to any of them.
                            if (result.IsSuccess
                                && !EnumerableHelper.IsNullOrEmpty(listeCorrespondanceArticle.Value))
                            {
                                connecteur.ParamEnvoiArticles.CorrespondancesProprietesArticleConnecteur.AddRange(listeCorrespondanceArticle.Value);
                            }
                        }

                        if (etendue.HasFlag(ConnecteurEtendueEnum.ReceptionDocument)
                            && connecteur.ParamReceptionDocuments != null)
                        {
                            BusinessResult<List<Guid>> listeEtatDocumentIntegration = ConnecteurDAL.ChargerListeEtatDocumentExterneConnecteur(connecteur.Id);
                            result.Merge(listeEtatDocumentIntegration);

                            if (result.IsSuccess
                                && !EnumerableHelper.IsNullOrEmpty(listeEtatDocumentIntegration.Value))
                            {
                                connecteur.ParamReceptionDocuments.ListeEtatId.AddRange(listeEtatDocumentIntegration.Value);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les paramètres de connecteurs
        /// </summary>
        [OperationContract(Name = "ParamConnecteurCharger")]
        public BusinessResult<ParamConnecteur> ChargerParamConnecteur()
        {
            return ConnecteurDAL.ChargerParamConnecteur();
        }

        /// <summary>
        /// Sauver les paramètres de connecteurs
        /// </summary>
        [OperationContract(Name = "ParamConnecteurSauver")]
        public BusinessResult SauverParamConnecteur(ParamConnecteur paramConnecteur)
        {
            // paramConnecteur goes to the DAL as given, with no session and no null check here.
            return ConnecteurDAL.SauverParamConnecteur(paramConnecteur);
        }

        /// <summary>
        /// Indique si un connecteur est en attente de réception.
        /// </summary>
        /// <param name="possedeModuleImportClientsUniquement">Module importClients</param>
        /// <param name="possedeModuleBonLivraisonOuCommande">Module BL ou BC</param>
        public BusinessResult<bool> ChargerEtatConnecteursAttenteReception(bool possedeModuleImportClientsUniquement, bool possedeModuleBonLivraisonOuCommande)
        {
            // Tells whether any connector filtered with EstVisible and ParamTermine set has
            // receptions waiting. It refreshes each eligible connector's reception status through
            // a service object. Value starts false and turns true at the first connector reported
            // as waiting, which also ends the scan. Unexpected web-service errors become warnings,
            // so the scan can go on with the next connector.
            BusinessResult<bool> result = new BusinessResult<bool>();
            result.Value = false;

            ConnecteurFiltre filtreConnecteur = new ConnecteurFiltre { EstVisible = true, ParamTermine = true };

            // Within this class, only ReceptionDocument causes extra loading in
            // ChargerListeConnecteur (state ids for the singled-out type). The other flags go to
            // the DAL query as part of etendue.
            BusinessResult<IEnumerable<Connecteur>> resultConnecteurs = ChargerListeConnecteur(ConnecteurEtendueEnum.Aucun 
                                                                                               | ConnecteurEtendueEnum.ReceptionTiers 
                                                                                               | ConnecteurEtendueEnum.ReceptionCorrespondance 
                                                                                               | ConnecteurEtendueEnum.ReceptionDocument, filtreConnecteur);
            result.Merge(resultConnecteurs);

            if (result.IsSuccess
                && !EnumerableHelper.IsNullOrEmpty(resultConnecteurs.Value))
            {
                // External document states are loaded once. If that list is empty, the test inside
                // the loop fails for every connector, none is polled and Value stays false.
                BusinessResult<List<EtatDocumentExterneConnecteur>> resultEtatDocumentsExternes = ChargerListeEtatDocumentExterne();
                result.Merge(resultEtatDocumentsExternes);

                if (result.IsSuccess)
                {
                    // One service instance is created before the loop and reused for every
                    // connector polled.
                    PrestashopService prestaService = new PrestashopService();
                    
                    foreach (Connecteur connecteur in resultConnecteurs.Value)
                    {
                        // A connector is polled only if it has the singled-out type and
                        // MAJConnecteur equals AutomatiqueParRecupProgrammeeCommande. For example,
                        // a connector of that type with any other update mode is skipped without a
                        // call.
                        if (connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop
                            && connecteur.MAJConnecteur == TypeMiseAJourConnecteurEnum.AutomatiqueParRecupProgrammeeCommande
                            && !EnumerableHelper.IsNullOrEmpty(resultEtatDocumentsExternes.Value))
                        {
                            BusinessResult<bool> resultConnecteurAttenteReception = prestaService.ActualiserStatutReceptionsPrestashop(connecteur, possedeModuleImportClientsUniquement, possedeModuleBonLivraisonOuCommande);
                            result.Merge(resultConnecteurAttenteReception);

                            if (result.IsSuccess)
                            {
                                // A false answer moves on to the next connector. A true answer
                                // sets Value and breaks, so connectors after it are not refreshed
                                // at all.
                                if (!resultConnecteurAttenteReception.Value)
                                {
                                    continue;
                                }

                                result.Value = true;
                                break;
                            }
                            else if (result.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
                            {
                                // K11170 : on ne remonte pas la violation jusque sur l'IHM.
                                result.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService,
                                                    BusinessErrorResGestionCom.Connecteur.ErreurConnexionConnecteur,
                                                    connecteur.Code,
                                                    EnumHelper.GetResourceString(connecteur.TypeConnecteur));

                                // Only the ErreurInattendue kind is cleared, after a warning that
                                // names the connector code and the resource text of its type. That
                                // kind then no longer fails result, and the next connector is
                                // still polled. A violation of any other kind stays in result:
                                // later connectors are still called, but the success branch is
                                // never taken again and Value stays false.
                                result.Clear(BusinessErrorKindsCommon.WebServices.ErreurInattendue);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde d'une liste d'états de documents externes.
        /// </summary>
        /// <param name="listeEtatDocASauvegarder"></param>
        /// <returns></returns>
        [OperationContract(Name = "ListeEtatDocConnecteurSauvegarder")]
        public BusinessResult SauvegaderListeEtatDocumentExterne(List<EtatDocumentExterneConnecteur> listeEtatDocASauvegarder)
        {
            // Saves each external document state with one DAL call per item, all in one session.
            // The first failure stops the loop and skips Complete. An empty list completes the
            // session with nothing written.
            Requires.NotNull(listeEtatDocASauvegarder, "listeEtatDocASauvegarder");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (EtatDocumentExterneConnecteur etatDoc in listeEtatDocASauvegarder)
                {
                    BusinessResult resultSauvegarde = ConnecteurDAL.SauvegaderListeEtatDocumentExterne(etatDoc);
                    result.Merge(resultSauvegarde);

                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime une liste de documents externes connecteurs.
        /// </summary>
        /// <param name="listeEtatDocIdASupprimerBase"></param>
        /// <returns></returns>
        [OperationContract(Name = "EtatDocExternConnecteurSuppr")]
        public BusinessResult SupprimerListeEtatDocumentExterne(List<Guid> listeEtatDocIdASupprimerBase)
        {
            // For each id, the state is first detached from every connector: reception-document
            // parameters, states to integrate, and reception histories. Only then is the state row
            // itself deleted, so it goes after all the rows that refer to it. All ids share one
            // session. A failure on the second id, for example, stops before the third and leaves
            // Complete uncalled, although the first id's calls have already run.
            Requires.NotNull(listeEtatDocIdASupprimerBase, "listeEtatDocIdASupprimerBase");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (Guid etatDocExternId in listeEtatDocIdASupprimerBase)
                {
                    // On dé-associe les état de documents externes dans le param RéceptionDocument pour l'ensemble des connecteurs :
                    result.Merge(ConnecteurDAL.SupprimerEtatDocDansConnecteurParamReceptionDocuments(etatDocExternId));

                    if (result.IsSuccess)
                    {
                        // On dé-associe les état de documents externes dans le param Connecteur_EtatDocAIntegrer pour l'ensemble des connecteurs :
                        result.Merge(ConnecteurDAL.SupprimerConnecteurEtatDocAIntegrerAvecEtatDocId(etatDocExternId));

                        //On supprime les historiques de réception non traité connecteur associés à cet état de document
                        if(result.IsSuccess)
                        {
                            result.Merge(ConnecteurDAL.SupprimerEtatDocDansHistoriqueReceptionConnecteur(etatDocExternId));

                            if (result.IsSuccess)
                            {
                                BusinessResult resultSuppression = ConnecteurDAL.SupprimerEtatDocumentExterne(etatDocExternId);
                                result.Merge(resultSuppression);
                            }
                        }
                    }

                    // This single check covers all four nested calls. Whichever one failed, the
                    // loop stops here before the next id.
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des correspondances pour un produit en spécifiant la totalité des connecteurs configuré.
        /// </summary>
        /// <param name="produitId">A charger</param>
        [OperationContract(Name = "CorrespProduitConnecteurChargerParProduit")]
        public BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteurParProduit(Guid produitId)
        {
            // Builds one correspondence per connector filtered with EstVisible and ParamTermine
            // set, leaving out the type excluded by the Where filter. Worked case: three such
            // connectors and a stored correspondence only for the second give three entries, the
            // stored one for the second and new ones for the first and third. Value starts as an
            // empty list, so a failed or empty connector load returns an empty list rather than no
            // list.
            BusinessResult<List<CorrespondanceProduitConnecteur>> result = new BusinessResult<List<CorrespondanceProduitConnecteur>>();
            result.Value = new List<CorrespondanceProduitConnecteur>();

            ConnecteurFiltre filtre = new ConnecteurFiltre();
            filtre.EstVisible = true;
            filtre.ParamTermine = true;
            BusinessResult<IEnumerable<Connecteur>> resultConnecteurs = ConnecteurDAL.ChargerListeConnecteur(ConnecteurEtendueEnum.Aucun, filtre);
            result.Merge(resultConnecteurs);

            // The Where keeps connectors whose type differs from the tested value. The ?. yields
            // null when the load returned no list, and IsNullOrEmpty treats that as empty. Where
            // is deferred, so the filter is evaluated again by IsNullOrEmpty and by the foreach.
            IEnumerable<Connecteur> resultConnecteursKarnott = resultConnecteurs.Value?.Where(connecteur => connecteur.TypeConnecteur != TypeConnecteurEnum.Karnott);

            if (resultConnecteurs.IsSuccess
                && !EnumerableHelper.IsNullOrEmpty(resultConnecteursKarnott))
            {
                // ListeProduitId = { produitId } is a nested collection initializer. It calls Add
                // on the list the new filter already holds, so that property must be initialized
                // by the filter itself. One query fetches this product's correspondences for all
                // connectors, and the loop matches them by ConnecteurId.
                BusinessResult<List<CorrespondanceProduitConnecteur>> resultCorrespondancesProduitConnecteur
                    = ConnecteurDAL.ChargerListeCorrespondanceProduitConnecteur(new FiltreCorrespondanceProduitConnecteur
                    {
                        TypeSelectionArticle = TypeSelectionEnvoiConnecteurEnum.ProduitSelectionExcelude,
                        ListeProduitId = { produitId }
                    });
                result.Merge(resultCorrespondancesProduitConnecteur);

                foreach (Connecteur connecteur in resultConnecteursKarnott)
                {
                    CorrespondanceProduitConnecteur correspondanceProduit
                        = resultCorrespondancesProduitConnecteur.Value.Find(c => c.ConnecteurId.IsEqual(connecteur.Id));

                    if (correspondanceProduit == null)
                    {
                        // Produit non déclaré pour le connecteur => création d'une correspondance avec le sens Exclude de base
                        correspondanceProduit = new CorrespondanceProduitConnecteur
                        {
                            ConnecteurId = connecteur.Id,
                            CodeConnecteur = connecteur.Code,
                            ProduitId = produitId
                        };
                    }
                    else
                    {
                        // A stored correspondence gets its CodeConnecteur copied from the
                        // connector row, so the shown code follows the connector rather than the
                        // value returned by the correspondence load.
                        correspondanceProduit.CodeConnecteur = connecteur.Code;
                    }

                    result.Value.Add(correspondanceProduit);
                }
            }

            return result;
        }

        /// <summary>
        /// Charger une liste de correspondances définit par le filtre.
        /// </summary>
        [OperationContract(Name = "CorrespProduitConnChargerFiltre")]
        public BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteur(
            FiltreCorrespondanceProduitConnecteur filtre)
        {
            BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>> result
                = new BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>>();

            // Loads the correspondences that match the filter and keys them by ProduitId.
            // ToDictionary throws an ArgumentException when two entries share a ProduitId, so the
            // filter must yield at most one correspondence per product, for instance by setting
            // ConnecteurId. On failure, Value is not assigned here.
            BusinessResult<List<CorrespondanceProduitConnecteur>> resultCorrespondancesProduit = ConnecteurDAL.ChargerListeCorrespondanceProduitConnecteur(filtre);
            result.Merge(resultCorrespondancesProduit);
            if (result.IsSuccess)
            {
                result.Value = resultCorrespondancesProduit.Value.ToDictionary(g => g.ProduitId);
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des correspondances d'un connecteur
        /// </summary>
        [OperationContract(Name = "CorrespProduitConnecteurChargerConnecteur")]
        public BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteurParConnecteur(Guid connecteurId)
        {
            // Filters by ConnecteurId only and returns that connector's correspondences as a list.
            return ConnecteurDAL.ChargerListeCorrespondanceProduitConnecteur(new FiltreCorrespondanceProduitConnecteur { ConnecteurId = connecteurId });
        }
        /// <summary>
        /// Supprimer les correspondances de propriétés d'article d'un connecteur
        /// </summary>
        /// <returns></returns>
        public static BusinessResult SupprimerConnecteurProprieteArticleConnecteur(Guid connecteurId)
        {
            // Static wrapper with no session of its own. SauverConnecteurCorrespondance uses this
            // same deletion before re-inserting.
            return ConnecteurDAL.SupprimerConnecteurCorrespondanceArticle(connecteurId);
        }

        /// <summary>
        /// Suppression de la liste des correspondances pour un produit et éventuellement un connecteur.
        /// </summary>
        /// <param name="produitId">Identifiant du produit</param>
        /// <param name="connecteurId">Identifiant connecteur</param>
        public static BusinessResult SupprimerCorrespondanceProduitConnecteur(Guid produitId, Guid? connecteurId = null)
        {
            // connecteurId defaults to null and reaches the DAL unchanged.
            // SauverListeCorrespondanceProduitConnecteurs passes each entry's ConnecteurId here.
            return ConnecteurDAL.SupprimerCorrespondanceProduitConnecteur(produitId, connecteurId);
        }

        /// <summary>
        /// Sauvegarde de la liste des correspondances passée en paramètre.
        /// </summary>
        /// <param name="listeCorrespondanceProduit">Liste d'objet de type CorrespondanceProduitConnecteur</param>
        public BusinessResult SauverListeCorrespondanceProduitConnecteurs(List<CorrespondanceProduitConnecteur> listeCorrespondanceProduit)
        {
            // Applies each entry in one session. A non-empty CodeArticleExterne saves the
            // correspondence. A null or empty one deletes what is stored for that product and
            // connector. For example, an entry for product P and connector C left without a code
            // removes the P/C correspondence instead of storing a blank code. The first failure
            // stops the loop and Complete is skipped.
            Requires.NotNull(listeCorrespondanceProduit, "listeCorrespondanceProduit");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (CorrespondanceProduitConnecteur correspondanceProduit in listeCorrespondanceProduit)
                {
                    if (!StringHelper.IsNullOrEmpty(correspondanceProduit.CodeArticleExterne))
                    {
                        result.Merge(ConnecteurDAL.SauverCorrespondanceProduitConnecteurs(correspondanceProduit));
                    }
                    else
                    {
                        // Si aucun code article saisi pour le produit on supprime la correspondance précédente 
                        result.Merge(SupprimerCorrespondanceProduitConnecteur(correspondanceProduit.ProduitId, correspondanceProduit.ConnecteurId));
                    }
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Saves the four reception correspondence lists in a fixed order: country, VAT, payment
        /// mode, sales unit. Each list goes through its own helper with its own nested session. The
        /// first failing list returns at once, so later lists are not saved and the outer session
        /// is not completed. Every list must be non-null, because each helper runs foreach over it.
        /// </summary>
        public BusinessResult SauverCorrespondancesReceptionConnecteur(CorrespondancesReceptionConnecteur correspondancesReception)
        {
            Requires.NotNull(correspondancesReception, "correspondancesReception");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                result.Merge(SauverListeCorrespondancesPaysConnecteur(correspondancesReception.ListeCorrespondancesPays));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(SauverListeCorrespondancesTVAConnecteur(correspondancesReception.ListeCorrespondancesTVA));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(SauverListeCorrespondancesModesReglementConnecteur(correspondancesReception.ListeCorrespondancesModesReglement));
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Merge(SauverListeCorrespondancesUnitesVenteConnecteur(correspondancesReception.ListeCorrespondancesUniteVente));
                if (!result.IsSuccess)
                {
                    return result;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de charger les correspondances de réception pour un connecteur donné.
        /// </summary>
        public BusinessResult<CorrespondancesReceptionConnecteur> ChargerCorrespondancesReceptionParConnecteur(Guid connecteurId)
        {
            // Fills a new CorrespondancesReceptionConnecteur with the connector's four lists, in
            // the same order as the save, without a session. A failure returns the partly filled
            // object. If the VAT load fails, for example, ListeCorrespondancesPays is already set,
            // while the other three keep whatever the constructor gave them.
            BusinessResult<CorrespondancesReceptionConnecteur> result = new BusinessResult<CorrespondancesReceptionConnecteur>();
            result.Value = new CorrespondancesReceptionConnecteur();

            BusinessResult<List<CorrespondancePaysConnecteur>> resultListeCorrespondancesPays = ConnecteurDAL.ChargerListeCorrespondancesPaysParConnecteur(connecteurId);
            result.Merge(resultListeCorrespondancesPays);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value.ListeCorrespondancesPays = resultListeCorrespondancesPays.Value;


            BusinessResult<List<CorrespondanceTVAConnecteur>> resultListeCorrespondancesTVA = ConnecteurDAL.ChargerListeCorrespondancesTVAParConnecteur(connecteurId);
            result.Merge(resultListeCorrespondancesTVA);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value.ListeCorrespondancesTVA = resultListeCorrespondancesTVA.Value;


            BusinessResult<List<CorrespondanceModeReglementConnecteur>> resultListeCorrespondancesModeReglement = ConnecteurDAL.ChargerListeCorrespondancesModeReglementParConnecteur(connecteurId);
            result.Merge(resultListeCorrespondancesModeReglement);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value.ListeCorrespondancesModesReglement = resultListeCorrespondancesModeReglement.Value;


            BusinessResult<List<CorrespondanceUniteVenteConnecteur>> resultListeCorrespondancesUniteVente = ConnecteurDAL.ChargerListeCorrespondancesUniteVenteParConnecteur(connecteurId);
            result.Merge(resultListeCorrespondancesUniteVente);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value.ListeCorrespondancesUniteVente = resultListeCorrespondancesUniteVente.Value;

            return result;
        }

        /// <summary>
        /// Saves each country correspondence inside a session opened while the caller's is still
        /// open. The first failure breaks the loop, and this session is left uncompleted. The three
        /// helpers below follow the same pattern for their own row type.
        /// </summary>
        private static BusinessResult SauverListeCorrespondancesPaysConnecteur(List<CorrespondancePaysConnecteur> listeCorrespondancesPays)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (CorrespondancePaysConnecteur correspondancePays in listeCorrespondancesPays)
                {
                    result.Merge(ConnecteurDAL.SauverCorrespondancePaysConnecteur(correspondancePays));
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Same loop as the country helper, with one DAL save per VAT correspondence and a stop at
        /// the first failure.
        /// </summary>
        private static BusinessResult SauverListeCorrespondancesTVAConnecteur(List<CorrespondanceTVAConnecteur> listeCorrespondancesTVA)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (CorrespondanceTVAConnecteur correspondanceTVA in listeCorrespondancesTVA)
                {
                    result.Merge(ConnecteurDAL.SauverCorrespondanceTVAConnecteur(correspondanceTVA));
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        private static BusinessResult SauverListeCorrespondancesModesReglementConnecteur(List<CorrespondanceModeReglementConnecteur> listeCorrespondancesModeReglement)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (CorrespondanceModeReglementConnecteur correspondanceModeReglement in listeCorrespondancesModeReglement)
                {
                    result.Merge(ConnecteurDAL.SauverCorrespondanceModeReglementConnecteur(correspondanceModeReglement));
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Same loop again for sales-unit correspondences. An empty list completes its session with
        /// nothing written.
        /// </summary>
        private static BusinessResult SauverListeCorrespondancesUnitesVenteConnecteur(List<CorrespondanceUniteVenteConnecteur> listeCorrespondancesUniteVente)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (CorrespondanceUniteVenteConnecteur correspondanceUniteVente in listeCorrespondancesUniteVente)
                {
                    result.Merge(ConnecteurDAL.SauverCorrespondanceUniteVenteConnecteur(correspondanceUniteVente));
                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde d'une liste de correspondance tiers connecteur.
        /// </summary>
        /// <param name="correspondancesEnvoi">L'objet de toute les correspondances</param>
        public BusinessResult SauverCorrespondancesEnvoiConnecteur(CorrespondancesEnvoiConnecteur correspondancesEnvoi)
        {
            // Saves every third-party correspondence under the single ConnecteurId carried by
            // correspondancesEnvoi, in one session. The first failure stops the loop and skips
            // Complete. An empty ListeCorrespondanceTiers completes with nothing written.
            Requires.NotNull(correspondancesEnvoi, "correspondancesEnvoi");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                foreach (CorrespondanceTiersConnecteur correspondanceTiers in correspondancesEnvoi.ListeCorrespondanceTiers)
                {
                    result.Merge(ConnecteurDAL.SauverConnecteurCorrespondanceTiers(correspondancesEnvoi.ConnecteurId, correspondanceTiers));

                    if (!result.IsSuccess)
                    {
                        break;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement d'une liste de correspondance tiers connecteur associé par tiers.
        /// </summary>
        /// <param name="connecteurId">Id du connecteur</param>
        /// <param name="listeCodeTiersExterne">Liste de code tiers externe</param>
        public BusinessResult<List<CorrespondanceTiersConnecteur>> ChargerCorrespondancesTiersConnecteur(Guid connecteurId, List<string> listeCodeTiersExterne)
        {
            // listeCodeTiersExterne reaches the DAL unchanged. RecupererHomonymiesTiersConnecteur
            // passes null for it.
            return ConnecteurDAL.ChargerCorrespondancesTiersConnecteur(connecteurId, listeCodeTiersExterne);
        }

        /// <summary>
        /// Suppression des correspondances tiers du connecteurs.
        /// </summary>
        /// <param name="connecteurId">Id du connecteur (si null = suppression sur tous les connecteurs pour les listes de tiers données)</param>
        /// <param name="listeTiersId">Liste de tiers Id</param>
        public BusinessResult SupprimerCorrespondancesTiersConnecteur(Guid? connecteurId, IEnumerable<Guid> listeTiersId)
        {
            Requires.NotNull(listeTiersId, "listeTiersId");

            // ToList enumerates listeTiersId once into a concrete list before the DAL call. A null
            // connecteurId is passed on as it is.
            return ConnecteurDAL.SupprimerCorrespondanceTiers(connecteurId, listeTiersId.ToList());
        }

        /// <summary>
        /// Charger une liste d'historique de reception connecteur.
        /// </summary>
        /// <param name="filtres">Le filtre utilisable pour la recherche</param>
        [OperationContract(Name = "HistoriqueReceptionConnecteurCharger")]
        public BusinessResult<List<HistoriqueReceptionConnecteur>> ChargerListeHistoriqueReceptionConnecteur(
            FiltreHistoriqueSynchroConnecteur filtres, bool possedeModuleConnecteurComplet)
        {
            return ConnecteurDAL.ChargerListeHistoriqueReceptionConnecteur(filtres, possedeModuleConnecteurComplet);
        }

        /// <summary>
        /// Charge les documents connecteurs pour qui les historiques des réceptions correspondant sont EnAttente ou EnReussite.
        /// Ceci afin d'éviter de charger plusieurs fois les mêmes données pour ces documents sans que ça ne soit utile.
        /// </summary>
        /// <param name="couplesNrDocCodeTiersExterne">Couples NrDocExterne/CodeTiersExterne à filtrer</param>
        /// <param name="connecteurId">Id du connecteur</param>
        /// <param name="possedeModuleConnecteurComplet">Le client possède le module Connecteur Complet</param>
        /// <remarks>
        /// Toutes les combinaisons NrDocExterne/CodeTiersExterne sont chargées même si elles n'ont aucun historique associé.
        /// </remarks>
        public BusinessResult<List<DocumentConnecteur>> ChargerListeNouveauxDocumentsAIntegrer(
            List<Tuple<string,string>> couplesNrDocCodeTiersExterne, Guid connecteurId, bool possedeModuleConnecteurComplet)
        {
            // Value starts as an empty list, so the result carries a list even if the history load
            // fails. The rules class receives both the requested pairs and the loaded histories,
            // and decides which pairs are returned as documents to integrate.
            BusinessResult<List<DocumentConnecteur>> result = new BusinessResult<List<DocumentConnecteur>>
            {
                Value = new List<DocumentConnecteur>()
            };
            
            // On charge tout ce qu'il y a comme historique de réceptions pour les documents que l'on cherche :
            FiltreHistoriqueSynchroConnecteur filtreHistoriqueDoc = HistoriqueConnecteurRules.DonnerFiltreHistoriqueDocumentsAvecNrDocumentsCodeTiers(
                couplesNrDocCodeTiersExterne,
                connecteurId);

            // The history load goes through the public ChargerListeHistoriqueReceptionConnecteur,
            // so possedeModuleConnecteurComplet reaches the same DAL query as a direct history
            // search.
            BusinessResult<List<HistoriqueReceptionConnecteur>> resultHistoriqueReceptionConnecteur = ChargerListeHistoriqueReceptionConnecteur(
                filtreHistoriqueDoc, possedeModuleConnecteurComplet);
            result.Merge(resultHistoriqueReceptionConnecteur);

            // On garde les documents dont l'historique peut potentiellement être en Erreur pour les ré-intégrer ou les erreurs de mise à jour :
            // On exclu les statuts EnReussite - Inutile de ré-intégrer le doc s'il est déjà intégré
            // On exclu les statuts EnAttente - Le doc est déjà dans la liste pour d'autres traces du connecteur
            // (il sera donc déjà ré-intégré même si les traces ne sont pas retrouvées
            // car le processus d'intégration du document est en mode "CrÉation ou MAJ" existant
            // et s'intègre sur tous les historiques éligibles à ce status)
            result.Value.AddRange(ReceptionDonneesDocumentConnecteurRules.TrierListeNouveauxDocumentsAIntegrer(
                couplesNrDocCodeTiersExterne, 
                resultHistoriqueReceptionConnecteur.Value));

            return result;
        }

        /// <summary>
        /// Charger une liste d'historique de envoi connecteur.
        /// </summary>
        /// <param name="filtres">Le filtre utilisable pour la recherche</param>
        [OperationContract(Name = "HistoriqueEnvoiConnecteurCharger")]
        public BusinessResult<List<HistoriqueEnvoiConnecteur>> ChargerListeHistoriqueEnvoiConnecteur(FiltreHistoriqueSynchroConnecteur filtres)
        {
            return ConnecteurDAL.ChargerListeHistoriqueEnvoiConnecteur(filtres);
        }

        /// <summary>
        /// Charger une liste d'historique d'erreur connecteur.
        /// </summary>
        /// <param name="filtres">Le filtre utilisable pour la recherche</param>
        [OperationContract(Name = "HistoriqueErreurConnecteurCharger")]
        public BusinessResult<List<HistoriqueErreurConnecteur>> ChargerListeHistoriqueErreurConnecteur(FiltreHistoriqueSynchroConnecteur filtres)
        {
            return ConnecteurDAL.ChargerListeHistoriqueErreurConnecteur(filtres);
        }

        /// <summary>
        /// Sauvegarde d'un historique de réception connecteur.
        /// </summary>
        /// <param name="historiqueReceptionConnecteur">L'objet à sauvegarder</param>
        public BusinessResult SauverHistoriqueReceptionConnecteur(HistoriqueReceptionConnecteur historiqueReceptionConnecteur)
        {
            // Single save with no session. SauverListeHistoriqueReceptionConnecteur calls it once
            // per entry inside its own session.
            return ConnecteurDAL.SauverHistoriqueReceptionConnecteur(historiqueReceptionConnecteur);
        }

        /// <summary>
        /// Sauvegarde d'un historique d'envoi connecteur.
        /// </summary>
        /// <param name="historiqueEnvoiConnecteur">L'objet à sauvegarder</param>
        public BusinessResult SauverHistoriqueEnvoiConnecteur(HistoriqueEnvoiConnecteur historiqueEnvoiConnecteur)
        {
            // Single save with no session. SauverListeHistoriqueEnvoiConnecteur calls it once per
            // entry inside its own session.
            return ConnecteurDAL.SauverHistoriqueEnvoiConnecteur(historiqueEnvoiConnecteur);
        }

        /// <summary>
        /// Sauvegarde d'un historique d'erreur connecteur.
        /// </summary>
        /// <param name="historiqueErreurConnecteur">L'objet à sauvegarder</param>
        [OperationContract(Name = "ConnHistErreurConnecteurSauvegarder")]
        public BusinessResult SauverHistoriqueErreurConnecteur(HistoriqueErreurConnecteur historiqueErreurConnecteur)
        {
            // Saves an error history entry, then checks whether the connector still has any
            // unprocessed error. When none remains, the connector is reloaded, its sync state set
            // to Ok, and it is saved through the Creation branch of SauverConnecteur, which
            // rewrites the base row and the sync-state row. Everything runs in one session, so a
            // failed state update also keeps the history save from being completed.
            Requires.NotNull(historiqueErreurConnecteur, "historiqueErreurConnecteur");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                result.Merge(ConnecteurDAL.SauverHistoriqueErreurConnecteur(historiqueErreurConnecteur));

                if (result.IsSuccess)
                {
                    BusinessResult<bool> resultExister = ConnecteurDAL.ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(historiqueErreurConnecteur.ConnecteurId);
                    result.Merge(resultExister);

                    if (result.IsSuccess
                        && !resultExister.Value)
                    {
                        // The reload calls ConnecteurDAL directly instead of ChargerConnecteur, so
                        // side lists are not appended; the Creation branch never reads them. A
                        // successful load with a null Value skips the state update.
                        BusinessResult<Connecteur> resultChargerConnecteur = ConnecteurDAL.ChargerConnecteur(historiqueErreurConnecteur.ConnecteurId);
                        result.Merge(resultChargerConnecteur);

                        if (result.IsSuccess
                            && resultChargerConnecteur.Value != null)
                        {
                            resultChargerConnecteur.Value.EtatSynchro.TypeEtatSynchro = TypeEtatSynchroConnecteurEnum.Ok;
                            // Both module flags are false because only the ParametreReception
                            // branch of SauverConnecteur reads them.
                            result.Merge(SauverConnecteur(resultChargerConnecteur.Value, EtapeCreationConnecteurEnum.Creation, false, false));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde d'une liste d'historiques de réception connecteur.
        /// </summary>
        /// <param name="listeHistoriqueReceptionConnecteur">Liste d'historique de réception</param>
        public BusinessResult SauverListeHistoriqueReceptionConnecteur(
            List<HistoriqueReceptionConnecteur> listeHistoriqueReceptionConnecteur)
        {
            // Saves the histories one by one in one session. The check at the top of each pass
            // stops the loop after the first failing save, and Complete is then skipped. An empty
            // list completes at once.
            Requires.NotNull(listeHistoriqueReceptionConnecteur, "listeHistoriqueReceptionConnecteur");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                if (result.IsSuccess)
                {
                    foreach (HistoriqueReceptionConnecteur historique in listeHistoriqueReceptionConnecteur)
                    {
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        result.Merge(SauverHistoriqueReceptionConnecteur(historique));
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde d'une liste d'historiques d'envoi connecteur.
        /// </summary>
        /// <param name="listeHistoriqueEnvoiConnecteur">Liste d'historique d'envoi</param>
        public BusinessResult SauverListeHistoriqueEnvoiConnecteur(
            List<HistoriqueEnvoiConnecteur> listeHistoriqueEnvoiConnecteur)
        {
            // Same loop for sending histories: one save per entry, a stop after the first failure,
            // and Complete only when every save succeeded.
            Requires.NotNull(listeHistoriqueEnvoiConnecteur, "listeHistoriqueEnvoiConnecteur");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                if (result.IsSuccess)
                {
                    foreach (HistoriqueEnvoiConnecteur historique in listeHistoriqueEnvoiConnecteur)
                    {
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        result.Merge(SauverHistoriqueEnvoiConnecteur(historique));
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Sauvegarde d'une liste d'historiques d'erreur connecteur.
        /// </summary>
        /// <param name="listeHistoriqueErreurConnecteur">Liste d'historique d'erreur</param>
        [OperationContract(Name = "ConnHistErreurConnecteurSauvegarder")]
        public BusinessResult SauverListeHistoriqueErreurConnecteur(
            List<HistoriqueErreurConnecteur> listeHistoriqueErreurConnecteur)
        {
            // Each entry goes through SauverHistoriqueErreurConnecteur, so every save reruns the
            // unprocessed-error check and may reset the connector's sync state. A list of n
            // entries can therefore cause up to n reloads and rewrites of the connector, each in a
            // session nested in this one.
            Requires.NotNull(listeHistoriqueErreurConnecteur, "listeHistoriqueErreurConnecteur");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                if (result.IsSuccess)
                {
                    foreach (HistoriqueErreurConnecteur historique in listeHistoriqueErreurConnecteur)
                    {
                        if (!result.IsSuccess)
                        {
                            break;
                        }

                        result.Merge(SauverHistoriqueErreurConnecteur(historique));
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer les anciennes traces des différents historiques.
        /// </summary>
        /// <param name="datePurge">Date récupérée pour la suppression des traces.</param>
        public BusinessResult SupprimerListeHistoriqueConnecteur(DateTime datePurge)
        {
            // Purges history rows against datePurge in five steps, each run only if all earlier
            // ones succeeded: reception histories, sending details, sending headers, error
            // details, error headers. Details go before their headers, the same order
            // SupprimerConnecteur uses for sending history. Complete is called only when all five
            // succeed.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                BusinessResult resultRecep = ConnecteurDAL.SupprimerListeHistoriqueReceptionConnecteur(datePurge);
                result.Merge(resultRecep);

                if (result.IsSuccess)
                {
                    BusinessResult resultSuppEnvoiDetail = ConnecteurDAL.SupprimerListeHistoriqueEnvoiConnecteurDetails(datePurge);
                    result.Merge(resultSuppEnvoiDetail);
                    if (result.IsSuccess)
                    {
                        BusinessResult resultSuppEnvoi = ConnecteurDAL.SupprimerListeHistoriqueEnvoiConnecteur(datePurge);
                        result.Merge(resultSuppEnvoi);

                        if (result.IsSuccess)
                        {
                            BusinessResult resultSuppEnvoiErreurDetail = ConnecteurDAL.SupprimerListeHistoriqueErreurConnecteurDetails(datePurge);
                            result.Merge(resultSuppEnvoiErreurDetail);

                            if (result.IsSuccess)
                            {
                                BusinessResult resultSuppEnvoiErreur = ConnecteurDAL.SupprimerListeHistoriqueErreurConnecteur(datePurge);
                                result.Merge(resultSuppEnvoiErreur);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Modifier le document Id dans la table d'historique connecteur 
        /// </summary>
        /// <param name="oldDocumentId">Document Id d'origine</param>
        /// <param name="newDocumentId">Nouveau document Id à positionner</param>
        public BusinessResult ModifierDocumentDansHistoriqueReceptionConnecteur(Guid oldDocumentId, Guid? newDocumentId)
        {
            // Wraps the DAL update in a session that is completed only on success. newDocumentId
            // may be null and is passed on unchanged.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                BusinessResult resultModification =
                    ConnecteurDAL.ModifierDocumentDansHistoriqueReceptionConnecteur(oldDocumentId, newDocumentId);
                result.Merge(resultModification);

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Dupliquer un historique connecteur pour un document récupéré par connecteur
        /// </summary>
        /// <param name="origineDocumentId">Origine du document</param>
        /// <param name="destinationDocumentId">Destination du document</param>
        public BusinessResult DupliquerHistoriqueReceptionConnecteurPourDocument(Guid origineDocumentId, Guid destinationDocumentId)
        {
            // Wraps the DAL duplication from origineDocumentId to destinationDocumentId in a
            // session that is completed only when it succeeds.
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                BusinessResult resultDuplication = ConnecteurDAL.DupliquerHistoriqueReceptionConnecteurPourDocument(origineDocumentId, destinationDocumentId);
                result.Merge(resultDuplication);

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de vérifier si l'historique de reception d'un connecteur contient une ou plusieurs erreurs non traitées.
        /// </summary>
        /// <param name="connecteurId">Id du connecteur concerné par la récupération des erreurs</param>
        public BusinessResult<bool> ExisterHistoriqueReceptionErreurConnecteur(Guid connecteurId)
        {
            // Checks the reception history first. Only when that check succeeds with false does
            // the error-history check run, and its result then replaces the first one entirely,
            // messages included. For example, reception false and error true gives true. Reception
            // true returns at once without the second query. A failed first check is returned as
            // it is.
            BusinessResult<bool> result = ConnecteurDAL.ExisterHistoriqueReceptionConnecteur(connecteurId);

            if (result.IsSuccess
                && !result.Value)
            {
                result = ConnecteurDAL.ExisterHistoriqueErreurConnecteur(connecteurId);
            }

            return result;
        }

        /// <summary>
        /// Vérifie qu'un code connecteur n'est pas déjà utilisé.
        /// </summary>
        /// <param name="codeConnecteur">Code connecteur à contrôler</param>
        /// <returns>Retourne un résultat métier indiquant si le code est déjà utilisé.</returns>
        [OperationContract(Name = "ConnCodeExisterCharger")]
        public BusinessResult<bool> ExisterConnecteur(string codeConnecteur)
        {
            // The code is handed to the DAL as given, with no trimming or case change here.
            return ConnecteurDAL.ExisterCodeConnecteur(codeConnecteur);
        }

        /// <summary>
        /// Modifier la visibilité d'un connecteur dans la liste des connecteurs pour l'utilisateur.
        /// </summary>
        /// <param name="connecteurId">Id du connecteur à modifier la visibilité</param>
        [OperationContract(Name = "ConnecteurVisiblityModifier")]
        public BusinessResult ModifierVisibiliteListeConnecteur(Guid connecteurId)
        {
            // Only the connector id is passed, so the DAL decides the new visibility. Connectors
            // loaded with EstVisible = true in this class depend on that flag.
            return ConnecteurDAL.ModifierVisibiliteListeConnecteur(connecteurId);
        }

         /// <summary>
        /// Indique si le filtre travaux est déjà utilisé par un connecteur.
        /// </summary>
        /// <param name="filtreTravauxArticle">Code du filtre à contrôler.</param>
        public BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle)
        {
            // The filter code goes to the DAL unchanged, with no session.
            return ConnecteurDAL.EstFiltreArticleUtilise(filtreTravauxArticle);
        }

        /// <summary>
        /// Charge une liste d'état équipement session non intégré connecteur.
        /// </summary>
        /// <param name="connecteurId">Id du connecteur</param>
        /// <returns>Retourne un résultat métier avec la liste des équipements session non intégrés.</returns>
        [OperationContract(Name = "EqSessionNonIntegreChargerParConnecteur")]
        public BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> ChargerListeEquipmentSessionNonIntegreParConnecteur(Guid connecteurId)
        {
            // Returns the non-integrated equipment sessions that
            // SauvegarderListeEquipmentSessionNonIntegre last wrote for this connector id.
            return ConnecteurDAL.ChargerListeEquipmentSessionNonIntegreParConnecteur(connecteurId);
        }

        /// <summary>
        /// Sauvegarde une liste d'équipement session non intégré de connecteur Karnott.
        /// </summary>
        /// <param name="listeEquipmentSession">Liste d'équipement session</param>
        /// <param name="connecteurId">Id connecteur</param>
        [OperationContract(Name = "EqSessionNonIntegreSauvegarder")]
        public BusinessResult SauvegarderListeEquipmentSessionNonIntegre(List<EquipmentSessionNonIntegreConnecteurKarnott> listeEquipmentSession, Guid connecteurId)
        {
            // Replaces the stored non-integrated equipment sessions of connecteurId. All existing
            // rows for that id are deleted, then each list entry is added. connecteurId is used
            // only for the deletion and entries are added as given, so each entry must already
            // carry its connector. A failure returns from inside the using block with Complete
            // uncalled. An empty list just clears the connector's rows.
            Requires.NotNull(listeEquipmentSession, "listeEquipmentSession");

            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(ConnecteurService)))
            {
                // On efface les données équipement session du connecteur
                result.Merge(ConnecteurDAL.SupprimerEquipmentSessionNonIntegreParConnecteurId(connecteurId));
                
                if (!result.IsSuccess)
                {
                    return result;
                }

                // On recrée toute la liste équipement session non intégré
                foreach(EquipmentSessionNonIntegreConnecteurKarnott equipmentSession in listeEquipmentSession)
                {
                    result.Merge(ConnecteurDAL.AjouterEquipmentSessionNonIntegre(equipmentSession));

                    if(!result.IsSuccess)
                    {
                        return result;
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }



        /// <summary>
        /// Retourne la liste des homonymies des tiers du connecteur sur la totalité de la bd.
        /// </summary>
        /// <param name="listeTiersConnecteur">Liste des tiers du connecteur à chercher.</param>
        /// <param name="typeConnecteur">Type du connecteur</param>
        /// <param name="connecteurId">Identifiant du connecteur</param>
        /// <returns> Retourne un dictionnaires de liste de tiers homonymes associés à un code externe</returns>
        public BusinessResult<Dictionary<string, List<TiersHomonymeConnecteur>>> RecupererHomonymiesTiersConnecteur(
            List<TiersConnecteur> listeTiersConnecteur, 
            TypeConnecteurEnum typeConnecteur,
            Guid connecteurId)
        {
            // Returns an empty dictionary, without calling the rules, when listeTiersConnecteur is
            // null or empty or when no third party comes back from the database. Otherwise it
            // loads every third party and the connector's correspondences, and ConnecteurRules
            // builds the dictionary from the incoming list, the stored third parties, the
            // connector type and those correspondences.
            BusinessResult<Dictionary<string, List<TiersHomonymeConnecteur>>> result = new BusinessResult<Dictionary<string, List<TiersHomonymeConnecteur>>>();

            result.Value = new Dictionary<string, List<TiersHomonymeConnecteur>>();

            if (!EnumerableHelper.IsNullOrEmpty(listeTiersConnecteur))
			{
                // Chargement de la liste des tiers présent dans la bd
                BusinessResult<List<TiersConnecteur>> resultChargerListeTiers = GestionCom.Tiers.TiersService.ChargerListeTiersPourConnecteur();
                result.Merge(resultChargerListeTiers);

                if (!result.IsSuccess || EnumerableHelper.IsNullOrEmpty(resultChargerListeTiers.Value))
                {
                    return result;
                }

                // null is passed as the external code list, and the DAL's answer for it is handed
                // to the rules as this connector's correspondences.
                BusinessResult<List<CorrespondanceTiersConnecteur>> listeCorrespondances = ChargerCorrespondancesTiersConnecteur(connecteurId, null);
                result.Merge(listeCorrespondances);

                if (!result.IsSuccess)
                {
                    return result;
                }
                result.Value = ConnecteurRules.RecupererHomonymiesListeTiersConnecteur(listeTiersConnecteur, resultChargerListeTiers.Value, typeConnecteur, listeCorrespondances.Value);
            }

            return result;
        }

        /// <summary>Permet de vérifier s'il existe une erreur non traitée pour le fichier des tiers Prestashop</summary>
        /// <param name="connecteurId">Connecteur concerné</param>
        /// <returns>Un résultat métier contenant si une erreur non traitée existe ou non</returns>
        public BusinessResult<bool> ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(Guid connecteurId)
        {
            // SauverHistoriqueErreurConnecteur runs this same DAL check to decide whether the
            // connector's sync state goes back to Ok.
            return ConnecteurDAL.ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(connecteurId);
        }
    }
}
