/*
 * Supplies cuvées, keyed by Guid, to the cached list base class. ChargerListe loads them through
 * ICuveeService, and GetCacheDescription returns one static, session-scoped description.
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
    /// Service UI sur les cuvees.
    /// </summary>
    public class CuveeUIService : UIServiceListeCacheBase<CuveeUIService, Guid, Cuvee>
    {
        /// <summary>
        /// Static, so every call to GetCacheDescription hands back the same session-scoped object.
        /// </summary>
        private static CacheDescription<Guid, Cuvee> CuveeCacheDescription = new CacheDescription<Guid, Cuvee>(ObjectScope.Session); 

        protected override IEnumerable<Cuvee> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ICuveeService>.Instance.ChargerListeCuvee(out br);
        }

        protected override CacheDescription<Guid, Cuvee> GetCacheDescription()
        {
            return CuveeCacheDescription;
        }
    }
}
