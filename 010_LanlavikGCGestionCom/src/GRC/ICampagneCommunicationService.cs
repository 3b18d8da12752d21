using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Contrat de service pour les fonctionnalités liées aux campagnes de communication
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICampagneCommunicationService : IServiceBase
    {
        #region Campagne de communication
        /// <summary>
        /// Charge la liste de campagnes de communication selon le filtre donné en paramètre
        /// </summary>
        /// <param name="filtre">Filtre de recherche</param>
        /// <returns>Liste de campagnes de communication correpondantes au filtre</returns>
        [OperationContract]
        BusinessResult<IEnumerable<CampagneCommunication>> ChargerListeCampagneCommunication(FiltreCampagneCommunication filtre);

        /// <summary>
        /// Enregistre ou met à jour la campagne de communication passée en paramètre
        /// </summary>
        /// <param name="campagne">Campagne de communication à enregistrer/modifier</param>
        /// <param name="mettreAJourVolumetries">Condition d'effectuer ou non le calcul des volumétries</param>
        /// <returns>True si le volume de l'entreprise est dépassé, sinon False</returns>
        [OperationContract]
        BusinessResult<bool> SauverCampagneCommunication(CampagneCommunication campagne, bool mettreAJourVolumetries);

        /// <summary>
        /// Supprime la campagne de communication passée en paramètre
        /// </summary>
        /// <param name="campagneCommunication">Campagne de communication à supprimer</param>
        /// <param name="mettreAJourVolumetries">Condition d'effectuer ou non le calcul des volumétries</param>
        [OperationContract]
        BusinessResult SupprimerCampagneCommunication(CampagneCommunication campagneCommunication, bool mettreAJourVolumetries);

        /// <summary>
        /// Contrôle que le libellé d'une campagne n'existe pas déjà
        /// </summary>
        /// <param name="campagneCommunicationAControler">Campagne de communication à contrôler sur le libellé</param>
        [OperationContract]
        BusinessResult ControlerUniciteNomCampagneCommunication(CampagneCommunication campagneCommunicationAControler);
        #endregion

        #region Paramétrages de campagnes de communication
        /// <summary>
        /// Charge les paramétrages de campagnes de communication pour la société courante
        /// </summary>
        /// <returns>Paramétrages de campagne de communication</returns>
        [OperationContract]
        BusinessResult<ParamCampagneCommunication> ChargerParamCampagneCommunication();

        /// <summary>
        /// Enregistre les modifications des paramétrages de campagnes de communication
        /// </summary>
        /// <param name="paramCampagne">Paramétrages de campagnes de communication à enregistrer</param>
        [OperationContract]
        BusinessResult SauverParamCampagneCommunication(ParamCampagneCommunication paramCampagne);
        #endregion

        #region Relation Campagne communication par tiers
        /// <summary>
        /// Liste de relations Campagne de communication par contact
        /// </summary>
        /// <param name="campagneCommunicationId">Identifiant de la campagne de communication</param>
        /// <returns>Liste de relations Campagne de communication par contact</returns>
        [OperationContract]
        BusinessResult<List<RelationCampagneCommunicationTiers>> ChargerListeRelationsCampagneCommunicationTiers(Guid campagneCommunicationId);

        /// <summary>
        /// Enregistrement de relations Campagne de communication par contact
        /// </summary>
        /// <param name="listeRelationsCampagneCommunicationTiers">Liste de relations Campagne de communication par contact</param>
        [OperationContract]
        BusinessResult EnregistrerListeRelationsCampagneCommunicationTiers(List<RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers);

        /// <summary>
        /// Modification de relations Campagne de communication par contact
        /// </summary>
        /// <param name="listeRelationsCampagneCommunicationTiers">Liste de relations Campagne de communication par contact</param>
        [OperationContract]
        BusinessResult ModifierListeRelationsCampagneCommunicationTiers(List<RelationCampagneCommunicationTiers> listeRelationsCampagneCommunicationTiers);
        #endregion
    }
}
