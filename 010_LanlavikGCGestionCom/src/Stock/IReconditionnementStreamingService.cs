using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface Streaming de IReconditionnementService.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IReconditionnementStreamingService : IServiceBase
    {
        #region Méthodes

        /// <see cref="IReconditionnementStreamingService.Charger"/>
        [OperationContract]
        StreamResponse Charger(ReconditionnementChargerParameters parameter);

        /// <see cref="IReconditionnementStreamingService.Sauver"/>
        [OperationContract]
        StreamResponse Sauver(ReconditionnementSauverParameters parameter);

        #endregion Méthodes
    }
}
