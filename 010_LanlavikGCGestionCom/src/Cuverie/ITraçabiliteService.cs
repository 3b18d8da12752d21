// Missing from the first commit, written from its implementation (part 006 src/Traçabilite/TraçabiliteService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Entretiens;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    [ServiceContract]
    [StandardFaults]
    public interface ITraçabiliteService : IServiceBase
    {
        [OperationContract]
        BusinessResult<Traça> ChargerAscendanceComplete(Guid contenuId);

        [OperationContract]
        BusinessResult<Traça> ChargerAscendancePartielle(Guid contenuId, int? profondeur);

        [OperationContract]
        BusinessResult<Traça> ChargerAscendancePartielleAvecMouvements(ParamChargementTraca paramChargementTraca);

        [OperationContract]
        BusinessResult<Traça> ChargerDescendanceComplete(Guid contenuId);

        [OperationContract]
        BusinessResult<Traça> ChargerDescendancePartielle(Guid contenuId, int? profondeur);

        [OperationContract]
        BusinessResult<Traça> ChargerDescendancePartielleAvecMouvements(ParamChargementTraca paramChargementTraca);

        [OperationContract]
        void AjouterTraçabilite(List<Contenu> listeContenus, List<Arc> listeArcs, out BusinessResult br);

        [OperationContract]
        BusinessResult<Traça> ChargerTraçabiliteParMouvementId(Guid mvtId);

        [OperationContract]
        DateTime? DonnerDateVidageContenu(Guid contenuId, out BusinessResult br);

        [OperationContract]
        bool IndiquerSiUnContenuAUneDescendance(Guid contenuId, out BusinessResult br);

        [OperationContract]
        List<Contenu> DonnerContenusAscendantsHomogene(Guid contenuOrigineId, decimal pourcentageSignificatif, bool unSeulContenuParGroupeContenants, out BusinessResult br);

        [OperationContract]
        List<Contenu> DonnerContenusAscendantsSignificatifs(Guid contenuOrigineId, decimal pourcentageSignificatif, bool unSeulContenuParGroupeContenants, out BusinessResult br);

        [OperationContract]
        BusinessResult<DateTime> DonnerDateVidagePlusAncienne(List<Guid> listeContenuId);

        [OperationContract]
        BusinessResult<DateTime> DonnerDateCreationPlusRecente(List<Guid> listeContenuId);

        [OperationContract]
        BusinessResult<Guid> DonnerApportVendangeContenuIdPourMvtId(Guid mvtId);
    }
}
