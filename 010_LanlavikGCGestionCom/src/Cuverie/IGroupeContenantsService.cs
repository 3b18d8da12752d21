// Missing from the first commit, written from its implementation (part 006 GroupeContenantsService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Rules;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Parametres
{
    [ServiceContract]
    [StandardFaults]
    public interface IGroupeContenantsService : IServiceBase
    {
        [OperationContract]
        void SauverGroupeContenantEtComposition(GroupeContenants groupeContenants, CompositionGroupeContenantsEnDate composition, out BusinessResult br);

        [OperationContract]
        List<Guid> ChargerContenantsIdsAppartenantAUnGroupeEnDate(DateTime dt, TypeContenantEnum typeContenantId, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<GroupeContenants>> ChargerGroupesContenantsParIds(IEnumerable<Guid> groupesContenantsIds);

        [OperationContract]
        GroupeContenants ChargerGroupeContenantsParId(Guid groupeContenantsId, out BusinessResult br);

        [OperationContract]
        List<GroupeContenants> ChargerGroupesContenants(out BusinessResult br);

        [OperationContract]
        List<GroupeContenants> ChargerGroupesContenantsAvecFiltre(GroupeContenantsLookupFilter filtre, out BusinessResult br);

        [OperationContract]
        void SupprimerGroupeContenantsParId(Guid groupeContenantsId, out BusinessResult br);

        [OperationContract]
        void SauverGroupeContenants(GroupeContenants groupeContenants, BusinessResult br);

        [OperationContract]
        CompositionGroupeContenantsEnDate ChargerCompositionGroupeContenantsEnDate(Guid groupeContenantsId, DateTime dt, out BusinessResult br);

        [OperationContract]
        bool ContenantAppartientAUnGroupe(Guid contenantId, out BusinessResult br);

        [OperationContract]
        bool ContenantAppartientAUnGroupeEnDate(Guid contenantId, DateTime dt, out GroupeContenants groupeContenants, out BusinessResult br);

        [OperationContract]
        void DegrouperContenantEnDate(Guid contenantId, DateTime dt, out BusinessResult br);

        [OperationContract]
        List<DateTime> DonnerDatesCompositionsParGroupeContenantsId(Guid groupeContenantsId, out BusinessResult br);
    }
}
