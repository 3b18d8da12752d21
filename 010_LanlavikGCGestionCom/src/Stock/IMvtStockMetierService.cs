using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de gestion des mouvements de stock métier.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMvtStockMetierService : IServiceBase
    {

        /// <see cref="IMvtStockMetierService.SauverMvtStockMetierDetailContenant"/>
        [OperationContract]
        BusinessResult SauverMvtStockMetierDetailContenant (
            MvtStockMetierDetailContenant mvtStockMetierDetailContenant);

        /// <see cref="IMvtStockMetierService.SauverMvtStockMetierDetail"/>
        [OperationContract]
        BusinessResult SauverMvtStockMetierDetail (
            Guid unMvtMetierDetailId);

        /// <see cref="IMvtStockMetierService.SupprimerMvtStockMetierDetail"/>
        [OperationContract]
        BusinessResult SupprimerMvtStockMetierDetail (
            Guid mvtStockMetierDetailId,
            Guid? mvtStockId,
            Boolean enModeSuppression);
    }
}
