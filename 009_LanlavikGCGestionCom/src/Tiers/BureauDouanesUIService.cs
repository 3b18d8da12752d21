/*
 * Caches BureauDouanes entries by Guid for the connection scope. ChargerListe builds a permissive
 * TiersFiltre and returns the service result unchanged.
 */
using System;
using System.Collections.Generic;
using CFGIP.General.Contracts;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class BureauDouanesUIService : UIServiceListeCacheBase<BureauDouanesUIService, Guid, BureauDouanes>
    {

        #region Override
        /// <summary>
        /// <see cref="UIAncServiceCacheBase{TObject,TKey,TValue}.GetCacheDescription"/>
        /// </summary>
        protected override CacheDescription<Guid, BureauDouanes> GetCacheDescription()
        {
            return _bureauDouanesCacheDescription;
        }
        /// <summary>
        /// <see cref="UIServiceListeBase{TObject,TKey,TValue}.ChargerListe"/>
        /// </summary>
        protected override BusinessResult<IEnumerable<BureauDouanes>> ChargerListe()
        {
            // Both flags are set, so unusable and non-visible entries are loaded into the cache as
            // well as active ones.
            var filtreTiers = new TiersFiltre()
                              {
                                  PrendreInutilisables = true,
                                  PrendreNonVisibles = true

                              };
            // A failed service result passes straight to the cache base. No empty list is
            // substituted for it.
            return ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanesAvecFiltre(filtreTiers);
        }
        #endregion Override

        /// <summary>
        /// This description uses connection scope, unlike the session scope of the referential
        /// BureauDouanes cache.
        /// </summary>
        private static CacheDescription<Guid, BureauDouanes> _bureauDouanesCacheDescription = new CacheDescription<Guid, BureauDouanes>(ObjectScope.Connection);
    }
}
