using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de référentiel chaptalisation.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IProduitReferenceChaptalisationService : IServiceBase
    {

        /// <see cref="IProduitReferenceChaptalisationService.ChargerListe"/>
        [OperationContract]
        BusinessResult<List<ProduitReferenceChaptalisation>> ChargerListe();

    }
}
