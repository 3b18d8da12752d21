// Missing from the first commit, written from its implementation (part 006 TypeChauffeService, a code/label service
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
    public interface ITypeChauffeService : IServiceBase
    {
        [OperationContract]
        List<TypeChauffe> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeChauffe ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeChauffe> codesLibellesAjoutes, IList<TypeChauffe> codesLibellesModifies, IList<TypeChauffe> codesLibellesSupprimes, out BusinessResult br);
    }
}
