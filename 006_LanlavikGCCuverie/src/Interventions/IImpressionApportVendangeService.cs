// Missing from the first commit, written from its implementation (ImpressionApportVendangeService): the WCF contract of the
// grape-delivery print, which the GC server start hosts.
using System;
using System.Data;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions.Impression;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionApportVendangeService : IServiceBase
    {
        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesApport(Guid? interventionId, Guid profilAnalytiqueId, FiltreImpressionApportVendange filtre);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesParcelle(Guid? interventionId, Guid? lotId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesLotVendanges(FiltreImpressionApportVendange filtre, Guid? contenantId);

        [OperationContract]
        BusinessResult<DataTable> ChargerDonneesCuve(FiltreImpressionApportVendange filtre);

        [OperationContract]
        BusinessResult<ImpressionApportVendangeChampUnique> ChargerDonneesChampsUnique(Guid profilAnalytiqueId);
    }
}
