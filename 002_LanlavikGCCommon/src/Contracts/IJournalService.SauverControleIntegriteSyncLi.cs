// Missing from the first commit, written from its caller (part 009's SynchroSaisieDecentraliseeInteropService, which
// secures the decentralised-entry synchronisation lines the native side sends): the journal contract's operations that
// save an integrity record of a synchronisation line and of a synchronisation header.
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers.Integrite;

namespace Lanlavik.GC.Common
{
    public partial interface IJournalService
    {
        [OperationContract]
        BusinessResult SauverControleIntegriteSyncLi(ControleIntegriteSyncLi controleIntegriteSyncLi);

        [OperationContract]
        BusinessResult SauverControleIntegriteSyncEn(ControleIntegriteSyncEn controleIntegriteSyncEn);
    }
}
