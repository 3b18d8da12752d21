using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de gestion des reconditionnements.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IReconditionnementService : IServiceBase
    {
        /// <see cref="IReconditionnementService.Sauver"/>
        [OperationContract]
        BusinessResult Sauver(Reconditionnement reconditionnement, bool estLogicielCuverie, Double? quantiteSeuil, Double? quantiteDispo, Boolean estContexteChampagne);

        /// <see cref="IReconditionnementService.SupprimerParId"/>
        [OperationContract]
        BusinessResult SupprimerParId(Guid reconditionnementId);

        /// <see cref="IReconditionnementService.ChargerParId"/>
        [OperationContract]
        BusinessResult<Reconditionnement> ChargerParId(Guid reconditionnementId);
    }
}
