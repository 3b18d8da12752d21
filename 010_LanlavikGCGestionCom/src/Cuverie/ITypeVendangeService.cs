// Missing from the first commit, written from its implementation (part 006 TypeVendangeService, a code/label service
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
    public interface ITypeVendangeService : IServiceBase
    {
        [OperationContract]
        List<TypeVendange> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeVendange ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeVendange> codesLibellesAjoutes, IList<TypeVendange> codesLibellesModifies, IList<TypeVendange> codesLibellesSupprimes, out BusinessResult br);
    }
}
