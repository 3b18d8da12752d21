// Missing from the first commit, written from its implementation (part 006 ImportDonneesService.cs): the WCF contract
// that the service implements and the GC server start hosts.
using Lanlavik.Data;
using Lanlavik.GC.Entities.Common;
using Lanlavik.ServiceModel;
using System.ServiceModel;

namespace Lanlavik.GC.Cuverie.Import
{
    [ServiceContract]
    [StandardFaults]
    public interface IImportDonneesService : IServiceBase
    {
        [OperationContract]
        BusinessResult<ParamImportDonnees> ObtenirStatutImportDonnees();

        [OperationContract]
        BusinessResult EnregistrerStatutImportParam(bool estRealise);

        [OperationContract]
        BusinessResult EnregistrerStatutImportVinAlcOuHisto(bool estRealise);

        [OperationContract]
        BusinessResult EnregistrerStatutImportIntrants(bool estRealise);
    }
}
