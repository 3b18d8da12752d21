using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service des quantités du référentiel chaptalisation
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IQuantiteReferentielChaptalisationService : IServiceBase
    {
        /// <see cref="IQuantiteReferentielChaptalisationService.ChargerListeQuantiteReferentielChaptalisation"/>
        [OperationContract]
        BusinessResult<List<QuantiteReferentielChaptalisation>> ChargerListeQuantiteReferentielChaptalisation();

    }
}
