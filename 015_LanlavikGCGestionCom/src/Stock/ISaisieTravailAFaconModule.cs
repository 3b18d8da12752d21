/*
 * Serves the façon work entry screen: the emplacements of a given depot, the current depot and
 * company ids, whether a Condi is logé, and the entry mode.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ISaisieTravailAFaconModule
    {
        List<Emplacement> ListeEmplacement(Guid depotId);
        #region Proprietes
        Guid CurrentItemDepotId { get; }
        Guid CurrentItemSocieteId { get; }
        bool EstCondiLoge(Guid? condiId);
        ModeSaisieTravailFaconEnum ModeSaisieTravailFacon { get; }
        #endregion
    }
}
