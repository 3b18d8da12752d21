/*
 * Provides the Gratuite list cache, keyed by Guid: one static cache description and a loader that
 * fetches the whole list through the registered IGratuiteService.
 */
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;

namespace Lanlavik.GC.GestionCom.TPV
{
    public class GratuiteUIService : UIServiceListeCacheBase<GratuiteUIService, Guid, Gratuite>
    {
        private static CacheDescription<Guid, Gratuite> gratuiteCacheDescription =
            new CacheDescription<Guid, Gratuite>(ObjectScope.Norm);

        protected override BusinessResult<IEnumerable<Gratuite>> ChargerListe()
        {
            // Unlike the out-parameter loaders, this overload returns the outcome and the list
            // together in one BusinessResult.
            return ServiceProviderHelper<IGratuiteService>.Instance.ChargerListe();
        }

        protected override CacheDescription<Guid, Gratuite> GetCacheDescription()
        {
            return gratuiteCacheDescription;
        }
    }
}
