using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>Vue du filtre de la liste de choix des produits (ProduitListeLookupModule).</summary>
    public class ProduitListeFilterView : EntityViewBase<ProduitListeFilter>
    {
    }
}
