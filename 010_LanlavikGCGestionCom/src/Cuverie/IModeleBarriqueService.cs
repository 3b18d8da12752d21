// Missing from the first commit, written from its implementation (part 006 ModeleBarriqueService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IModeleBarriqueService : IServiceBase
    {
        [OperationContract]
        List<ModeleBarrique> ChargerModelesBarriques(out BusinessResult br);

        [OperationContract]
        List<ModeleBarrique> ChargerModelesBarriquesAvecFiltre(ModeleBarriqueLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        ModeleBarrique ChargerModeleBarriqueParId(Guid modeleBarriqueId, out BusinessResult br);

        [OperationContract]
        void SauverModeleBarrique(ModeleBarrique modeleBarrique, out BusinessResult br);

        [OperationContract]
        void SupprimerModeleBarriqueParId(Guid modeleBarriqueId, out BusinessResult br);
    }
}
