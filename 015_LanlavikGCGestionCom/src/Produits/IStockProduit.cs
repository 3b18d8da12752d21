/*
 * Exposes the depot and company ids of the current stock item.
 */
using System;

namespace Lanlavik.GC.GestionCom.Produits
{
    public interface IStockProduit
    {
        Guid CurrentItemDepotId { get; }
        Guid CurrentItemSocieteId { get; }
    }
}
