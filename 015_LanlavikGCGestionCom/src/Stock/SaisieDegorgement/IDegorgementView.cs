/*
 * Exposes the stock product view that the disgorging entry works on.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    using Lanlavik.GC.GestionCom.Produits;

    public interface IDegorgementView
    {
        #region Proprietes

        StockProduitView Produit { get; }
        #endregion
    }
}
