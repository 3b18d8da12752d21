using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface publique du service stockage localisation
    /// </summary>
    [ServiceContract]
    [StandardFaultsAttribute]
    public interface ILocalisationStockService : IServiceBase
    {
        #region Méthodes Métier

        /// <see cref="ILocalisationStockService.RenvoyerParamRegion"/>
        [OperationContract]
        Lanlavik.GC.ComptaMat.Parametre.ParamRegion RenvoyerParamRegion(
            Guid SocieteId,
            Guid DepotId,
            out BusinessResult gestionErreurs
            );
        #endregion
    }
}
