using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;

using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.LotsSeries;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Remises;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.Common.Divers;

using Lanlavik.GC.GestionCom.GestionJournaliere;

using Lanlavik.GC.ComptaMat.Documents.BonEntree;
using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Caisse;
using Lanlavik.GC.Common.Impression;
using Lanlavik.GC.ComptaMat.Documents;
using Lanlavik.GC.GestionCom.Documents.ExportUE;

using Lanlavik.GC.Cuverie.SynchronisationERP;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Main contract for documents: saving, deleting, loading, pending documents, operation history
    /// and deletion records.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IDocumentService : IServiceBase
    {
        /// <summary>
        /// Prepares the state used by the next save; it has no parameters and returns nothing.
        /// </summary>
        [OperationContract]
        void InitialiserPreEnregistrement();

        /// <summary>
        /// Each flag selects one behaviour of the save, for example skipping stock or material
        /// accounting regeneration, keeping the movement permit, or removing or transferring
        /// packing; errors come back through the out result.
        /// </summary>
        [OperationContract]
        void Sauver(Document documentASauver, bool enTransfertTotal, bool enDuplication, bool enCreationAvoirDepuisFacture, bool enregistrementPhysique, bool ignorerRegenerationComptaMat, bool ignorerRegenerationStocks, bool conserverTitreMvt, bool supprimerColisage, bool transfererColisage, out BusinessResult businessResult);
        
        /// <summary>
        /// Save variant that takes a single transfer object and returns its result directly.
        /// </summary>
        [OperationContract]
        BusinessResult SauverTransfert(DocumentEnregTransfert documentEnregTransfert);

        /// <summary>
        /// The flag tells the service that the deletion is part of a full transfer.
        /// </summary>
        [OperationContract]
        void Supprimer(Guid documentId, bool enTransfertTotal, out BusinessResult businessResult);

        [OperationContract]
        Document Charger(Guid documentId, out BusinessResult businessResult);

        /// <summary>
        /// Finds the material accounting movement detail that matches one document line, given the
        /// document and the line number.
        /// </summary>
        [OperationContract]
        Guid DonnerMvtComptaMatDetailIdSuivantDocDetailId(Guid documentId, int nrLigne, out BusinessResult businessResult);

        /// <summary>
        /// Récupère l'id d'un document grâce à son numéro, son type de document et le code de société associé
        /// </summary>
        /// <param name="nr">numéro du document recherché</param>
        /// <param name="typDoc">type de document recherché</param>
        /// <param name="societeCode">code de la société du document recherché</param>
        /// <param name="br">Retour service</param>
        /// <returns>l'id du document s'il existe, Guid.Empty sinon</returns>
        [OperationContract]
        Guid GetDocumentId(string nr, string typDoc, string societeCode, out BusinessResult br);

        #region Gestion des documents en attente

        /// <summary>
        /// Rechargement d'un document en attente
        /// </summary>
        /// <param name="documentId">identifiant du document en attente à charger</param>
        /// <param name="br">Retour service</param>
        /// <returns>Le document en attente chargé</returns>
        [OperationContract]
        Document RecupererDocumentAttente(Guid documentId, out BusinessResult br);
        
        /// <summary>
        /// Supprime un document en attente
        /// </summary>
        /// <param name="documentId">Id du document en attente à supprimer</param>
        [OperationContract]
        BusinessResult SupprimerDocumentAttente(Guid documentId);
        
        /// <summary>
        /// Récupère la liste des documents attente grâce à un filtre
        /// </summary>
        /// <param name="filtre">Le filtre à appliquer sur la recherche</param>
        /// <returns>Retourne la liste des documents en attente répondant au filtre</returns>
        [OperationContract]
        BusinessResult<List<DocumentListe>> RecupererListeDocumentAttenteFiltre(DocumentListeFiltre filtre);

        /// <summary>
        /// Permet d'ajouter un document dans la liste des documents sauvés en attente
        /// </summary>
        /// <param name="doc">le document a sauvegarder</param>
        /// <param name="caisseId">Identifiant unique de la caisse pour la session de rachat en cours</param>
        /// <param name="br">l'objet de retour de la méthode</param>
        [OperationContract]
        void MettreDocumentAttente(Document doc, Guid caisseId, List<HistoriqueOperation> listeHistorique, CommonCst.EtatSynchro etatSynchroId, out BusinessResult br);

        /// <summary>
        /// Permet de vider la liste de Document en attente pour une caisse donnée
        /// </summary>
        /// <param name="caisseId">Identifiant unique de la caisse à purger</param>
        /// <param name="br">l'objet de retour de la méthode</param>
        [OperationContract]
        void PurgerDocumentAttente(Guid caisseId, out BusinessResult br);

        /// <summary>
        /// Permet d'obtenir le nombre de document en attente associés à une caisse donnée
        /// </summary>
        /// <param name="caisseId">Identifiant unique de la caisse à purger</param>
        /// <param name="br">l'objet de retour de la méthode</param>
        /// <returns>Retourne le nombre de documents en attente dont l'Id est passé en paramètre, -1 si une erreur a eu lieu</returns>
        [OperationContract]
        int DonnerNombreDocumentAttente(Guid caisseId, out BusinessResult br);

        /// <summary>
        /// Nouvelle fonctionnalité pour l'enregistrement des documents attente.
        /// Retournes la liste des détails de document attente. Une erreur est retournée si le docId ne correspond à aucun document attente.
        /// </summary>
        /// <param name="docId">Id du document attente</param>
        /// <returns>Retourne la liste des détails de document attente correspondant à l'id de document attente passé en paramètre. 
        /// Une erreur est retournée si aucun document attente ne correspond à l'id passé en paramètre.</returns>
        [OperationContract]
        BusinessResult<List<DocumentDetailListe>> RecupererListeDocumentDetailAttente(Guid docId);

        #endregion
        #region Liste des documents Base

        /// <summary>
        /// Retourne une liste de DocumentBase à l'aide d'une liste d'Id de documents.
        /// </summary>
        /// <param name="listeId">La liste d'Id documents à charger</param>
        /// <param name="documentChargement">Les éléments à charger : soit tous les documents non supprimés, soit uniquement les attentes</param>
        /// <param name="documentDetailChargement">Les documents details à charger</param>
        /// <param name="br">Retour service</param>
        /// <returns>Retourne la liste des DocumentBase correspondant aux Id passés en paramètre</returns>
        [OperationContract]
        List<DocumentBase> ChargerListeDocumentBaseParId(List<Guid> listeId, DocumentChargementEnum documentChargement, DocumentDetailChargementEnum documentDetailChargement, out BusinessResult br);

        /// <summary>
        /// Looks up documents by SSCC code; the result maps one Guid to another.
        /// </summary>
        [OperationContract]
        Dictionary<Guid, Guid> ObtenirDocumentParSSCC(string sscc, out BusinessResult br);
        #endregion

        /// <summary>
        /// Applies a vat synchronisation element to documents; the bulk variant follows.
        /// </summary>
        [OperationContract]
        BusinessResult SynchroniserDocument(SynchroCuveElement synchroCuveElement);

        [OperationContract]
        BusinessResult SynchroniserDocumentVrac(SynchroCuveElement synchroCuveElement);

        #region Historique des opérations
        /// <summary>
        /// Retourne la liste des événements d'historique des opérations pour un document donné.
        /// </summary>
        /// <param name="leFiltre">Filtre de recherche des opérations.</param>
        [OperationContract]
        BusinessResult<List<HistoriqueOperation>> ChargerListeHistoriqueOperationDocumentFiltre(HistoriqueOperationFiltre leFiltre);

        /// <summary>
        /// Saves the history in bulk for one billing company and site, stamped with the given
        /// synchronisation state.
        /// </summary>
        [OperationContract]
        BusinessResult SauverHistoriqueOperationDocument(List<HistoriqueOperation> listeHistoriqueOperation, Guid entrepriseFacturanteId, Guid siteId, CommonCst.EtatSynchro etatSynchroId);
        #endregion

        #region SuppressionDocument
        /// <summary>
        /// retourne la liste des informations des document supprimés depuis la dernière date de suppression enregistrée 
        /// </summary>
        [OperationContract]
        BusinessResult<List<DocumentSupprimeListe>> ChargerListeDocumentSupprime();

        /// <summary>
        /// Sauvegardes des informations d'un document supprimé.
        /// </summary>
        /// <param name="documentAEnregistrer">document à sauvegarder</param>
        [OperationContract]
        BusinessResult SauverDocumentSupprime(DocumentSupprimeListe documentAEnregistrer, Guid siteId);

               
        /// <summary>
        /// Enregistrement des informations d'une liste de document supprimés.
        /// </summary>
        /// <param name="listeDocumentsAEnregistrer">liste des documents à enregistrer</param>
        [OperationContract]
        BusinessResult SauverListeDocumentSupprime(List<DocumentSupprimeListe> listeDocumentsAEnregistrer, Guid siteId);
        #endregion
       }
}
