// GC's own proxy (Lanlavik GC client), missing from the first commit, written from its caller (part 015's interop manager
// of the customer's standard recovery, which opens it from the native side): the proxy of part 015's third-party import
// wizard, found by its name when it is opened (that form stays out of the build for now: opening it then says so).
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Import.Tiers
{
    public partial class AssistantImportTiersFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Import.Tiers.AssistantImportTiersForm, GC.GestionCom.UI"; }
        }
    }
}
