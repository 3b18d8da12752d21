// Missing from the first commit, written from its implementation (part 006 src/Analyses/StadeContenuService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [ServiceContract]
    [StandardFaults]
    public interface IStadeContenuService : IServiceBase
    {
        [OperationContract]
        BusinessResult<StadeContenu> ChargerStadeContenuADateParContenuId(DateTime dt, Guid contenuId);

        [OperationContract]
        BusinessResult<Dictionary<Guid, StadeContenu>> ChargerStadesContenusADate(DateTime dt);

        [OperationContract]
        BusinessResult SauverStadesContenus(List<StadeContenu> stadesContenus);

        [OperationContract]
        BusinessResult SupprimerStadesContenusParContenusIds(List<Guid> contenusIds);

        [OperationContract]
        BusinessResult<List<StadeContenuMvt>> ChargerHistoriqueListeStadeContenuMvt(Guid contenuId, DateTime? enDate);

        [OperationContract]
        BusinessResult<List<StadeContenuMvt>> ChargerDonneesListeStadeContenuMvtParContenuIds(List<Guid> contenuIds, DateTime enDate, out List<ContenuListe> listeContenus);

        [OperationContract]
        BusinessResult<StadeContenuMvt> ChargerStadeContenuMvtADateParContenuId(DateTime dt, Guid contenuId);

        [OperationContract]
        BusinessResult<StadeContenuMvt> ChargerStadeContenuMvtAnterieurADateParContenuId(DateTime dt, Guid contenuId);
    }
}
