// Missing from the first commit, written from its callers (part 015's bottling and disgorging views: the Initialize
// handlers of the cellar-container lookup fill ContenantFiltre): the parameters of the cellar-container lookup
// (ListeContenantsLookupModule), a container filter set to its defaults (ContenantListeLookupFilterRules.Initialiser).
namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenantListeLookupFilterUI
    {
        public ContenantListeLookupFilterUI()
        {
            ContenantFiltre = new ContenantListeLookupFilter();
            ContenantListeLookupFilterRules.Initialiser(ContenantFiltre);
        }

        public ContenantListeLookupFilter ContenantFiltre { get; set; }
    }
}
