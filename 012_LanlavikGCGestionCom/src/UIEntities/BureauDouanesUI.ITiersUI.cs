// GC's own UI entity (Lanlavik GC client), the rest of BureauDouanesUI: it is the UI entity of a third-party list screen
// (SaisieTiersListModuleBase, part 015), holding the third party it edits.
namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class BureauDouanesUI : Lanlavik.GC.GestionCom.Tiers.ITiersUI<BureauDouanes>
    {
    }
}
