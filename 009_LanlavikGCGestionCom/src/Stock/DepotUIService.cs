/*
 * Supplies depots, keyed by Guid, to the session-scoped cached list base class by loading them
 * through IDepotService.ChargerListeDepots. It also adds a property that gives the Id of the first
 * depot in that list, or Guid.Empty when there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service UI pour les Depots.
    /// </summary>
    public class DepotUIService : UIServiceListeCacheBase<DepotUIService, Guid, Depot>
    {
        private static CacheDescription<Guid, Depot> DepotCacheDescription = new CacheDescription<Guid, Depot>(ObjectScope.Session); 

        protected override IEnumerable<Depot> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepots(out br);
        }

        protected override CacheDescription<Guid, Depot> GetCacheDescription()
        {
            return DepotCacheDescription;
        }

        /// <summary>
        /// Charger l'id du premier dépot de la liste
        /// </summary>
        public Guid ChargerIdPremierDepotDuDossier
        {
            // Each read calls DonnerListe again rather than storing the Id.
            get
            {
                BusinessResult br;
                var liste = DonnerListe(out br);
                // "First" means the first depot in the order DonnerListe returns them, and an
                // empty list yields Guid.Empty. The BusinessResult in br is not consulted, so only
                // the list content decides the answer.
                if (liste.Any())
                    return liste.First().Id;
                return Guid.Empty;
            }    
        }
    }
}
