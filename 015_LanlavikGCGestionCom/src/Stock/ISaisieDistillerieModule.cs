/*
 * Exposes the depot and company ids of the distillery entry's current item.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ISaisieDistillerieModule
    {
        #region Propriétés
        Guid CurrentItemDepotId { get; }
        Guid CurrentItemSocieteId { get; }
        #endregion
    }
}
