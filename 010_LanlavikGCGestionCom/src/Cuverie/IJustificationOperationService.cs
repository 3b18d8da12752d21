// Missing from the first commit, written from its implementation (part 006 JustificationOperationService, a code/label service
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
    public interface IJustificationOperationService : IServiceBase
    {
        [OperationContract]
        List<JustificationOperation> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        JustificationOperation ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<JustificationOperation> codesLibellesAjoutes, IList<JustificationOperation> codesLibellesModifies, IList<JustificationOperation> codesLibellesSupprimes, out BusinessResult br);
    }
}
