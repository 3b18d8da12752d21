// Missing from the first commit, written from its callers (part 015's customer record, which refuses to delete a customer while the customer work screen is showing): the proxy of GC.GestionCom.UI's TravauxClientForm, found by its
// name; the callers ask whether the form it opened is showing.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    public partial class TravauxClientFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.TravauxClientForm, GC.GestionCom.UI"; }
        }
    }
}
