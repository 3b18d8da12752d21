// Missing from the first commit, written from its implementation (part 006 src/FicheInfo/FicheInfoService.cs): the WCF contract
// of the info-sheet service that the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.FicheInfo
{
    [ServiceContract]
    [StandardFaults]
    public interface IFicheInfoService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<ContenuListeFicheInfo>> ChargerContenusListesFicheInfo(List<ContenuListe> listeContenus, DateTime dt);

        [OperationContract]
        FicheInfoDonnees ChargerDonneesFicheInfo(FicheInfoDonneesAChargerEnum donneesACharger, Guid contenuId, DateTime? enDate, int? nbrEnregistrementsMax, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<Traça>> ChargerDonneesGraphiques(Guid contenuId);

        [OperationContract]
        BusinessResult<List<Entretien>> ChargerDonneesListeEntretiens(Guid contenuId, DateTime? enDate);

        [OperationContract]
        RegroupementMesureHistoriques ChargerDonneesListeAnalyses(Guid contenuId, DateTime? enDate, out BusinessResult br);

        [OperationContract]
        List<RegroupementMesureHistoriques> ChargerDonneesListeFermentations(Guid contenuId, DateTime? enDate, out BusinessResult br);

        [OperationContract]
        BusinessResult<Degustation> ChargerDonneesDerniereDegustation(Guid contenuId, DateTime? enDate);

        [OperationContract]
        List<Operation> ChargerDonneesListeOperations(Guid contenuId, DateTime? enDate, int? nbrEnregistrementsMax, out BusinessResult br);

        [OperationContract]
        BusinessResult<List<StadeContenuMvt>> ChargerDonneesListeStadeContenuMvts(Guid contenuId, DateTime? enDate);

        [OperationContract]
        BusinessResult<List<MvtStockGC>> ChargerDonneesListeMvtsStocksGCParContenuId(Guid contenuId, DateTime dtMin, DateTime dtMax);

        [OperationContract]
        BusinessResult ModifierContenu(ContenuListe contenu, DateTime dt);
    }
}
