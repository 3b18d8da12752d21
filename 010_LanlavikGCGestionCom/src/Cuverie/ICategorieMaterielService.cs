// Missing from the first commit, written from its implementation (part 006 CategorieMaterielService, a code/label service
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
    public interface ICategorieMaterielService : IServiceBase
    {
        [OperationContract]
        List<CategorieMateriel> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        CategorieMateriel ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<CategorieMateriel> codesLibellesAjoutes, IList<CategorieMateriel> codesLibellesModifies, IList<CategorieMateriel> codesLibellesSupprimes, out BusinessResult br);
    }
}
