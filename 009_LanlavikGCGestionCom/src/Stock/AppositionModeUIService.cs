/*
 * Supplies the apposition modes, keyed by string, to the cached list base class. It does this
 * through two overrides: ChargerListe fetches the modes from the stock fixed-parameters service,
 * and GetCacheDescription returns a single application-scoped description.
 */
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Service UI pour les AppositionModes
    /// </summary>
    public class AppositionModeUIService : UIServiceListeCacheBase<AppositionModeUIService, string, AppositionMode>
    {
        /// <summary>
        /// Static, so every instance returns the same description object, and its scope is
        /// Application rather than Session.
        /// </summary>
        private static CacheDescription<string, AppositionMode> AppositionModeCacheDescription = new CacheDescription<string, AppositionMode>(ObjectScope.Application);

        protected override IEnumerable<AppositionMode> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<IStockParamFixeService>.Instance.ChargerListeAppositionMode(out br);
        }

        protected override CacheDescription<string, AppositionMode> GetCacheDescription()
        {
            return AppositionModeCacheDescription;
        }
    }
}
