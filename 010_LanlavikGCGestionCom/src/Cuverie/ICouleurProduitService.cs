// Missing from the first commit, written from its implementation (part 006 CouleurProduitService, a code/label service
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
    public interface ICouleurProduitService : IServiceBase
    {
        [OperationContract]
        List<CouleurProduit> ChargerCodesLibelles(out BusinessResult br);

        [OperationContract]
        CouleurProduit ChargerCodeLibelleParId(Guid codeLibelleId, out BusinessResult br);

        [OperationContract]
        void SauverCodesLibelles(IList<CouleurProduit> codesLibellesAjoutes, IList<CouleurProduit> codesLibellesModifies, IList<CouleurProduit> codesLibellesSupprimes, out BusinessResult br);
    }
}
