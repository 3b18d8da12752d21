// Stands in for the maker's parameters of the titles' lookup (Lanlavik.CFGIP.General.Tiers.Lookup.TitreLookupParam):
// whether the lookup offers to open the entry of a new title (its callers set it when the lookup opens on a record's title).
namespace Lanlavik.CFGIP.General.Tiers.Lookup
{
    public class TitreLookupParam
    {
        public bool AfficherSaisieTitre { get; set; }
    }
}
