// Missing from the first commit, written from its implementation (SynchronisationERPService.cs): the WCF contract that the
// service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    [ServiceContract]
    [StandardFaults]
    public interface ISynchronisationERPService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ElementsSynchro> ChargerListeSynchroCuveElement(DateTime? dateDebutSynchro);

        [OperationContract]
        BusinessResult<Guid> SynchroniserMouvements(List<SynchroCuveElement> listeSynchroCuveElement, List<NotificationSynchro> listeNotifications, bool estRegistreDeCave);

        [OperationContract]
        BusinessResult<bool> ExisterMouvementsASynchroniser(out bool existeMouvementASupprimer);

        [OperationContract]
        BusinessResult<Dictionary<Guid, Guid>> ChargerCoupleInterventionIdMvtIdASupprimer();

        [OperationContract]
        BusinessResult SupprimerAncienEnregistrement();

        [OperationContract]
        BusinessResult PasserMvtAnterieurEnNSYNC(DateTime dateDebutSynchro);
    }
}
