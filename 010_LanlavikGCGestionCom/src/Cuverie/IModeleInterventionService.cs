// Missing from the first commit, written from its implementation (part 006 ModeleInterventionService.cs): the WCF
// contract that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface IModeleInterventionService : IServiceBase
    {
        [OperationContract]
        ModeleIntervention ChargerModeleInterventionParId(Guid modeleInterventionId, out BusinessResult br);

        [OperationContract]
        List<ModeleIntervention> ChargerModelesInterventions(out BusinessResult br);

        [OperationContract]
        List<ModeleIntervention> ChargerModelesInterventionsAvecFiltre(ModeleInterventionLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SauverModeleIntervention(ModeleIntervention modeleIntervention, out BusinessResult br);

        [OperationContract]
        void SupprimerModeleInterventionParId(Guid modeleInterventionId, out BusinessResult br);
    }
}
