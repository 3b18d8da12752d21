using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.Lookup
{
    /// <summary>Vue d'un produit de la liste de choix des produits (ProduitListeLookupModule).</summary>
    public class ProduitListeView : EntityViewBase<ProduitListe>
    {
    }
}
