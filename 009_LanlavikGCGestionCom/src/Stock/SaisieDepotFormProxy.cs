// Missing from the first commit, written from its callers (part 015's third-party role commands (CommunTiersModule), which open the depot entry on the third party that became a depot): the proxy of GC.GestionCom.UI's SaisieDepotForm, found by its
// name, and the third party it is opened on; callers ask whether the form it opened is showing.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieDepotFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieDepotForm, GC.GestionCom.UI"; }
        }
    }
}
