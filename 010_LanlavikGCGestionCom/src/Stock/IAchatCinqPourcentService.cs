/*
 * Declares a WCF service contract to load, delete and save AchatCinqPourcent records by Guid, with
 * each operation returning its outcome wrapped in a BusinessResult.
 */
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    [ServiceContract]
    [StandardFaults]
    public interface IAchatCinqPourcentService : IServiceBase
    {
        [OperationContract]
        BusinessResult<AchatCinqPourcent> ChargerParId(Guid id);

        [OperationContract]
        BusinessResult SupprimerParId(Guid id);

        /// <summary>
        /// Sauver returns the AchatCinqPourcent inside its BusinessResult, so the caller gets a
        /// record back along with any messages.
        /// </summary>
        [OperationContract]
        BusinessResult<AchatCinqPourcent> Sauver(AchatCinqPourcent achatCinqPourcent);
    }
}
