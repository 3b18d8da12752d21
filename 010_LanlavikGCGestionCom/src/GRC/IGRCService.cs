using System;
using System.Collections.Generic;
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Contrat de service pour les fonctionnalités liées au GRC
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IGRCService : IServiceBase
    {
        #region Divers
        #region Catégories

        /// <summary>
        /// Charge une catégorie en fonction de son identifiant unique.
        /// </summary>
        /// <param name="id">L'identifiant de la catégorie à charger</param>
        [OperationContract]
        BusinessResult<Categorie> ChargerCategorie(Guid id);

        /// <summary>
        /// Charge la liste des catégories.
        /// </summary>
        [OperationContract]
        BusinessResult<IEnumerable<Categorie>> ChargerListeCategories();

        /// <summary>
        /// Ajoute ou Modifie une catégorie dans le service selon la valeur de son état.
        /// </summary>
        [OperationContract]
        BusinessResult SauverCategorie(Categorie categorie);
        #endregion
        #endregion
        #region Evenements
        /// <summary>
        /// Récupère la liste des événements de type RDV et Tache concernant un tiers
        /// </summary>
        /// <param name="tiersId">Id du tiers dont les évenements sont reherchés</param>
        /// <returns>Liste des événements courants associés au tiers</returns>
        [OperationContract]
        BusinessResult<List<EvenementGRCListe>> ChargerListeEvenementsGRCCliFour(Guid tiersId);

        /// <summary>
        /// Deletes the appointment with the given id.
        /// </summary>
        [OperationContract]
        BusinessResult SupprimerRendezVous(Guid rendezVousId);

        /// <summary>
        /// Deletes the task with the given id.
        /// </summary>
        [OperationContract]
        BusinessResult SupprimerTache(Guid tacheId);
        #endregion
        #region Relations
        /// <summary>
        /// Récupère le type d'une relation GRC, c'est à dire le type (RDV/Tâche/Autre) de l'action associée 
        /// </summary>
        /// <param name="relationId">Id de la relation GRC</param>
        /// <returns>Type de l'action GRC associée à la relation passée en paramètre</returns>
        [OperationContract]
        BusinessResult<GRCTypeEvenementEnum> TrouverTypeRelation(Guid relationId);

        /// <summary>
        /// Supprime la relation GRC associée
        /// </summary>
        /// <param name="relationId">Id de la relation GRC à supprimer</param>
        [OperationContract]
        BusinessResult SupprimerRelation(Guid relationId);

        /// <summary>
        /// Supprime une ou plusieurs relations GRC
        /// </summary>
        /// <param name="listeRelationId">Liste d'Ids des relations GRC à supprimer</param>
        [OperationContract]
        BusinessResult SupprimerListeRelation(List<Guid> listeRelationId);

        /// <summary>
        /// Charge la liste des contact par rapport à des éléments de planning
        /// </summary>
        /// <param name="listePeriodeId">Liste des id des éléments de planning pour lesquels on souhaite avoir les contacts liés</param>
        /// <returns>Retourne une dictionnaire contenant l'élément de planning et la liste des contact associée à cet élément</returns>
        [OperationContract]
        BusinessResult<Dictionary<Guid, List<Guid>>> ChargerListeContactIdDepuisPeriodeIds(List<Guid> listePeriodeId);
        #endregion
    }
}
