// Missing from the first commit, written from its implementation (part 006 TypeEcartService, a code/label service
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
    public interface ITypeEcartService : IServiceBase
    {
        [OperationContract]
        List<TypeEcart> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeEcart ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeEcart> codesLibellesAjoutes, IList<TypeEcart> codesLibellesModifies, IList<TypeEcart> codesLibellesSupprimes, out BusinessResult br);
    }
}
