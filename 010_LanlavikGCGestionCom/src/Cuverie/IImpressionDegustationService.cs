// Missing from the first commit, written from its implementation (part 006 ImpressionDegustationService.cs): the WCF
// contract that the service implements and the GC server start hosts.
using System;
using System.Data;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.Analyses
{
    [ServiceContract]
    [StandardFaults]
    public interface IImpressionDegustationService : IServiceBase
    {
        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionCriteresDegustation(Guid profilDegustationId, TypeCritereMesureEnum typeCritere);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionDegustation(Guid degustationId, DateTime dt);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionMesuresDegustation(Guid degustationId, TypeCritereMesureEnum typeCritere);

        [OperationContract]
        BusinessResult<DataTable> ChargerImpressionDegustateurs(Guid degustationId);
    }
}
