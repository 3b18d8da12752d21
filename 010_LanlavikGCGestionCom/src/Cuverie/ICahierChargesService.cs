// Missing from the first commit, written from its implementation (part 006 CahierChargesService, a code/label service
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
    public interface ICahierChargesService : IServiceBase
    {
        [OperationContract]
        List<CahierCharges> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        CahierCharges ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<CahierCharges> codesLibellesAjoutes, IList<CahierCharges> codesLibellesModifies, IList<CahierCharges> codesLibellesSupprimes, out BusinessResult br);
    }
}
