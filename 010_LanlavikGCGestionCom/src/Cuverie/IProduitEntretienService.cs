// Missing from the first commit, written from its implementation (part 006 ProduitEntretienService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.GestionCom.Stock;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IProduitEntretienService : IServiceBase
    {
        [OperationContract]
        BusinessResult SauverProduitEntretien(ProduitEntretien produitEntretien);

        [OperationContract]
        BusinessResult<ProduitEntretien> ChargerProduitEntretienParId(Guid produitEntretienId);

        [OperationContract]
        BusinessResult<System.Collections.Generic.List<ProduitEntretien>> ChargerProduitsEntretiens();

        [OperationContract]
        BusinessResult<System.Collections.Generic.List<ProduitEntretien>> ChargerProduitEntretienListeSelonFiltre(ProduitEntretienLookupFilter filtre);
    }
}
