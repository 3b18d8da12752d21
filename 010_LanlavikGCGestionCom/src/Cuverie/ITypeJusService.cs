// Missing from the first commit, written from its implementation (part 006 TypeJusService, a code/label service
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
    public interface ITypeJusService : IServiceBase
    {
        [OperationContract]
        List<TypeJus> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeJus ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeJus> codesLibellesAjoutes, IList<TypeJus> codesLibellesModifies, IList<TypeJus> codesLibellesSupprimes, out BusinessResult br);
    }
}
