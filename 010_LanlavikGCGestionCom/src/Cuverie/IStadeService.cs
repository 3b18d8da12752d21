// Missing from the first commit, written from its implementation (part 006 StadeService, a code/label service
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
    public interface IStadeService : IServiceBase
    {
        [OperationContract]
        List<Stade> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        Stade ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<Stade> codesLibellesAjoutes, IList<Stade> codesLibellesModifies, IList<Stade> codesLibellesSupprimes, out BusinessResult br);
    }
}
