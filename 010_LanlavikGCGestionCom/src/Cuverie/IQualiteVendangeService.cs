// Missing from the first commit, written from its implementation (part 006 QualiteVendangeService, a code/label service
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
    public interface IQualiteVendangeService : IServiceBase
    {
        [OperationContract]
        List<QualiteVendange> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        QualiteVendange ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<QualiteVendange> codesLibellesAjoutes, IList<QualiteVendange> codesLibellesModifies, IList<QualiteVendange> codesLibellesSupprimes, out BusinessResult br);
    }
}
