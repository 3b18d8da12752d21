// Missing from the first commit, written from its callers (part 015's supplier record, which refuses to delete a supplier while the supplier work screen is showing): the proxy of GC.GestionCom.UI's TravauxFournisseurForm, found by its
// name; the callers ask whether the form it opened is showing.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur
{
    public partial class TravauxFournisseurFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur.TravauxFournisseurForm, GC.GestionCom.UI"; }
        }
    }
}
