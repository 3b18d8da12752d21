/*
 * Gives its base list-cache class a shared, session-scoped cache description and a loader that
 * reads every Manipulation from IManipulationService.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock
{
    public class ManipulationUIService : UIServiceListeCacheBase<ManipulationUIService, string, Manipulation>
    {
        private static CacheDescription<string, Manipulation> ManipulationCacheDescription = new CacheDescription<string, Manipulation>(ComponentModel.ObjectScope.Session);

        protected override IEnumerable<Manipulation> ChargerListe(out BusinessResult br)
        {
            BusinessResult<List<Manipulation>> result = ServiceProviderHelper<IManipulationService>.Instance.ChargerManipulationListe();
            // The typed result is handed back whole as br, so the caller sees its status. Its
            // Value is returned even when that status reports a failure.
            br = result;
            return result.Value;
        }

        protected override CacheDescription<string, Manipulation> GetCacheDescription()
        {
            return ManipulationCacheDescription;
        }
    }
}
