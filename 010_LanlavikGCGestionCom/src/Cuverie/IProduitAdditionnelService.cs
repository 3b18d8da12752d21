// Missing from the first commit, written from its implementation (part 006 ProduitAdditionnelService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IProduitAdditionnelService : IServiceBase
    {
        [OperationContract]
        BusinessResult SauverProduitAdditionnel(PdtAdditionnel produitAdditionnel);

        [OperationContract]
        BusinessResult<PdtAdditionnel> ChargerProduitAdditionnelParId(Guid produitAdditionnelId);

        [OperationContract]
        BusinessResult<System.Collections.Generic.List<PdtAdditionnel>> ChargerProduitsAdditionnelsListeSelonFiltre(PdtAdditionnelLookupFilter filtre);
    }
}
