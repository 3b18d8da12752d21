/*
 * Feeds the default depot locations, keyed by Guid, to the cached list base class. ChargerListe
 * fetches them from IEmplacementService.ListeEmplacementParDefaut, and GetCacheDescription returns
 * one session-scoped description.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service UI EmplacementDepotDefaut.
    /// </summary>
    public class EmplacementDepotDefautUIService : UIServiceListeCacheBase<EmplacementDepotDefautUIService, Guid, EmplacementDepotDefaut>
    {
        /// <summary>
        /// Static and shared by all instances, so the same description is returned on every call.
        /// </summary>
        private static CacheDescription<Guid, EmplacementDepotDefaut> emplacementDepotDefautCacheDescription = new CacheDescription<Guid, EmplacementDepotDefaut>(ObjectScope.Session); 

        protected override IEnumerable<EmplacementDepotDefaut> ChargerListe(out BusinessResult br)
        {
             return ServiceProviderHelper<IEmplacementService>.Instance.ListeEmplacementParDefaut(out br);
        }

        protected override CacheDescription<Guid, EmplacementDepotDefaut> GetCacheDescription()
        {
            return emplacementDepotDefautCacheDescription;
        }
    }
}
