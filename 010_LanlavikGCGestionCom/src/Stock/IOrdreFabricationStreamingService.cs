using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface Streaming de IOrdreFabricationService.
    /// </summary>
    [ServiceContract]
    [StandardFaultsAttribute]
    public interface IOrdreFabricationStreamingService : IServiceBase
    {
        #region Métier

        /// <see cref="IOrdreFabricationStreamingService.ChargerOrdreFabricationParId(Lanlavik.GC.GestionCom.Stock.OrdreFabricationStreamParameters)"/>
        [OperationContract]
        OrdreFabricationStreamResponse ChargerOrdreFabricationParId(OrdreFabricationStreamParameters parametres);

        /// <see cref="IOrdreFabricationStreamingService.SauverOrdreFabrication"/>
        [OperationContract]
        OrdreFabricationEnregistrerStreamResponse SauverOrdreFabrication(OrdreFabricationEnregistrerStreamParameters ordreFabricationParameters);

        #endregion
    }
}
