using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Contrat du service client
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    [ServiceKnownType(typeof(TypeDenomination))]
    [ServiceKnownType(typeof(TiersCst.TypeFacturationEnum))]
    [ServiceKnownType(typeof(StatutMvtProduitSoumisAccisesEnum))]
    public interface IClientStreamingService : IServiceBase
    {
        #region Chargement Client

        /// <summary>
        /// Charger liste des clients
        /// </summary>
        /// <param name="clientListeChargerParameters">Paramétres de chargement</param>
        /// <returns>ClientListeChargerStreamResponse</returns>
        [OperationContract]
        ClientListeChargerStreamResponse ChargerClientListesAvecFiltre(ClientListeChargerParameters clientListeChargerParameters);

        /// <summary>
        /// Charger la liste des clients pour travaux
        /// </summary>
        /// <param name="parametres">TravauxClientListeChargerParameters</param>
        /// <returns>ClientListeChargerStreamResponse</returns>
        [OperationContract]
        ClientListeChargerStreamResponse ChargerClientListeAvecFiltreTravaux(TravauxClientListeChargerParameters parametres);

        /// <summary>
        /// Charger liste des clients avec ListeId
        /// </summary>
        /// <param name="parametres">ClientListeChargerStreamParameters</param>
        /// <returns>ClientListeChargerStreamResponse</returns>
        [OperationContract]
        ClientListeChargerStreamResponse ChargerListeClientListeAvecListeId(ClientListeChargerStreamParameters parametres);

        /// <summary>
        /// Charger la liste des client saisie pour travaux
        /// </summary>
        /// <param name="parametres">ClientSaisieChargerParameters</param>
        /// <returns>ClientListeChargerStreamResponse</returns>
        [OperationContract]
        ClientListeChargerStreamResponse ChargerListeClientSaisieAvecFiltreTravaux(ClientSaisieChargerParameters parametres);

        /// <summary>
        /// Charger liste des clients pour publipostage avec ListeId
        /// </summary>
        /// <param name="parametres">ClientChargerParameters</param>
        /// <returns>ClientChargerStreamResponse</returns>
        [OperationContract]
        ClientChargerStreamResponse ChargerListeClientPublipostageAvecListeId(ClientChargerParameters parametres);

        /// <summary>
        /// Charger liste des client liste avec ListeCode
        /// </summary>
        /// <param name="parametres">ClientListeChargerStreamParameters</param>
        /// <returns>ClientListeChargerStreamResponse</returns>
        [OperationContract]
        ClientListeChargerStreamResponse ChargerListeClientListeAvecListeCode(ClientListeChargerStreamParameters parametres);

        #endregion Chargement Client
    }
}
