using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface Stream de IInventaireService.
    /// </summary>
    [ServiceContract]
    [StandardFaultsAttribute]
    public interface IInventaireStreamingService : IServiceBase
    {
        #region Méthodes

        /// <see cref="IInventaireStreamingService.EnregistrerInventaire"/>
        [OperationContract]
        InventaireEnregistrerStreamResponse EnregistrerInventaire(InventaireEnregistrerStreamParameters inventaireParameters);
        #endregion
    }
}
