// GC's own UI entity (Lanlavik GC client): a production town of the invoicing company, as its entry screen lists it
// (EntrepriseFacturanteUI.CommunesProduction), written from what the screen reads and writes: the town itself.
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class CommuneProductionUI
    {
        public CommuneProduction CommuneProduction { get; set; }
    }
}
