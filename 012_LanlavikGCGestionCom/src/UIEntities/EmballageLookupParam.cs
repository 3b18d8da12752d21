// GC's own UI entities (Lanlavik GC client), missing from the first commit and written from what part 015's packaging
// lookup and the screens that open it set and read: how a packaging is shown in the lookup (by quantity, nominal
// capacity or packaging type) and the parcel quantity the list is narrowed to.
namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    public enum ContenuLookupEnum
    {
        // named by callers; no file shows its code
        Qt = 0,
        CapaciteNominale = 1,
        Emballage = 2
    }

    public partial class EmballageLookupParam
    {
        public ContenuLookupEnum ModeContenu { get; set; }

        /// <summary>Only the packagings of this parcel quantity are offered (all when null).</summary>
        public double? QtColis { get; set; }
    }
}
