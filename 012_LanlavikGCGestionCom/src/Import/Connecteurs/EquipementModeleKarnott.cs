// GC's own entity (Lanlavik GC client), missing from the first commit, written from its callers (part 009's KarnottUIRules and
// its cache provider, part 015's equipment-model lookup): a Karnott equipment model as the GC shows it, keyed by its Karnott id.
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public partial class EquipementModeleKarnott
    {
        [Key]
        public int Id { get; set; }

        public string Modele { get; set; }

        public string Type { get; set; }
    }
}
