// Missing from the first commit, written from its implementation (part 006 TypePdtOenoService, a code/label service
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
    public interface ITypePdtOenoService : IServiceBase
    {
        [OperationContract]
        List<TypePdtOeno> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        TypePdtOeno ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<TypePdtOeno> codesLibellesAjoutes, IList<TypePdtOeno> codesLibellesModifies, IList<TypePdtOeno> codesLibellesSupprimes, out BusinessResult br);
    }
}
