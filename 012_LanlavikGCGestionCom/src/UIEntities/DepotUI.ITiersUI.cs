// GC's own UI entity (Lanlavik GC client), the rest of DepotUI: it is the UI entity of a third-party list screen
// (SaisieTiersListModuleBase, part 015: the depot entry SaisieDepotModule), holding the depot it edits.
namespace Lanlavik.GC.GestionCom.Stock.SaisieDepot
{
    public partial class DepotUI : Lanlavik.GC.GestionCom.Tiers.ITiersUI<Lanlavik.GC.GestionCom.Stock.Depot>
    {
    }
}
