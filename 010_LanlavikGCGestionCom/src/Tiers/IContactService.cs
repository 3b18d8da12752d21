using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.GRC;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de gestion des contacts
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IContactService : IServiceBase
    {
        #region Chargements

        /// <summary>
        /// Méthode pour charger un contact
        /// </summary>
        /// <param name="personnePhysiqueTiersId">identifiant de la personne physique</param>
        /// <returns>le contact recherché</returns>
        [OperationContract]
        BusinessResult<ContactTiersGC> ChargerContactSansLienClient(Guid personnePhysiqueTiersId);

        /// <summary>
        /// Chargé la liste des contacts liste
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<IEnumerable<ContactListe>> ChargerContactsListe();

        /// <summary>
        /// Chargé la liste des contacts contact pour Odyssey avec la liste des id de Tiers en paramétre
        /// </summary>
        /// <param name="listeTiersIds"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<List<TiersCommunOdyssey>> ChargerListeContactsOdysseyAvecListeIdTiers(List<Guid> listeTiersIds);
        #endregion Chargements

        /// <summary>
        /// Méthode pour supprimer les contacts d'un tiers
        /// </summary>
        /// <param name="tiersId">l'identifiant du tiers concernés</param>
        [OperationContract]
        BusinessResult SupprimerContacts(Guid tiersId);

        #region GestionCom 5.85

        /// <summary>
        /// Méthode pour charger la liste des contacts d'un tiers
        /// </summary>
        /// <param name="tiersId">l'identifiant du tiers concernés</param>
        [OperationContract]
        BusinessResult<List<ContactTiersGC>> ChargerContacts(Guid tiersId, ContactLookupFilter filtre);

        /// <summary>
        /// Charger la liste des contacts publipostage à partir de la liste des ids en paramètres
        /// </summary>
        /// <param name="listeContactId">La liste des ids des contacts à charger</param>
        /// <returns>Une liste des contacts</returns>
        [OperationContract]
        BusinessResult<List<TiersPublipostage>> ChargerListeContactPublipostageAvecListeId(List<Guid> listeContactId);

        #endregion GestionCom 5.85

        #region Mobilité

        /// <summary>
        /// Charger liste des contacts d'un Tiers
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<ContactListe>> ChargerContactsListeParTiersId(Guid tiersId);

        /// <summary>
        /// Charger la liste des ids tiers ayant au moins un contact accepté action commercial selon la liste des ids des tiers
        /// </summary>
        /// <param name="idsTiers">La liste des ids des tiers</param>
        [OperationContract]
        BusinessResult<List<Guid>> ChargerIdsContactsTiersAccepteActionCommSelonListeIdsTiers(List<Guid> idsTiers);

        /// <summary>
        /// Méthode pour supprlimer ou non un contact
        /// </summary>
        /// <param name="contactId">id du contact concerné</param> 
        /// <returns>true ou false</returns>
        [OperationContract]
        BusinessResult<bool> EstContactSupprimable(Guid contactId);
        #endregion Mobilité
    }
}
