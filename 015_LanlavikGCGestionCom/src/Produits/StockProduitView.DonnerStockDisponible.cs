// Missing from the first commit, written from its callers (the declassification and contract-work entries of 015, which ask
// a product's available stock without naming a location): the stock available with no location given.
namespace Lanlavik.GC.GestionCom.Produits
{
    public partial class StockProduitView
    {
        /// <summary>Le stock disponible du produit, sans emplacement de stockage.</summary>
        public double? DonnerStockDisponible()
        {
            return DonnerStockDisponible(null);
        }
    }
}
