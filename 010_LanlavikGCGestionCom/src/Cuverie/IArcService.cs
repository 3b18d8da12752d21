// Missing from the first commit, written from its implementation (part 006 ArcService.cs): the WCF
// contract that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [ServiceContract]
    [StandardFaults]
    public interface IArcService : IServiceBase
    {
        [OperationContract]
        void AjouterArc(Arc arc, out BusinessResult br);

        [OperationContract]
        void SauverArc(Arc arc, out BusinessResult br);

        [OperationContract]
        void SupprimerArcsParMouvementId(Guid mvtId, out BusinessResult br);

        [OperationContract]
        void SupprimerArcsRemplissageLotsVendangesParContenuRemplissageId(Guid contenuRemplissageId, out BusinessResult br);

        [OperationContract]
        BusinessResult<Guid> ChargerContenuIdPereDeTypeMvtPourContenuId(Guid contenuId);
    }
}
