// Missing from the first commit, written from their implementations (part 006 src/Entretiens/EntretienService.cs and
// ImpressionEntretienService.cs): the WCF contracts that the services implement and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Entretiens
{
    [ServiceContract]
    [StandardFaults]
    public interface IEntretienService : IServiceBase
    {
        [OperationContract]
        BusinessResult<EntretienSaisie> Charger(Guid entretienId);

        [OperationContract]
        BusinessResult<EntretienElementsEntretenu> ChargerHistoriqueEntretiensParElementsId(List<Guid> contenuIds, List<Guid> groupeContenantsIds,
            List<Guid> materielIds, List<Guid> batimentIds, DateTime dtEntretien, Guid entretienId);

        [OperationContract]
        BusinessResult<List<EntretienListe>> ChargerListeFiltree(EntretienFiltre filtre);

        [OperationContract]
        BusinessResult<List<Entretien>> ChargerListeEntretien(EntretienFiltre filtre);

        [OperationContract]
        BusinessResult<List<Entretien>> ChargerEntretiensParPdtEntretienIdEtLotId(Guid pdtEntretienId, Guid? lotId, out List<ContenuListe> listeContenus,
            out Dictionary<Guid, Guid> listeContenusFilsNonVidesParContenuEntretienId);

        [OperationContract]
        BusinessResult SupprimerEntretienSurContenuId(Guid contenuId);

        [OperationContract]
        BusinessResult<int> Sauver(Entretien entretienASauver, Guid entrepriseId, out Guid? mvtDiversId);

        [OperationContract]
        BusinessResult Supprimer(Guid entretienId);

        [OperationContract]
        BusinessResult<Contenu> DonnerContenuPereVideAvecEntretien(Contenu contenu);
    }

    [ServiceContract]
    [StandardFaults]
    public interface IImpressionEntretienService : IServiceBase
    {
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesEntretien(Guid entretienId, out List<Guid> listeCollaborateurId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesOpeEntretien(Guid entretienId, out Dictionary<Guid, List<Guid>> dicoCollaborateursIdParEntretienDetailId);

        [OperationContract]
        BusinessResult<List<Guid>> ChargerListeCollaborateurOperationEntretien(Guid entretienDetailId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesContenuEntretien(Guid entretienId, DateTime dt, CibleEntretienEnum cibleEntretien);
    }
}
