// Missing from the first commit, written from its caller (part 015's RepreFiscLookupModale, which opens the fiscal
// representatives window on a new representative and reads back the one saved): the modal opening of that window.
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieRepresentantsFiscauxFormProxy
    {
        /// <summary>Shows the window on the given representative, which it fills in (its id once saved).</summary>
        public DialogResult ShowDialog(RepresentantFiscal representantFiscal)
        {
            return GetSpecificDialogResult(base.ShowDialog(representantFiscal));
        }
    }
}
