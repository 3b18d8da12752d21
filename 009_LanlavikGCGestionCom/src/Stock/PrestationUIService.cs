/*
 * Gives its base list-cache class a shared, session-scoped cache description and a loader that
 * returns the prestations, keyed by string, from ITravailAFaconService as a typed result.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class PrestationUIService : UIServiceListeCacheBase<PrestationUIService, string, Prestation>
    {
        private static CacheDescription<string, Prestation> PrestationCacheDescription = new CacheDescription<string, Prestation>(ComponentModel.ObjectScope.Session);

        protected override BusinessResult<IEnumerable<Prestation>> ChargerListe()
        {
            return ServiceProviderHelper<ITravailAFaconService>.Instance.ChargerListePrestation();
        }

        protected override CacheDescription<string, Prestation> GetCacheDescription()
        {
            return PrestationCacheDescription;
        }
    }
}
