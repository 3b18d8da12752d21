// Missing from the first commit, written from its implementation (part 006 src/Interventions/ImpressionInterventionService.cs): the WCF
// contract of the intervention prints that the service implements and the GC server start hosts.
using System;
using System.Data;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.Cuverie.Interventions
{
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionInterventionService : IServiceBase
    {
        [OperationContract]
        DataTable ChargerImpressionIntervention(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionAssemblageOrigine(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionAssemblageDestination(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionPerte(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionEntetePerte(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionInventaireDepart(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionTransfert(Guid interventionId, bool estEnOrigine, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionRemplissage(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionSortie(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionEnteteSortie(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionLotVendange(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionOperationAvecMouvement(Guid interventionId, bool estEnOrigine, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionAssemblage(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionEnteteOperationSansMouvement(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionOperationDetailsSansMouvement(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        DataTable ChargerImpressionEcart(Guid interventionId, out BusinessResult erreurImpression);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionFonteSucre(Guid interventionId, DateTime dt);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionArticleSucre(Guid interventionId);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionPdtObtenu(Guid interventionId, DateTime dt);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionDegorgement(Guid interventionId, DateTime dt);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionChaptalisation(Guid interventionId);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionChaptalisationSucreLiqueur(Guid interventionId);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionMCR(Guid interventionId);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionMatieresSeches(Guid interventionId);
    }
}
