// Missing from the first commit, written from its implementation (part 006 TypeCuveService, a code/label service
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
    public interface ITypeCuveService : IServiceBase
    {
        [OperationContract]
        List<TypeCuve> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeCuve ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeCuve> codesLibellesAjoutes, IList<TypeCuve> codesLibellesModifies, IList<TypeCuve> codesLibellesSupprimes, out BusinessResult br);
    }
}
