// Missing from the first commit, written from its callers (the cellar-container lookup ListeContenantsLookupModule, named
// by part 015's bottling and disgorging views): the view of a container of the cellar in that lookup.
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Cuverie.Inventaire.Views
{
    public class ContenantListeView : EntityViewBase<ContenantListe>
    {
    }

    /// <summary>The view of the cellar-container lookup's parameters.</summary>
    public class ContenantListeLookupFilterUIView : EntityViewBase<ContenantListeLookupFilterUI>
    {
    }
}
