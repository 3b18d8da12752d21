using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de gestion des reintegrations.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IReintegrationService : IServiceBase
    {
        /// <see cref="IReintegrationService.Sauver"/>
        [OperationContract]
        BusinessResult<Reintegration> Sauver(
            Reintegration reintegration,
            ExoComptaMat exoComptaSocieNegociant);

        /// <see cref="IReintegrationService.ChargerReintegrationParId"/>
        [OperationContract]
        BusinessResult<Reintegration> ChargerReintegrationParId(Guid reintegrationId);

        /// <see cref="IReintegrationService.SupprimerReintegrationParId"/>
        [OperationContract]
        BusinessResult SupprimerReintegrationParId(Guid reintegrationId);
    }
}
