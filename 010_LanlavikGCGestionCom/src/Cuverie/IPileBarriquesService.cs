// Missing from the first commit, written from its implementation (part 006 PileBarriquesService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IPileBarriquesService : IServiceBase
    {
        [OperationContract]
        BusinessResult<PileBarriques> ChargerPileBarriquesParId(Guid pileBarriquesId);

        [OperationContract]
        BusinessResult<System.Collections.Generic.List<PileBarriques>> ChargerPilesBarriques();

        [OperationContract]
        BusinessResult<System.Collections.Generic.List<PileBarriques>> ChargerPilesBarriquesAvecFiltre(PileBarriquesLookupFilter filtre);

        [OperationContract]
        BusinessResult Controler(PileBarriques pileBarriquesAControler);

        [OperationContract]
        BusinessResult DupliquerPileBarriques(System.Collections.Generic.List<string> codesContenantACreer, PileBarriques pileBarriques);

        [OperationContract]
        BusinessResult SauverPileBarriques(PileBarriques pileBarriques);

        [OperationContract]
        BusinessResult SupprimerPileBarriquesParId(Guid pileBarriquesId);
    }
}
