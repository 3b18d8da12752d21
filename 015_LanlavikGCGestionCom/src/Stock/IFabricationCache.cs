/*
 * Gives fabrication code one place to reach the interop, product, ComptaMat parameter, stock and
 * tiers data providers. Only getters are declared, so callers cannot replace a provider through
 * this interface.
 */
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IFabricationCache
    {
        #region Proprietes

        InteropDataProvider InteropDataProvider { get; }
        ProduitDataProvider ProduitDataProvider { get; }
        ParametreComptaMatDataProvider ParametreComptaMatDataProvider { get; }
        StockDataProvider StockDataProvider { get; }
        TiersDataProvider TiersDataProvider { get; }
        #endregion
    }
}
