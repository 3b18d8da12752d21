// Missing from the first commit, written from its implementation (part 006 TypeGrainService, a code/label service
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
    public interface ITypeGrainService : IServiceBase
    {
        [OperationContract]
        List<TypeGrain> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeGrain ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeGrain> codesLibellesAjoutes, IList<TypeGrain> codesLibellesModifies, IList<TypeGrain> codesLibellesSupprimes, out BusinessResult br);
    }
}
