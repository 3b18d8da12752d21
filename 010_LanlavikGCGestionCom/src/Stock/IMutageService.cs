using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service de mutage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IMutageService : IServiceBase
    {
        /// <see cref="IMutageService.SauverMutage"/>
        [OperationContract]
        BusinessResult<Mutage> SauverMutage(Mutage mutage);

        /// <see cref="IMutageService.ChargerMutageParId"/>
        [OperationContract]
        BusinessResult<Mutage> ChargerMutageParId(Guid mutageId);

        /// <see cref="IMutageService.SupprimerMutageParId"/>
        [OperationContract]
        BusinessResult SupprimerMutageParId(Guid mutageId);
    }
}
