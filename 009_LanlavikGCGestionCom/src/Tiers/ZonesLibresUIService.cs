/*
 * Supplies the value lists of free tiers zones, keyed by Guid, to the session-scoped cached list
 * base class. It overrides the BusinessResult form of ChargerListe and builds its result from
 * IParamGenTiersService.ChargerZonesLibresListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur la liste des zones libre.
    /// </summary>
    public class ZonesLibresUIService : UIServiceListeCacheBase<ZonesLibresUIService, Guid, TiersZoneLibreListeValeur>
    {
        private static CacheDescription<Guid, TiersZoneLibreListeValeur> zonesLibresListeCacheDescription = new CacheDescription<Guid, TiersZoneLibreListeValeur>(ObjectScope.Session); 

        protected override CacheDescription<Guid, TiersZoneLibreListeValeur> GetCacheDescription()
        {
            return zonesLibresListeCacheDescription;
        }

        protected override BusinessResult<IEnumerable<TiersZoneLibreListeValeur>> ChargerListe()
        {
            var retour = new BusinessResult<IEnumerable<TiersZoneLibreListeValeur>>();
            var retVal = ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerZonesLibresListe();
            // Only Value is taken from retVal, and only when the call succeeded and returned a
            // list. ToList copies it into a List, and retVal's messages are not merged into
            // retour.
            if(retVal.IsSuccess && retVal.Value != null) retour.Value = retVal.Value.ToList();
            return retour;
        }
    }
}
