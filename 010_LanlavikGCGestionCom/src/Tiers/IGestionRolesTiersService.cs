using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat : Gestion des rôles des tiers
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IGestionRolesTiersService : IServiceBase
    {
        #region Méthodes

        /// <summary>
        /// Ajoute le tiers en tant que client.
        /// </summary>
        /// <param name="infosTiers">Les informations du client à mettre à jour ou créer</param>
        /// <param name="idPaysSocieteCourante">Identifiant du pays de la société courante</param>
        /// <param name="typeDenominationOrigine">Type de sélection du tiers</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueClient(InfosTiersGC infosTiers, string idPaysSocieteCourante, TypeDenomination typeDenominationOrigine);

        /// <summary>
        /// Ajouter un tiers en tant que collaborateur
        /// </summary>
        /// <param name="infosTiers">Information du tiers</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueCollaborateur(InfosTiersGC infosTiers);

        /// <summary>
        /// Ajoute le tiers en tant que dépot.
        /// </summary>
        /// <param name="infosTiers">Les informations du tiers</param>
        /// <param name="societeId">L'identifiant société de l'utilisateur connecté</param>
        /// <param name="estLogicielViticole">Indique si le logiciel est viticole</param>
        /// <param name="controleDuDetachementDepot">Indique si le contrôle du détachement du dépôt doit être réalisé</param>
        /// <param name="possedeOptionTPV">Indique si le logiciel lit licence TPV</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueDepot(InfosTiersGC infosTiers, Guid societeId, bool estLogicielViticole , bool controleDuDetachementDepot, bool possedeOptionTPV);

        /// <summary>
        /// Ajoute le tiers en tant que fournisseur
        /// </summary>
        /// <param name="infosTiers">Les informations du fournisseur à mettre à jour ou créer.</param>
        /// <param name="idPaysSocieteCourante">Identifiant du pays de la société courante.</param>
        /// <param name="typeDenominationOrigine">Type de sélection du tiers.</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueFournisseur(InfosTiersGC infosTiers, string idPaysSocieteCourante, TypeDenomination typeDenominationOrigine);

        /// <summary>
        /// Ajouter un tiers en tant que représentant
        /// </summary>
        /// <param name="infosTiers">Information du tiers</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueRepresentant(InfosTiersGC infosTiers);

        /// <summary>
        /// Ajouter un tiers en tant que représentant fiscal
        /// </summary>
        /// <param name="infosTiers">Information du tiers</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueRepresentantFiscal(InfosTiersGC infosTiers);

        /// <summary>
        /// Ajouter un tiers en tant que transporteur.
        /// </summary>
        /// <param name="infosTiers">Les informations du tiers</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueTransporteur(InfosTiersGC infosTiers);

        /// <summary>
        /// Ajouter un tiers en tant que vendeur
        /// </summary>
        /// <param name="infosTiers">Information du tiers</param>
        [OperationContract]
        BusinessResult AjouterTiersEnTantQueVendeur(InfosTiersGC infosTiers);

        /// <summary>
        /// Obtenir les rôles des tiers
        /// </summary>
        /// <param name="tiersIds">Les identifiants des tiers</param>
        /// <returns>Le dictionnaire des rôles par tiers</returns>
        [OperationContract]
        BusinessResult<Dictionary<Guid, RolesTiers>> ObtenirRoles(IEnumerable<Guid> tiersIds);
        #endregion Méthodes

        #region Mobilité

        /// <summary>
        /// Méthode pour gérer le dépôt consigné à partir des rôles clients fournisseurs lors de l'enregistrement du client ou du fournisseur
        /// </summary>
        /// <param name="tiersId">Identifiant du client ou du fournisseur appelant</param>
        /// <param name="societeId">L'identifiant société de l'utilisateur connecté</param>
        /// <param name="estLogicielViticole">Indique si le logiciel est viticole</param>
        /// <param name="possedeTPVActif">Le client ou fournisseur posséde TPV si actif</param>
        [OperationContract]
        BusinessResult AjouterDepotConsigneDepuisClientFournisseur(Guid tiersId, Guid societeId, bool estLogicielViticole, bool possedeTPVActif);
        #endregion Mobilité
    }
}
