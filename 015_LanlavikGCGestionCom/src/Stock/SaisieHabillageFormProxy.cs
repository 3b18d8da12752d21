// Missing from the first commit, written from its callers (the manufacturing-order entry, which opens the dressing
// entry on a dressing to view or on a new dressing made from an order): the proxy of SaisieHabillageForm. It names the
// form by its type name, as the form's code-behind is not in the build yet: while it is not, opening it refuses with
// the framework's "form not available".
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
