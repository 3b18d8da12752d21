// Missing from the first commit, written from its implementation (part 006 OrigineBoisService, a code/label service
// on CodeLibelleServiceBase): the WCF contract that the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IOrigineBoisService : IServiceBase
    {
        [OperationContract]
        List<OrigineBois> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        OrigineBois ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<OrigineBois> codesLibellesAjoutes, IList<OrigineBois> codesLibellesModifies, IList<OrigineBois> codesLibellesSupprimes, out BusinessResult br);
    }
}
