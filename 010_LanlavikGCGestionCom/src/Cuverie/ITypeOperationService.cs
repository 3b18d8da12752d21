// Missing from the first commit, written from its implementation (part 006 TypeOperationService, a code/label service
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
    public interface ITypeOperationService : IServiceBase
    {
        [OperationContract]
        List<TypeOperation> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeOperation ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeOperation> codesLibellesAjoutes, IList<TypeOperation> codesLibellesModifies, IList<TypeOperation> codesLibellesSupprimes, out BusinessResult br);
    }
}
