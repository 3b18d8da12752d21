using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Parametres.GestionAcces;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service : Gestion des collaborateurs
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICollaborateurGCService : IServiceBase
    {
        /// <summary>
        /// Méthode pour sauvegarder un collaborateurGC
        /// </summary>
        /// <param name="collaborateur">collaborateurGC à enregistrer</param>
        /// <param name="ignorerGestionCode">Indique si la génération du code doit être ignorée</param>
        /// <param name="enregistrerRole">Indique s'il faut sauvegarder le rôle associé au collaborateur lors de l'enregistrement</param>
        [OperationContract]
        BusinessResult<string> SauverCollaborateurGC(CollaborateurGC collaborateur, bool ignorerGestionCode, bool enregistrerRole = true);

        /// <summary>
        /// Méthode pour supprimer un collaborateurGC
        /// </summary>
        /// <param name="idCollaborateurGC">Id du collaborateurGC à supprimer</param>
        /// <param name="idUtilisateur">Id du collaborateurGC connecté</param>
        /// <param name="possedeAutreRole">Possède un autre role ou pas</param>
        [OperationContract]
        BusinessResult SupprimerCollaborateurGC(Guid idCollaborateurGC, Guid? idUtilisateur, bool possedeAutreRole);

        #region Chargements Collaborateurs

        /// <summary>
        /// Méthode pour charger une liste de collaborateur avec filtre
        /// </summary>
        /// <param name="filtre">les informations de filtrage</param>
        /// <returns>La liste de collaborateurs</returns>
        [OperationContract]
        BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGCAvecFiltre(TiersFiltre filtre);

        /// <summary>
        /// Méthode pour charger la liste des collaborateurs utilisateurs GC
        /// </summary>
        /// <returns>Une liste de collaborateurs utilisateurs GC </returns>
        [OperationContract]
        BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursUtilisateurs();

        /// <summary>
        /// Charger liste des collaborateurs par id avec une liste d'ids données en paramétre
        /// </summary>
        /// <param name="listeId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<IEnumerable<CollaborateurGC>> ChargerListeCollaborateurGCParId(List<Guid> listeId);

        /// <summary>
        /// Méthode pour charger la liste des collaborateurs de GestionCom
        /// </summary>
        /// <returns>La liste des collaborateurs GC</returns>
        [OperationContract]
        BusinessResult<IEnumerable<CollaborateurGC>> ChargerCollaborateursGC();

        #endregion Chargements Collaborateurs

        #region Mobilité

        /// <summary>
        /// Méthode pour ajouter les collaborateurs de type IAH
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> AjouterCollaborateursIAH();

        #endregion Mobilité
    }
}
