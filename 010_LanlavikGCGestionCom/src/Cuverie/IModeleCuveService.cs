// Missing from the first commit, written from its implementation (part 006 ModeleCuveService, a code/label service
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
    public interface IModeleCuveService : IServiceBase
    {
        [OperationContract]
        List<ModeleCuve> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        ModeleCuve ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<ModeleCuve> codesLibellesAjoutes, IList<ModeleCuve> codesLibellesModifies, IList<ModeleCuve> codesLibellesSupprimes, out BusinessResult br);
    }
}
