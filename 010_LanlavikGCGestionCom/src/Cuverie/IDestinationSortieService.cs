// Missing from the first commit, written from its implementation (part 006 DestinationSortieService, a code/label service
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
    public interface IDestinationSortieService : IServiceBase
    {
        [OperationContract]
        List<DestinationSortie> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        DestinationSortie ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<DestinationSortie> codesLibellesAjoutes, IList<DestinationSortie> codesLibellesModifies, IList<DestinationSortie> codesLibellesSupprimes, out BusinessResult br);
    }
}
