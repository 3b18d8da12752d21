// Missing from the first commit, written from its implementation (part 006 TypeRemplissageService, a code/label service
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
    public interface ITypeRemplissageService : IServiceBase
    {
        [OperationContract]
        List<TypeRemplissage> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypeRemplissage ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypeRemplissage> codesLibellesAjoutes, IList<TypeRemplissage> codesLibellesModifies, IList<TypeRemplissage> codesLibellesSupprimes, out BusinessResult br);
    }
}
