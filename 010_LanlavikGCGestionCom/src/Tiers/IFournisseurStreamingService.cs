using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service fournisseur pour le streaming
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    [ServiceKnownType(typeof(TypeDenomination))]
    [ServiceKnownType(typeof(TiersCst.TypeFacturationEnum))]
    [ServiceKnownType(typeof(StatutMvtProduitSoumisAccisesEnum))]
    public interface IFournisseurStreamingService : IServiceBase
    {
        #region Chargement fournisseur

        /// <summary>
        /// Charger liste des fournisseurs
        /// </summary>
        /// <param name="fournisseurListeChargerParameters">Paramétres de chargement</param>
        /// <returns>FournisseurListeChargerStreamResponse</returns>
        [OperationContract]
        FournisseurListeChargerStreamResponse ChargerFournisseurListesAvecFiltre(FournisseurListeChargerParameters fournisseurListeChargerParameters);

        /// <summary>
        /// Charger la liste des fournisseurs pour travaux
        /// </summary>
        /// <param name="parametres">TravauxFournisseurListeChargerParameters</param>
        /// <returns>FournisseurListeChargerStreamResponse</returns>
        [OperationContract]
        FournisseurListeChargerStreamResponse ChargerFournisseurListeAvecFiltreTravaux(TravauxFournisseurListeChargerParameters parametres);

        /// <summary>
        /// Charger la liste des fournisseurs avec liste d'id
        /// </summary>
        /// <param name="parametres">listeId</param>
        /// <returns>FournisseurListeChargerStreamResponse</returns>
        [OperationContract]
        FournisseurListeChargerStreamResponse ChargerListeFournisseurListeAvecListeId(FournisseurListeChargerStreamParameters parametres);

        /// <summary>
        /// Charger liste des fournisseurs pour publipostage avec ListeId
        /// </summary>
        /// <param name="parametres">FournisseurChargerParameters</param>
        /// <returns>FournisseurChargerStreamResponse</returns>
        [OperationContract]
        FournisseurChargerStreamResponse ChargerListeFournisseurPublipostageAvecListeId(FournisseurChargerParameters parametres);

        /// <summary>
        /// Charger la liste des fournisseurs saisie avec la liste d'id
        /// </summary>
        /// <param name="fournisseurSaisieChargerParameters">Paramétres de chargement</param>
        [OperationContract]
        FournisseurListeChargerStreamResponse ChargerListeFournisseurSaisie(FournisseurSaisieChargerParameters fournisseurSaisieChargerParameters);

        #endregion Chargement fournisseur
    }
}
