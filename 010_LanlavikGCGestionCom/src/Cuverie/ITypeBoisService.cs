// Missing from the first commit, written from its implementation (part 006 TypeBoisService, a code/label service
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
    public interface ITypeBoisService : IServiceBase
    {
        [OperationContract]
        List<TypeBois> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeBois ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeBois> codesLibellesAjoutes, IList<TypeBois> codesLibellesModifies, IList<TypeBois> codesLibellesSupprimes, out BusinessResult br);
    }
}
