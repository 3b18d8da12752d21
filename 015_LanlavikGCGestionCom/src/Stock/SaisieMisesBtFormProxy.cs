// Missing from the first commit, written from its callers (the manufacturing-order entry, which opens the bottling
// entry on a run to view or on a new run made from an order): the proxy of SaisieMisesBtForm. It names the form by its
// type name, as the form's code-behind is not in the build yet: while it is not, opening it refuses with the
// framework's "form not available".
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieMisesBtFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieMisesBtForm, GC.GestionCom.UI"; }
        }
    }
}
