using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using DocumentCst = Lanlavik.GC.GestionCom.Documents.DocumentCst;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Contract for shipments: loading, saving, the documents they contain, and packing.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IExpeditionService : IServiceBase
    {
        /// <summary>
        /// Prepares the state used for saving documents; it has no parameters and returns nothing.
        /// </summary>
        [OperationContract]
        void InitialiserPreEnregistrementDocument();

        /// <summary>
        /// Loads a single shipment by its id.
        /// </summary>
        [OperationContract]
        Expedition ChargerParId(Guid expeId, out BusinessResult br);

        /// <summary>
        /// Charger l'expedition par la liste des id documents
        /// </summary>
        [OperationContract]
        Expedition ChargerExpeditionParId(Guid id, List<Guid> listeDocumentId, ExpeditionChargementEnum expeditionChargement,
                                          out bool estPaletteMultiDocAvecDocNonSelectionne, out BusinessResult br);

        /// <summary>
        /// Charger la liste des expeditions par la liste des id documents ou d'expedition 
        /// </summary>
        [OperationContract]
        List<Expedition> ChargerListeExpeditionParId(Dictionary<Guid, List<Guid>> dicExpeditionIdDocuments, ExpeditionChargementEnum expeditionChargement, out bool estPaletteMultiDocAvecDocNonSelectionne, out BusinessResult br);

        /// <summary>
        /// Returns an int. The flags control whether the transaction is committed and whether
        /// shipments are merged; the list gives the documents taken out of the shipment.
        /// </summary>
        [OperationContract]
        int Sauver(Expedition expedition, bool validerTransaction, bool fusionExpedition, List<DocumentBase> listeDocumentsSupprimes, out BusinessResult br);

        /// <summary>
        /// Looks up a shipment by its number instead of its id.
        /// </summary>
        [OperationContract]
        Expedition ChargerParNumeroExpedition(int numeroExpedition, out BusinessResult br);

        /// <summary>
        /// Takes one document out of one shipment only.
        /// </summary>
        [OperationContract]
        void SupprimerDocument(DocumentBase document, Guid expeditionId, out BusinessResult br);

        /// <summary>
        /// Takes the document out of every shipment that contains it.
        /// </summary>
        [OperationContract]
        void SupprimerDocumentToutesExpeditions(Guid documentId, out BusinessResult br);

        /// <summary>
        /// The flag asks for every shipment instead of only those linked to the listed documents.
        /// </summary>
        [OperationContract]
        List<ExpeditionListe> ChargerListeExpeditionLookup(List<Guid> listeDocumentId, bool chargerTout, out BusinessResult br);

        /// <summary>
        /// Gathers the packing data for the given products, packaging and conditioning.
        /// </summary>
        [OperationContract]
        FournisseurColisage RenseignerFournisseurColisageDonnees(List<Guid> produits, List<Guid> emballages, List<Guid> conditionnements, out BusinessResult br);

        /// <summary>
        /// Turns shipment ids into shipment numbers.
        /// </summary>
        [OperationContract]
        List<int> ChargerListeNrParId(List<Guid> listeId, out BusinessResult br);

        /// <summary>
        /// Builds the packing for one document. One flag keeps packing entered by hand, the other
        /// saves the result.
        /// </summary>
        [OperationContract]
        List<Colisage> ColiserUnDocument(DocumentBase document, bool garderColisageManuel, bool enregistrerColisage, out BusinessResult br);

        /// <summary>
        /// Removes all packing recorded for the document.
        /// </summary>
        [OperationContract]
        void SupprimerColisageParDocument(Guid documentId, out BusinessResult br);

        /// <summary>
        /// Loads the packing entries for the given documents.
        /// </summary>
        [OperationContract]
        List<Colisage> ChargerListeColisageSuivantDocuments(List<Guid> listeDocumentId, out BusinessResult br);

        /// <summary>
        /// Copies packing from the source document to the destination, using the linked detail
        /// information; the result reports whether it happened.
        /// </summary>
        [OperationContract]
        bool DupliquerColisageDocument(Guid documentOrigineId, Document documentDestination, List<InfosLieesDocDetail> infosLieesDocDetail, out BusinessResult brExpedition);

        /// <summary>
        ///  Récupère la liste des Ids des expeditions suivant la liste d'Ids des documents.
        /// </summary>
        /// <param name="listeDocumentsId">Liste d'Ids des documents dont on veut récupérer les expeditions.</param>
        /// <param name="br">Retour service.</param>
        /// <returns>la liste des Ids des expeditions</returns>
        [OperationContract]
        List<Guid> ChargerExpeditionsIdParDocumentsId(List<Guid> listeDocumentsId, out BusinessResult br);

        /// <summary>
        /// Retourne la chaine de compteur telle que décrite dans le cahier du besoin (spécification 05 - Expéditions).
        /// </summary>
        /// <param name="societeId">Id de lasosciété sur laquelle on veut calculer le compteur</param>
        /// <param name="br">Retour service</param>
        /// <returns>Retournes le compteur NSeq pour la société passée en paramètre</returns>
        [OperationContract]
        int IncrementerNSeqEtRenvoyer(Guid societeId, out BusinessResult br);

        /// <summary>
        /// Retourne la liste des TypeDocumentEnum des documents des expéditions passées en paramètres
        /// </summary>
        /// <param name="listeExpeditionsId">liste des id des expéditions pour lesquelles on veut récupérer les TypDocument</param>
        /// <param name="br">Retour service</param>
        /// <returns>Liste des TypeDocumentEnum des documents des expéditions passées en paramètres</returns>
        [OperationContract]
        List<DocumentCst.TypeDocumentEnum> ChargerTypeDocumentExpeditions(List<Guid> listeExpeditionsId, out BusinessResult br);

        /// <summary>
        /// permet de tester si un SSCC n'existe pas déja
        /// </summary>
        [OperationContract]
        bool VerifierUtilisationSSCC(string nrSeq , out BusinessResult br);

        /// <summary>
        /// Charge les expéditions en filtrant en plus sur les critères passés en paramètre
        /// </summary>
        /// <param name="filtre">critères de filtre sur les expés à charger</param>
        [OperationContract]
        List<ExpeditionListe> ChargerListeExpeditionLookupFiltre(ExpeditionLookupFilter filtre, out BusinessResult br);
    }
}
