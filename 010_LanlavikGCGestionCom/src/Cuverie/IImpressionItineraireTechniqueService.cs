// Missing from the first commit, written from its implementation (part 006 ImpressionItineraireTechniqueService): the WCF
// contract of the technical-route (ITK) print's data, which the GC server start hosts.
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Traçabilite.ItineraireTechnique;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Traçabilite.Impression
{
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionItineraireTechniqueService : IServiceBase
    {
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesVendange(List<Guid> listeMvtId, Guid profilAnalytiqueId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesMaturite(Guid lotId, Guid profilMaturiteId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesRecapOeno(List<Guid> listeContenuId);

        [OperationContract]
        BusinessResult<DataTableListeRegroupementMesures> ChargerDonneesAnalyseFermentation(List<Guid> listecontenuId, Guid profilAnalytiqueId, DateTime dateItk, decimal? pourcentageSignificatif, TypeEditionEnum typeEdition);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesIntervention(List<Guid> listeContenuId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesSortie(List<Guid> listeContenuId, Dictionary<Guid, ContenantDateDebutDateFin> contenantDateDebutDateFinParContenuId);

        [OperationContract]
        BusinessResult<FiltreItineraireTechnique> RecupererListeMvtId(Guid contenuId);

        [OperationContract]
        BusinessResult<ImpressionITKChampsUnique> ChargerDonneesChampsUnique(Guid contenuId, Guid profilAnalytique, Guid profilMaturite, DateTime dt);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesLotVendanges(Guid mvtId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesBilanCepageParcelle(int nombreDeLigne);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesRecapEntretien(List<Guid> contenuIds);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesDetailEntretien(List<Guid> contenuIds, out Dictionary<Guid, List<Guid>> dicoListeCollaborateurIdParEntretienDetailId);

        [OperationContract]
        BusinessResult<FiltreItineraireTechnique> ChargerParamsEditionITK();

        [OperationContract]
        BusinessResult EnregistrerParamsEditionITK(FiltreItineraireTechnique preferencesEditionITK);
    }
}
