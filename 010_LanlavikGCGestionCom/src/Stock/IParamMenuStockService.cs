using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de paramétrage du menu stock
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IParamMenuStockService : IServiceBase
    {
        #region Méthodes publiques

        /// <see cref="IParamMenuStockService.ChargerParamMenuStock "/>
        [OperationContract]
        BusinessResult<ParamMenuStock> ChargerParamMenuStock();


        /// <see cref="IParamMenuStockService.SauverParamMenuStock"/>
        [OperationContract]
        BusinessResult SauverParamMenuStock(ParamMenuStock paramMenuStock);

        #endregion Méthodes publiques
    }
}
