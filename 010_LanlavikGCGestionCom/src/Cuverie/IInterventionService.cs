// Missing from the first commit, written from its implementation (part 006 src/Interventions/InterventionService*.cs) and the
// calls its clients make (part 015 mise-bt, degorging, harvest modules): the WCF contract that the service implements and the GC
// server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface IInterventionService : IServiceBase
    {
        [OperationContract]
        BusinessResult<DonneesRetourIntervention> SauverIntervention(Intervention intervention, DonneesAnnexesIntervention donneesAnnexesIntervention);

        [OperationContract]
        Intervention ChargerInterventionParId(Guid interventionId, InterventionInfosAChargerEnum interventionInfosACharger, out List<ContenuListe> listeContenus, out BusinessResult br);

        [OperationContract]
        Intervention ChargerInterventionParMouvementId(Guid mvtId, InterventionInfosAChargerEnum interventionInfosACharger, out List<ContenuListe> listeContenus, out BusinessResult br);

        [OperationContract]
        List<Intervention> ChargerInterventionsAvecFiltre(InterventionLookupFilter filtre, InterventionInfosAChargerEnum interventionInfosACharger, out BusinessResult br);

        [OperationContract]
        BusinessResult<DateTime?> ChargerDatePremiereIntervention();

        [OperationContract]
        BusinessResult<Guid> ChargerInterventionIdParMiseBtId(Guid miseBtId);

        [OperationContract]
        BusinessResult<List<Guid>> ChargerMiseBtIdParInterventionId(List<Guid> listeIdInterventionsASupprimer);

        [OperationContract]
        void SupprimerInterventionParId(Guid interventionId, Guid mvtId, out List<Intervention> listeInterventionsASupprimer, out BusinessResult br);

        [OperationContract]
        void SupprimerPlusieursInterventionsParIds(List<Guid> interventionIds, out BusinessResult br);
    }
}
