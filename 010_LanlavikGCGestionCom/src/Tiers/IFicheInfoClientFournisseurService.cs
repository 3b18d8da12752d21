using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service de la fiche informations client/fournisseur.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IFicheInfoClientFournisseurService : IServiceBase
    {
        #region Méthodes

        /// <summary>
        /// Charge la fiche informations d'un client.
        /// </summary>
        /// <param name="clientId">Identifiant du client qui doit être chargé.</param>
        /// <returns>Une instance de <see cref="FicheInfoClient"/> contenant les informations de la fiche informations client.</returns>
        [OperationContract]
        BusinessResult<FicheInfoClient> ChargerFicheInfoClient(Guid clientId);

        /// <summary>
        /// Charge la fiche informations d'un fournisseur.
        /// </summary>
        /// <param name="fournisseurId">Identifiant du fournisseur qui doit être chargé.</param>
        /// <returns>Une instance de <see cref="FicheInfoFournisseur"/> contenant les informations de la fiche informations fournisseur.</returns>
        [OperationContract]
        BusinessResult<FicheInfoFournisseur> ChargerFicheInfoFournisseur(Guid fournisseurId);

        #endregion Méthodes
    }
}
