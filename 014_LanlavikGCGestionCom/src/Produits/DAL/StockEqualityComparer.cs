/*
 * Treats two Stock objects as equal when DepotId, SocieteId and UniteStockId match, with the unit
 * compared ignoring case, so hashed collections see them as one entry.
 */
namespace Lanlavik.GC.GestionCom.Produits.DAL
{
    #region Namespaces

    using Lanlavik.GC.GestionCom.Stock;

    using System;
    using System.Collections.Generic;

    #endregion


    public class StockEqualityComparer : EqualityComparer<Lanlavik.GC.GestionCom.Stock.Stock>
    {
        public override bool Equals(Stock x, Stock y)
        {
            Requires.NotNull(x, nameof(x));
            Requires.NotNull(y, nameof(y));
            return GuidHelper.IsEqual(x.DepotId, y.DepotId) && GuidHelper.IsEqual(x.SocieteId, y.SocieteId) && string.Equals(x.UniteStockId, y.UniteStockId, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode(Stock obj)
        {
            Requires.NotNull(obj, nameof(obj));
            // The unit hash uses the same case-insensitive comparer as Equals, so "KG" and "kg"
            // hash alike.
            return obj.DepotId.GetHashCode() ^ obj.SocieteId.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(obj.UniteStockId);
        }
    }
}
