// Missing from the first commit, written from its implementation (part 006 ProduitService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IProduitService : IServiceBase
    {
        [OperationContract]
        List<Produit> ChargerProduits(out BusinessResult br);

        [OperationContract]
        void SauverProduits(IList<Produit> produitsAjoutes, IList<Produit> produitsModifies, IList<Guid> produitsSupprimesId, out BusinessResult br);

        [OperationContract]
        BusinessResult<Produit> ChargerProduitParProduitId(Guid produitId);
    }
}
