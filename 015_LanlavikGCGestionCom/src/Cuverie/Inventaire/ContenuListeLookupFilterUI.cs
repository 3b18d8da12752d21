// Missing from the first commit, written from its callers (part 015's stock entry screens and document interop: the
// Initialize handlers of the cellar-content lookup fill ContenuFiltre): the parameters of the cellar-content lookup
// (ListeContenusLookupModule), a content-lines filter set to its defaults (ContenuListeLookupFilterRules.Initialiser)
// with its container filter set to its own (ContenantListeLookupFilterRules.Initialiser).
namespace Lanlavik.GC.Cuverie.Inventaire
{
    public partial class ContenuListeLookupFilterUI
    {
        public ContenuListeLookupFilterUI()
        {
            ContenuFiltre = new ContenuListeLookupFilter { ContenantFiltre = new ContenantListeLookupFilter() };
            ContenantListeLookupFilterRules.Initialiser(ContenuFiltre.ContenantFiltre);
            ContenuListeLookupFilterRules.Initialiser(ContenuFiltre);
        }

        public ContenuListeLookupFilter ContenuFiltre { get; set; }
    }
}
