/*
 * Supplies port invoicing types, keyed by string, to the session-scoped cached list base class.
 * They are loaded through ITypeFacturationPortService.ChargerCodesResources and sorted by Id
 * before reaching the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur les Types de Facturation des Ports.
    /// </summary>
    public class TypeFacturationPortUIService : UIServiceListeCacheBase<TypeFacturationPortUIService, string, TypeFacturationPort>
    {
        private static CacheDescription<string, TypeFacturationPort> _typeFacturationPortCacheDescription = new CacheDescription<string, TypeFacturationPort>(ObjectScope.Session); 

        protected override IEnumerable<TypeFacturationPort> ChargerListe(out BusinessResult br)
        {
            // On ordonne systématiquement la liste par Id.
            var rcc = ServiceProviderHelper<ITypeFacturationPortService>.Instance.ChargerCodesResources(out br);
            // OrderBy is deferred and uses the default string comparer, so Ids sort as text. For
            // example, "10" comes before "2".
            return rcc.OrderBy(e => e.Id);
        }

        protected override CacheDescription<string, TypeFacturationPort> GetCacheDescription()
        {
            return _typeFacturationPortCacheDescription;
        }
    }
}
