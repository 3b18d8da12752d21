// Missing from the first commit, written from its callers (the manufacturing-order entry, which opens the dressing
// entry on a dressing to view or on a new dressing made from an order): the proxy of SaisieHabillageForm, named by its
// type name as the other form proxies name theirs.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieHabillageFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Stock.SaisieHabillageForm, GC.GestionCom.UI"; }
        }
    }
}
