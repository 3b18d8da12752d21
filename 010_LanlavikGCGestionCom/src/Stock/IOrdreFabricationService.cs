using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Interface de service.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IOrdreFabricationService : IServiceBase
    {
        #region Méthodes

        /// <see cref="IOrdreFabricationService.SupprimerOrdreFabricationParId"/>
        [OperationContract]
        BusinessResult SupprimerOrdreFabricationParId(System.Guid ordreFabricationId);

        /// <see cref="IOrdreFabricationService.ChargerOrdreFabricationListe"/>
        [OperationContract]
        BusinessResult<List<OrdreFabricationListe>> ChargerOrdreFabricationListe(OrdreFabricationListeFiltre filtre);

        /// <see cref="IOrdreFabricationService.DonnerNouveauNrOrdre"/>
        [OperationContract]
        BusinessResult<string> DonnerNouveauNrOrdre();
        #endregion
    }
}
