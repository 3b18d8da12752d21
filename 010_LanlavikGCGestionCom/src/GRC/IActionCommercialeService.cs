using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Contrat de service pour les fonctionnalités liées aux actions commerciales
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IActionCommercialeService : IServiceBase
    {
        #region Actions commerciales

        /// <summary>
        /// Charge la liste des actions commerciales en liste selon le filtre donné en paramètre
        /// </summary>
        /// <param name="filtre">Filtre de recherche</param>
        /// <returns>Liste des actions commerciales</returns>
        [OperationContract]
        BusinessResult<List<ActionCommercialeListe>> ChargerListeActionCommercialeListe(ActionCommercialeListeFiltre filtre);

        /// <summary>
        /// Charge la liste des actions commerciales  depuis une liste d'identifiants
        /// </summary>
        /// <param name="listeActionCommercialeId">Liste des identifiants des actions commerciales à charger</param>
        /// <returns>Liste des actions commerciales chargée</returns>
        [OperationContract]
        BusinessResult<List<ActionCommerciale>> ChargerListeActionCommerciale(List<Guid> listeActionCommercialeId);

        /// <summary>
        /// Charge l'action commerciale depuis son identifiant
        /// </summary>
        /// <param name="actionCommercialeId">Identifiant de l'action commerciale à charger</param>
        /// <returns>Action commerciale chargée</returns>
        [OperationContract]
        BusinessResult<ActionCommerciale> ChargerActionCommercialeParId(Guid actionCommercialeId);

        /// <summary>
        /// Charge l'action commerciale depuis son numéro
        /// </summary>
        /// <param name="nrActionCommerciale">Numéro de l'action commerciale à charger</param>
        /// <returns>Action commerciale chargée</returns>
        [OperationContract]
        BusinessResult<ActionCommerciale> ChargerActionCommercialeParNr(int nrActionCommerciale);

        /// <summary>
        /// Enregistre ou met à jour l'action commerciale
        /// </summary>
        /// <param name="actionCommerciale">Action commerciale à enregistrer/modifier</param>
        [OperationContract]
        BusinessResult Sauver(ActionCommerciale actionCommerciale);

        /// <summary>
        /// Suprime une action commerciale depuis son identifiant
        /// </summary>
        /// <param name="actionCommercialeId">Identifiant de l'action commerciale à supprimer</param>
        [OperationContract]
        BusinessResult Supprimer(Guid actionCommercialeId);

        /// <summary>
        /// Charge l'action commerciale depuis la période associée
        /// </summary>
        /// <param name="periodeId">Identifiant de la période</param>
        /// <returns>Action commerciae chargée</returns>
        [OperationContract]
        BusinessResult<ActionCommerciale> ChargerActionCommercialeParPeriodeId(Guid periodeId);

        /// <summary>
        /// Calcule le plus petit numéro d'action commerciale disponible (au-dessus de 0), selon les actions commerciales non modèles
        /// </summary>
        /// <returns>Numéro de l'action commerciale calculé</returns>
        [OperationContract]
        BusinessResult<int> CalculerNumeroActionCommerciale();

        #endregion
    }
}
