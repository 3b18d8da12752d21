// GC's own UI entity (Lanlavik GC client), missing from the first commit and written from what part 015's connector
// rules and its homonym lookup set and read: one partner of the GC whose code a received partner shares (code, label).
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Lookup
{
    public partial class CorrespondanceTiersConnecteurHomonymieUI
    {
        public string Code { get; set; }
        public string Libelle { get; set; }
    }
}
