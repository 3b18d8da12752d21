// Missing from the first commit, written from its callers (the manufacturing-order entry, which opens the bottling
// entry on a run to view or on a new run made from an order): the proxy of SaisieMisesBtForm, named by its type name
// as the other form proxies name theirs.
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
