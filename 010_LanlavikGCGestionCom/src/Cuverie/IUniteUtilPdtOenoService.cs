// Missing from the first commit, written from its implementation (part 006 UniteUtilPdtOenoService, a code/label service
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
    public interface IUniteUtilPdtOenoService : IServiceBase
    {
        [OperationContract]
        List<UniteUtilPdtOeno> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        UniteUtilPdtOeno ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<UniteUtilPdtOeno> codesLibellesAjoutes, IList<UniteUtilPdtOeno> codesLibellesModifies, IList<UniteUtilPdtOeno> codesLibellesSupprimes, out BusinessResult br);
    }
}
