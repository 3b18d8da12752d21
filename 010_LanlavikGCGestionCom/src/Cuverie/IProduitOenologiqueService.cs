// Missing from the first commit, written from its implementation (part 006 ProduitOenologiqueService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IProduitOenologiqueService : IServiceBase
    {
        [OperationContract]
        PdtOeno ChargerProduitOenologiqueParId(Guid pdtOenoId, out BusinessResult br);

        [OperationContract]
        List<PdtOeno> ChargerProduitsOenologiques(out BusinessResult br);

        [OperationContract]
        List<PdtOeno> ChargerProduitsOenologiquesAvecFiltre(PdtOenoLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SauverProduitOenologique(PdtOeno pdtOeno, out BusinessResult br);

        [OperationContract]
        void SupprimerProduitOenologiqueParId(Guid pdtOenoId, out BusinessResult br);

        [OperationContract]
        BusinessResult TesterValiditeModificationProduitOenologique(PdtOeno produitOenologique);

        [OperationContract]
        BusinessResult<List<TypeTraitementPdtOeno>> ChargerListeTypeTraitementPdtOeno();
    }
}
