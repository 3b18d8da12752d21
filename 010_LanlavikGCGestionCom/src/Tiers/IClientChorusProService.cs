using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service de gestion de Client Chorus pro.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IClientChorusProService : IServiceBase
    {
        #region ChargerClientChorusProParId

        /// <summary>
        /// Charge les informations de Client Chorus pro selon son Id.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns>Le business result un client chorus pro</returns> 
        [OperationContract]
        BusinessResult<ClientChorusPro> ChargerClientChorusProParId(Guid clientId);
        #endregion

        #region SauverClientChorusPro

        /// <summary>
        /// Sauver la notion client chorus.
        /// </summary>
        /// <param name="clientChorusProASauver"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult SauverClientChorusPro(ClientChorusPro clientChorusProASauver);

        #endregion
        #region SupprimerClientChorusPro

        /// <summary>
        /// Suppression lanlavik de l'entité client chorus par Id.
        /// </summary>
        /// <param name="clientId"></param>
        [OperationContract]
        BusinessResult SupprimerClientChorusProParId(Guid clientId);
        #endregion
    }
}
