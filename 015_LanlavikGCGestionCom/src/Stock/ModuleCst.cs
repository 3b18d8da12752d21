// Missing from the first commit, written from its caller (the dressing line's product lookups, HabillageDetailView.Event.cs):
// the constants the stock entry modules share.
// Chosen (no file shows it): the family filter of the entry combos keeps the products of active families.
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ModuleCst
    {
        /// <summary>The family filter of the product lookups of an entry.</summary>
        public const ProduitListeCst.FiltreFamille FiltreFamilleCombosSaisie = ProduitListeCst.FiltreFamille.Actif;
    }
}
