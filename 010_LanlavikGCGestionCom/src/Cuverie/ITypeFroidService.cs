// Missing from the first commit, written from its implementation (part 006 TypeFroidService, a code/label service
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
    public interface ITypeFroidService : IServiceBase
    {
        [OperationContract]
        List<TypeFroid> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeFroid ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeFroid> codesLibellesAjoutes, IList<TypeFroid> codesLibellesModifies, IList<TypeFroid> codesLibellesSupprimes, out BusinessResult br);
    }
}
