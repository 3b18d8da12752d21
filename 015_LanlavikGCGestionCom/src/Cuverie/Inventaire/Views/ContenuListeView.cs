// Missing from the first commit, written from its callers (the cellar-content lookup ListeContenusLookupModule, named by
// part 015's stock views and document interop): the view of a content line of the cellar in that lookup.
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.Cuverie.Inventaire.Views
{
    public class ContenuListeView : EntityViewBase<ContenuListe>
    {
    }

    /// <summary>The view of the cellar-content lookup's parameters.</summary>
    public class ContenuListeLookupFilterUIView : EntityViewBase<ContenuListeLookupFilterUI>
    {
    }
}
