// Missing from the first commit, written from its implementation (part 006 EtatVigneService, a code/label service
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
    public interface IEtatVigneService : IServiceBase
    {
        [OperationContract]
        List<EtatVigne> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        EtatVigne ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<EtatVigne> codesLibellesAjoutes, IList<EtatVigne> codesLibellesModifies, IList<EtatVigne> codesLibellesSupprimes, out BusinessResult br);
    }
}
