// Missing from the first commit, written from its caller (part 015's FamTiersLookupModule, which opens the third-party
// families window and reads back the id of the family saved): the proxy of GC.GestionCom.UI's SaisieFamilleTiersForm.
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieFamilleTiersFormProxy : UIFormProxyBase
    {
        protected override string FormTypeName
        {
            get { return "Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiersForm, GC.GestionCom.UI"; }
        }

        /// <summary>Shows the families window; the id of the family saved comes back in identifiant.</summary>
        public DialogResult ShowDialog(IdentifiantLookup identifiant)
        {
            return GetSpecificDialogResult(base.ShowDialog(identifiant));
        }
    }
}
