// Missing from the first commit, written from its implementation (part 006 AnalyseService.cs): the WCF contract that the
// service implements and the GC server start hosts.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [ServiceContract]
    [StandardFaults]
    public interface IAnalyseService : IServiceBase
    {
        [OperationContract]
        Analyse ChargerAnalyseParId(Guid analyseId, AnalyseInfosAChargerEnum analyseInfosACharger, out List<ContenuListe> contenusListes, out List<Guid> critereMesureIds, out List<GroupeMesures> groupesMesuresMesuresADeltaPrecedentes, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        Fermentation ChargerFermentationParId(Guid fermentationId, AnalyseInfosAChargerEnum analyseInfosACharger, out List<ContenuListe> contenusListes, out List<Guid> critereMesureIds, out List<GroupeMesures> groupesMesuresMesuresADeltaPrecedentes, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult<Degustation> ChargerDegustationParId(Guid degustationId, out ContenuListe contenuListe);

        [OperationContract]
        BusinessResult<DegustationListe> ChargerDegustationListeParId(Guid degustationId);

        [OperationContract]
        BusinessResult<Degustation> ChargerDerniereDegustationParContenuIds(List<Guid> listeContenuIds, DateTime? enDate);

        [OperationContract]
        List<Analyse> ChargerAnalysesAvecFiltre(AnalyseLookupFilter filtre, AnalyseInfosAChargerEnum analyseInfosACharger, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        List<Fermentation> ChargerFermentationsAvecFiltre(FermentationLookupFilter filtre, AnalyseInfosAChargerEnum analyseInfosACharger, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult<List<Degustation>> ChargerDegustationsAvecFiltre(DegustationLookupFilter filtre);

        [OperationContract]
        BusinessResult<List<DegustationListe>> ChargerDegustationListesAvecFiltre(DegustationLookupFilter filtre, out List<ContenuListe> contenuListes);

        [OperationContract]
        void SauverAnalyse(Analyse analyse, List<StadeContenu> stadesContenu, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        void SauverAnalyses(List<Analyse> analyses, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        void SauverFermentation(Fermentation fermentation, List<StadeContenu> stadesContenu, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult SauverDegustation(Degustation degustation, List<StadeContenu> stadesContenu);

        [OperationContract]
        BusinessResult SupprimerAnalyseSurIntervention(Guid analyseId, Guid interventionId);

        [OperationContract]
        void SupprimerAnalyseParId(Guid analyseId, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult SupprimerAnalysesParIds(List<Guid> analysesIdsASupprimer);

        [OperationContract]
        BusinessResult SupprimerAnalysesParLotVendangeId(Guid lotVendangeId);

        [OperationContract]
        BusinessResult SupprimerDegustationParId(Guid degustationId);

        [OperationContract]
        void SupprimerFermentationParId(Guid fermentationId, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult<List<GroupeMesures>> ChargerGroupesMesuresFermentationsParContenuId(Guid contenuId, out ContenuListe contenuListe, out List<StadeContenu> stadeContenus);

        [OperationContract]
        void SupprimerTouteReferenceAuContenuParContenuId(Guid contenuId, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        List<GroupeMesures> DonnerGroupesMesuresMesuresPrecedentesParGroupesMesuresCriteresMesuresIds(IEnumerable<GroupeMesures> groupesMesures, IEnumerable<Guid> criteresMesuresIds, bool inclureContenusAscendantsSignificatifs, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult SauverGroupesMesuresFermentation(List<GroupeMesures> groupesMesuresAjoutes, List<GroupeMesures> groupesMesuresModifies, List<Guid> idsGroupesMesuresSupprimes, List<StadeContenu> stadesContenu);

        [OperationContract]
        List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(IEnumerable<Guid> contenuIds, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesMesuresCalculeesParContenuIds(IEnumerable<Guid> contenuIds, DateTime dtDeCalcul, double pourcentageMinimum, IEnumerable<Guid> listeCriteresMesuresIds, bool mesuresAnalyse, bool mesuresDegustation, bool mesuresFermentation, out Lanlavik.Data.BusinessResult br);

        [OperationContract]
        List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesParContenuIdsEtFiltre(IEnumerable<Guid> listeContenuIds, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs, out  Lanlavik.Data.BusinessResult br);

        [OperationContract]
        BusinessResult<Analyse> ChargerAnalyseParMvtId(Guid mvtId);

        [OperationContract]
        BusinessResult<int?> DonnerNrInterventionPourAnalyseId(Guid analyseId);
    }
}
