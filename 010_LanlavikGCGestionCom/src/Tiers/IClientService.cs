using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service client
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IClientService : IServiceBase
    {
        #region Chargement Client

        /// <summary>
        /// Méthode pour charger un client par son id
        /// </summary>
        /// <param name="clientId">Id du client à charger</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParId(Guid clientId, InfosAChargerClientEnum infosACharger);

        /// <summary>
        /// Méthode pour charger la liste des identifiants des clients à dupliquer
        /// </summary>
        /// <returns>La liste des identifiants des clients</returns>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeClientIdPourDuplication();

        /// <summary>
        /// Méthode pour charger la liste des clients à dupliquer
        /// </summary>
        /// <param name="listeId">liste des id des clients</param>
        [OperationContract]
        BusinessResult<List<ClientSaisie>> ChargerListeClientsPourDuplication(List<Guid> listeId);

        /// <summary>
        /// Méthode pour charger le client d'un document
        /// </summary>
        /// <param name="documentId">Id du document</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParDocumentId(Guid documentId, InfosAChargerClientEnum infosACharger);

        /// <summary>
        /// Méthode pour charger un client par son code
        /// </summary>
        /// <param name="code">Le code du client à charger</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientParCode(string code, InfosAChargerClientEnum infosACharger);

        /// <summary>
        /// Méthode pour charger le client précédent
        /// </summary>
        /// <param name="codeClient">Code du client par rapport auquel chercher le précédent</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientPrecedent(string codeClient, InfosAChargerClientEnum infosACharger);

        /// <summary>
        /// Méthode pour charger le client suivant
        /// </summary>
        /// <param name="codeClient">Code du client par rapport auquel chercher le suivant</param>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerClientSuivant(string codeClient, InfosAChargerClientEnum infosACharger);

        /// <summary>
        /// Méthode pour charger le dernier client suivant l'ordre des codes
        /// </summary>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerDernierClient(InfosAChargerClientEnum infosACharger);

        #endregion Chargement Client

        #region Chargement informations de l'entité

        /// <summary>
        /// Charge les informations accise d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<InformationsAccises> ChargerInformationsAccisesParClientId(Guid clientId);

        /// <summary>
        /// Charge les informations comptables d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<InformationsComptables> ChargerInformationsComptablesParClientId(Guid clientId);

        /// <summary>
        /// Charge les informations EDI d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<InformationsEDI> ChargerInformationsEDIParClientId(Guid clientId);

        /// <summary>
        /// Charge les informations facturation d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<InformationsFacturation> ChargerInformationsFacturationParClientId(Guid clientId);

        /// <summary>
        /// Charge les informations GRC d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<InformationsGRC> ChargerInformationsGRCParClientId(Guid clientId);

        /// <summary>
        /// Charge les valeurs de zones libres d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<ListeValeursZonesLibresTiers> ChargerListeValeursZonesLibresParClientId(Guid clientId);

        /// <summary>
        /// Méthode qui permet de charger le premier client
        /// </summary>
        /// <param name="infosACharger">Enumération indiquant les infos à charger</param>
        /// <returns>Le client chargé et ses informations de retour</returns>
        [OperationContract]
        BusinessResult<Tuple<ClientSaisie, InformationsRetourClientFournisseur>> ChargerPremierClient(InfosAChargerClientEnum infosACharger);

        /// <summary>
        /// Méthode qui permet de charger le TAB regroupements transferts documents d'un client
        /// </summary>
        /// <param name="clientId">L'id du client</param>
        [OperationContract]
        BusinessResult<RegroupementsTransfertsDocuments> ChargerRegroupementsTransfertsDocumentsParClientId(Guid clientId);

        /// <summary>
        /// Charge la liste des formes de documents d'un client
        /// </summary>
        /// <param name="clientId">Identifiant du client.</param>
        [OperationContract]
        BusinessResult<ListeFormesDocuments> ChargerListeFormesDocuments(Guid clientId);

        #endregion Chargement informations de l'entité

        #region Gestion du client

        /// <summary>
        /// Indique si le client peut être rendu inutilisable
        /// </summary>
        /// <param name="clientId">Id du client concerné</param>
        [OperationContract]
        BusinessResult PeutRendreClientInutilisable(Guid clientId);

        /// <summary>
        /// Rendre client inutilisable
        /// </summary>
        /// <param name="clientId">Id du client concerné</param>
        [OperationContract]
        BusinessResult RendreClientInutilisable(Guid clientId);

        /// <summary>
        /// Méthode pour sauvegarder un client
        /// </summary>
        /// <param name="clientASauver">Le client à sauvegarder</param>
        /// <param name="estSiteCentral">Indique s'il s'agit du site central</param>
        [OperationContract]
        BusinessResult SauverClient(ClientSaisie clientASauver, bool estSiteCentral);

        /// <summary>
        /// Méthode pour supprimer un client par son id
        /// </summary>
        /// <param name="clientId">L'identifiant du client à supprimer</param>
        /// <param name="typeDenomination">Le type de la dénomination</param>
        /// <param name="possedeAutreRole">Le client possède un autre rôle</param>
        /// <param name="suppressionPhysique">Indique s'il s'agit d'une suppression physique</param>
        [OperationContract]
        BusinessResult SupprimerClientParId(Guid clientId, TypeDenomination typeDenomination, bool possedeAutreRole, bool suppressionPhysique);

        /// <summary>
        /// Méthode pour gérer le code du client et sa relation avec le compte comptable
        /// </summary>
        /// <param name="personnePhysique">La personne physique</param>
        /// <param name="code">Le code à gérer</param>
        /// <param name="familleTiersId">L'identifiant de la famille de tiers</param>
        /// <param name="compteComptable">Le compte comptable associé</param>
        [OperationContract]
        BusinessResult<DonneesRetourClientFournisseur> GererCodeClientEtCompteComptable(CFGIP.General.Tiers.PersonnePhysique personnePhysique, string code, Guid familleTiersId, string compteComptable);

        #endregion Gestion du client

        #region Odyssey

        /// <summary>
        /// Charger la liste des clients correspondant aux emails donnés en paramètre
        /// </summary>
        /// <param name="listeEmails">La liste des emails</param>
        [OperationContract]
        BusinessResult<List<ClientListe>> ChargerListeClientsAvecEmails(List<string> listeEmails);

        /// <summary>
        /// Charger la liste des clients pour Odyssey à partir d'une liste d'id de tiers
        /// </summary>
        /// <param name="listeTiersIds">La liste des id des tiers</param>
        [OperationContract]
        BusinessResult<List<TiersCommunOdyssey>> ChargerListeClientsOdysseyAvecListeIdTiers(List<Guid> listeTiersIds);

        #endregion Odyssey

        #region Connecteur

        /// <summary>
        /// Charger les informations clients des documents d'un connecteur à partir des codes des tiers
        /// </summary>
        /// <param name="listeTiersCode">La liste des codes des tiers</param>
        /// <param name="connecteurId">L'identifiant du connecteur</param>
        [OperationContract]
        BusinessResult<List<InfosClientDocumentConnecteur>> ChargerListesInfosClientDocumentConnecteurParCode(List<string> listeTiersCode, Guid? connecteurId);

        /// <summary>
        /// Ajouter ou modifier l'email par défaut d'un tiers
        /// </summary>
        /// <param name="tiersId">L'identifiant du tiers</param>
        /// <param name="email">L'email</param>
        [OperationContract]
        BusinessResult AjouterModifierEmailParDefaut(Guid tiersId, string email);

        #endregion Connecteur
    }
}
