// Missing from the first commit, written from its implementation (part 006 BarriqueService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IBarriqueService : IServiceBase
    {
        [OperationContract]
        List<Barrique> ChargerBarriques(out BusinessResult br);

        [OperationContract]
        List<Barrique> ChargerBarriquesAvecFiltre(BarriqueLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        Barrique ChargerBarriqueParId(Guid barriqueId, out BusinessResult br);

        [OperationContract]
        void SauverBarrique(Barrique barrique, out BusinessResult br);

        [OperationContract]
        void SupprimerBarriqueParId(Guid barriqueId, out BusinessResult br);

        [OperationContract]
        void DupliquerBarrique(Barrique barrique, List<string> codesContenantsACreer, out BusinessResult br);
    }
}
