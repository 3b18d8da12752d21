// Missing from the first commit, written from its implementation (part 006 UniteMesureService, a code/label service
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
    public interface IUniteMesureService : IServiceBase
    {
        [OperationContract]
        List<UniteMesure> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        UniteMesure ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<UniteMesure> codesLibellesAjoutes, IList<UniteMesure> codesLibellesModifies, IList<UniteMesure> codesLibellesSupprimes, out BusinessResult br);
    }
}
