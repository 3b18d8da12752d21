using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service pour la gestion des adresses de livraison
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IAdresseLivraisonService : IServiceBase
    {
        #region ExisterAdresseLivraison

        /// <summary>
        /// </summary>
        /// <param name="tiersId"></param>
        /// <returns></returns>
        [OperationContract]
        BusinessResult<bool> ExisterAdresseLivraison(Guid tiersId, bool estClient);

        #endregion
    }
}
