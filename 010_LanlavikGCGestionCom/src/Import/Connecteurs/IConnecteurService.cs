using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// WCF service contract for connectors: deleting and loading connectors, their product, client
    /// and property mappings, external document states, and reception, send and error history.
    /// Every operation reports its outcome through a BusinessResult instead of throwing, and
    /// StandardFaults declares the faults it may return. Because it is a service contract, renaming
    /// or re-signing an operation breaks clients built against the existing one, so changes must be
    /// made on both ends together.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IConnecteurService : IServiceBase
    {
		/// <summary>
		/// Suppresion d'un connecteur à l'aide de son Id.
		/// </summary>
		/// <param name="connecteurId">Identifiant du connecteur.</param>
        [OperationContract]
        BusinessResult SupprimerConnecteur(Guid connecteurId);

		/// <summary>
		/// Charger une liste de connecteurs.
		/// </summary>
		/// <param name="etendue">Permet de définir s'il faut que les données des connecteurs soient chargés.</param>
		/// <param name="filtre">Permet de définir si la liste des connecteurs doit être filtrée.</param>
		/// <returns>Liste de connecteurs</returns>
		[OperationContract]
		BusinessResult<IEnumerable<Connecteur>> ChargerListeConnecteur(ConnecteurEtendueEnum etendue, ConnecteurFiltre filtre);

        /// <summary>
        /// Charger une liste des connecteurs actifs avec leur libelles pour les listes dep-ups
        /// </summary>
	    [OperationContract]
        BusinessResult<List<ConnecteurListe>> ChargerConnecteurListes();

		/// <summary>
		/// Charger un connecteur.
		/// </summary>
		/// <param name="connecteurId">Identifiant du connecteur.</param>
		/// <returns>Connecteur.</returns>
        [OperationContract]
        BusinessResult<Connecteur> ChargerConnecteur(Guid connecteurId);

        /// <summary>
        /// Sauvegarder un connecteur.
        /// </summary>
        [OperationContract]
        BusinessResult SauverConnecteur(Connecteur connecteur, EtapeCreationConnecteurEnum etapeCreationConnecteur, bool moduleConnecteurClientActif, bool moduleBonLivraisonOuCommandeActif);

		/// <summary>
		/// Permet de savoir si le connecteur existe en base.
		/// </summary>
		/// <param name="codeConnecteur">Code du connecteur.</param>
		/// <returns>Résultat de la classe BusinessResult</returns>
		[OperationContract]
		BusinessResult<bool> ExisterConnecteur(string codeConnecteur);

		/// <summary>
		/// Permet de savoir s'il existe au moins une erreur non traitée dans l'historique d'erreurs d'un connecteur
		/// </summary>
		/// <param name="connecteurId">Identifiant du connecteur.</param>
		/// <returns>Résultat de la classe BusinessResult</returns>
		[OperationContract]
		BusinessResult<bool> ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(Guid connecteurId);

		/// <summary>
		/// Permet de savoir s'il existe une erreur dans l'historique des réceptions du connecteur.
		/// </summary>
		/// <param name="connecteurId">Identifiant du connecteur.</param>
		/// <returns>Résultat de la classe BusinessResult</returns>
		[OperationContract]
		BusinessResult<bool> ExisterHistoriqueReceptionErreurConnecteur(Guid connecteurId);

        /// <summary>
        /// Charger la liste de correspondances Propriété/Article du connecteur
        /// </summary>
        /// <param name="connecteurId">Identifiant du connecteur.</param>
        [OperationContract]
        BusinessResult<List<CorrespondanceProprieteArticleConnecteur>> ChargerListeCorrespondanceProprieteArticleConnecteur(Guid connecteurId);

        /// <summary>
        /// Loads every external document state with no connector or type filter, unlike the
        /// operations around it that take a connecteurId. Callers that need the states of a single
        /// connector must filter the result themselves.
        /// </summary>
        [OperationContract]
        BusinessResult<List<EtatDocumentExterneConnecteur>> ChargerListeEtatDocumentExterne();

        /// <summary>
        /// Charger un état de document externe
        /// </summary>
        [OperationContract]
        BusinessResult<EtatDocumentExterneConnecteur> ChargerEtatDocumentExterneConnecteur(Guid etatDocumentId);

        /// <summary>
        /// Charger la règle de gestion de l'état des connecteurs en attente de réception sur la page d'accueil
        /// </summary>
        /// <remarks>
        /// Renvoi True s'il faut afficher l'état d'avertissement pour les connecteurs en attente de réception.
        /// Renvoi False si rien ne s'affiche pour les connecteurs en attente de réception.
        /// </remarks>
        [OperationContract]
        BusinessResult<bool> ChargerEtatConnecteursAttenteReception(bool possedeModuleImportClientsUniquement, bool possedeModuleBonLivraisonOuCommande);

        /// <summary>
        /// Sauvegarder une liste d'états d'un type de document externe pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauvegaderListeEtatDocumentExterne(List<EtatDocumentExterneConnecteur> listeEtatDocASauvegarder);

        /// <summary>
        /// Charger la liste des nouveaux documents à intégrer depuis les réceptions en attente en base
        /// </summary>
        /// <remarks>
        /// Format de la liste en entrée : Tuple(Numéro du document externe, Code du tiers externe)
        /// Si aucun résultat : Retour d'une liste vide (l'appelant fera ses propres vérifications)
        /// </remarks>
        [OperationContract]
        BusinessResult<List<DocumentConnecteur>> ChargerListeNouveauxDocumentsAIntegrer(List<Tuple<string, string>> couplesNrDocCodeTiersExterne, Guid connecteurId, bool possedeModuleConnecteurComplet);

        /// <summary>
        /// Supprimer une liste d'états de documents externes pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SupprimerListeEtatDocumentExterne(List<Guid> listeEtatDocIdASupprimerBase);

        /// <summary>
        /// Charger la liste des correspondances produit/connecteur en fonction d'un produit
        /// </summary>
        [OperationContract]
        BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteurParProduit(Guid produitId);

        /// <summary>
        /// Charger la liste des correspondances produit/connecteur en fonction d'un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult<List<CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteurParConnecteur(Guid connecteurId);

        /// <summary>
        /// Filtrer la liste des correspondances produit/connecteur
        /// </summary>
        /// <remarks>
        /// Si LibProduit est nul/vide, on fait un Contains sur le code du produit uniquement
        /// Si LibProduit est non nul/vide, on fait un Contains sur le code du produit et son libellé
        /// </remarks>
        [OperationContract]
        BusinessResult<Dictionary<Guid, CorrespondanceProduitConnecteur>> ChargerListeCorrespondanceProduitConnecteur(FiltreCorrespondanceProduitConnecteur filtre);

        /// <summary>
        /// Sauvegarder une liste de correspondances produits/connecteurs en base
        /// </summary>
        [OperationContract]
        BusinessResult SauverListeCorrespondanceProduitConnecteurs(List<CorrespondanceProduitConnecteur> listeCorrespondanceProduit);

        /// <summary>
        /// Charger les correspondances réceptions du connecteur
        /// </summary>
        [OperationContract]
        BusinessResult<CorrespondancesReceptionConnecteur> ChargerCorrespondancesReceptionParConnecteur(Guid connecteurId);

        /// <summary>
        /// Sauver les correspondances réceptions du connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverCorrespondancesReceptionConnecteur(CorrespondancesReceptionConnecteur correspondancesReception);

        /// <summary>
        /// Charger les paramètres liés aux connecteurs
        /// </summary>
        [OperationContract]
        BusinessResult<ParamConnecteur> ChargerParamConnecteur();

        /// <summary>
        /// Sauver les paramètres liés aux connecteurs
        /// </summary>
        [OperationContract]
        BusinessResult SauverParamConnecteur(ParamConnecteur paramConnecteur);

        /// <summary>
        /// Sauver une ligne dans l'historique des réceptions pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverHistoriqueReceptionConnecteur(HistoriqueReceptionConnecteur historiqueReceptionConnecteur);

        /// <summary>
        /// Sauver une ligne dans l'historique des envois pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverHistoriqueEnvoiConnecteur(HistoriqueEnvoiConnecteur historiqueEnvoiConnecteur);

        /// <summary>
        /// Sauver une ligne dans l'historique des erreurs pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverHistoriqueErreurConnecteur(HistoriqueErreurConnecteur historiqueErreurConnecteur);

        /// <summary>
        /// Sauver une liste de lignes dans l'historique des réceptions pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverListeHistoriqueReceptionConnecteur(List<HistoriqueReceptionConnecteur> listeHistoriqueReceptionConnecteur);

        /// <summary>
        /// Sauver une liste de lignes dans l'historique des envois pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverListeHistoriqueEnvoiConnecteur(List<HistoriqueEnvoiConnecteur> listeHistoriqueEnvoiConnecteur);

        /// <summary>
        /// Sauver une liste de lignes dans l'historique des erreurs pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverListeHistoriqueErreurConnecteur(List<HistoriqueErreurConnecteur> listeHistoriqueErreurConnecteur);

        /// <summary>
        /// Charger la liste des lignes de l'historique des réceptions d'un connecteur en fonction de filtres
        /// </summary>
        [OperationContract]
        BusinessResult<List<HistoriqueReceptionConnecteur>> ChargerListeHistoriqueReceptionConnecteur(FiltreHistoriqueSynchroConnecteur filtres, bool possedeModuleConnecteurComplet);

        /// <summary>
        /// Charger la liste des lignes de l'historique des envois d'un connecteur en fonction de filtres
        /// </summary>
        [OperationContract]
        BusinessResult<List<HistoriqueEnvoiConnecteur>> ChargerListeHistoriqueEnvoiConnecteur(FiltreHistoriqueSynchroConnecteur filtres);

        /// <summary>
        /// Charger la liste des lignes de l'historique des erreurs d'un connecteur en fonction de filtres
        /// </summary>
        [OperationContract]
        BusinessResult<List<HistoriqueErreurConnecteur>> ChargerListeHistoriqueErreurConnecteur(FiltreHistoriqueSynchroConnecteur filtres);

        /// <summary>
        /// Supprimer une liste de lignes de l'historique d'un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SupprimerListeHistoriqueConnecteur(DateTime datePurge);

        /// <summary>
        /// Modifier le document concerné dans l'historique des réceptions d'un connecteur à partir de ses Ids
        /// </summary>
        [OperationContract]
        BusinessResult ModifierDocumentDansHistoriqueReceptionConnecteur(Guid oldDocumentId, Guid? newDocumentId);

        /// <summary>
        /// Créer une copie de l'historique réception d'un document, en ajoutant cette copie à l'historique du document cible.
        /// </summary>
        [OperationContract]
        BusinessResult DupliquerHistoriqueReceptionConnecteurPourDocument(Guid origineDocumentId, Guid destinationDocumentId);

        /// <summary>
        /// Charger les homonymies
        /// </summary>
        [OperationContract]
        BusinessResult<Dictionary<string, List<TiersHomonymeConnecteur>>> RecupererHomonymiesTiersConnecteur(List<TiersConnecteur> listeTiersConnecteur, TypeConnecteurEnum typeConnecteur, Guid connecteurId);

        /// <summary>
        /// Switche la visibilité d'un connecteur dans la liste des connecteurs
        /// </summary>
        [OperationContract]
        BusinessResult ModifierVisibiliteListeConnecteur(Guid connecteurId);

        /// <summary>
        /// Savoir si un filtre article donné est utilisé
        /// </summary>
        [OperationContract]
        BusinessResult<bool> EstFiltreArticleUtilise(string filtreTravauxArticle);

        /// <summary>
        /// Sauver les correspondances des envoi du connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauverCorrespondancesEnvoiConnecteur(CorrespondancesEnvoiConnecteur correspondancesEnvoi);

        /// <summary>
        /// Récupérer la liste des derniers status des session/equipment non intégrés
        /// </summary>
        [OperationContract]
        BusinessResult<List<EquipmentSessionNonIntegreConnecteurKarnott>> ChargerListeEquipmentSessionNonIntegreParConnecteur(Guid connecteurId);

        /// <summary>
        /// Sauvegarder la liste des équipements/sessions non intégrés pour un connecteur
        /// </summary>
        [OperationContract]
        BusinessResult SauvegarderListeEquipmentSessionNonIntegre(List<EquipmentSessionNonIntegreConnecteurKarnott> listeEquipmentSession, Guid connecteurId);

        /// <summary>
        ///  Supprimme les correspondances Tiers/Connecteurs
        /// </summary>
        /// <param name="connecteurId">Optionnel: permet de supprimer la correspondance pour 1 tiers/connecteur.</param>
        /// <param name="listeTiersId">Optionnel: permet d'appliquer la suppression sur uniquement certains tiers.Il faut utiliser le paramètre ConnecteurId lors de l'appel</param>
        [OperationContract]
        BusinessResult SupprimerCorrespondancesTiersConnecteur(Guid? connecteurId, IEnumerable<Guid> listeTiersId);

        /// <summary>
        /// Charge les correspondances Tiers / Connecteurs
        /// </summary>
        /// <param name="connecteurId">Identificateur du connecteur</param>
        /// <param name="listeCodeTiersExterne">Liste optionnelle de code de tiers</param>
        /// <returns>Liste des correspondances</returns>
        [OperationContract]
        BusinessResult<List<CorrespondanceTiersConnecteur>> ChargerCorrespondancesTiersConnecteur(Guid connecteurId, List<string> listeCodeTiersExterne);
        
    }
}
