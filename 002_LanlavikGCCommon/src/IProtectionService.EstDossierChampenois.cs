// Missing from the first commit, written from its callers (the wine/alcohol record, the harvest entry, the wine families):
// the contract member of ProtectionService.EstDossierChampenois (the service holds it), so that the clients ask it.
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public partial interface IProtectionService
    {
        [OperationContract]
        BusinessResult<bool> EstDossierChampenois();
    }
}
