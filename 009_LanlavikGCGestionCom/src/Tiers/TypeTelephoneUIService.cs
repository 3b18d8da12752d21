using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Service UI sur les types de téléphones (liste en cache de session, comme TypeMessInstUIService)
    /// </summary>
    public class TypeTelephoneUIService : UIServiceListeCacheBase<TypeTelephoneUIService, Guid, TypeTelephone>
    {
        private static CacheDescription<Guid, TypeTelephone> _typeTelephoneCacheDescription = new CacheDescription<Guid, TypeTelephone>(ObjectScope.Session);

        protected override IEnumerable<TypeTelephone> ChargerListe(out BusinessResult br)
        {
            return ServiceProviderHelper<ITypeTelephoneService>.Instance.ChargerCodesLibelles(out br);
        }

        protected override CacheDescription<Guid, TypeTelephone> GetCacheDescription()
        {
            return _typeTelephoneCacheDescription;
        }
    }
}
