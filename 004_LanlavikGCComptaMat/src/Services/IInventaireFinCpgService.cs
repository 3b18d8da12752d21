// Missing from the first commit, written from its callers (part 005's DRM print screen, before a definitive print): the
// contract of the end-of-campaign inventory check, served by InventaireFinCpgService (this part, hosted).
using System;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    [ServiceContract]
    public partial interface IInventaireFinCpgService
    {
        [OperationContract]
        BusinessResult VerifierCoherenceInventaireFinCampagne(DateTime moisDeclaration, Guid entrFiscId, bool gereCapsuleComptaMat, bool possedeModuleStocksActif);
    }
}
