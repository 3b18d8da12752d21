// GC's own UI entity (Lanlavik GC client), the rest of VendeurUI: it is the UI entity of a third-party list screen
// (SaisieTiersListModuleBase, part 015), holding the third party it edits.
namespace Lanlavik.GC.GestionCom.Tiers.SaisieVendeur
{
    public partial class VendeurUI : Lanlavik.GC.GestionCom.Tiers.ITiersUI<Vendeur>
    {
    }
}
