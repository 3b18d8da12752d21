/*
 * Gives its base list-cache class a shared, session-scoped cache description and a loader that
 * reads the stock movement natures, keyed by string, from IStockParamFixeService.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class MvtStockNatureUIService : UIServiceListeCacheBase<MvtStockNatureUIService, string, MvtStockNature>
    {
        private static CacheDescription<string, MvtStockNature> MvtStockNatureCacheDescription = new CacheDescription<string, MvtStockNature>(ComponentModel.ObjectScope.Session);

         protected override IEnumerable<MvtStockNature> ChargerListe(out BusinessResult br)
        {
            // The service fills br directly, so its status passes to the caller unchanged.
            return ServiceProviderHelper<IStockParamFixeService>.Instance.ChargerListeMvtStockNature(out br);
        }

        protected override CacheDescription<string, MvtStockNature> GetCacheDescription()
        {
            return MvtStockNatureCacheDescription;
        }
    }
}
