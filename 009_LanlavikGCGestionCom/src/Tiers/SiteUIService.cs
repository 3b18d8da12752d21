/*
 * Caches TPV sites at application scope, loading the list from the tiers service. It also finds
 * one site by its code.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.CFGIP.General.Interop;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.TPV;
	using Lanlavik.ServiceModel;

	public class SiteUIService : UIServiceListeCacheBase<SiteUIService, Guid, Lanlavik.GC.GestionCom.TPV.Site>
	{
		private static CacheDescription<Guid, Lanlavik.GC.GestionCom.TPV.Site> SiteCacheDescription = new CacheDescription<Guid, Lanlavik.GC.GestionCom.TPV.Site>(ObjectScope.Application);

		protected override BusinessResult<IEnumerable<Lanlavik.GC.GestionCom.TPV.Site>> ChargerListe()
		{
			return ServiceProviderHelper<ITiersService>.Instance.ChargerListeSite();
		}

		protected override CacheDescription<Guid, Lanlavik.GC.GestionCom.TPV.Site> GetCacheDescription()
		{
			return SiteCacheDescription;
		}

        public BusinessResult<Lanlavik.GC.GestionCom.TPV.Site> DonnerSiteParCode(string code)
        {
            BusinessResult<Lanlavik.GC.GestionCom.TPV.Site> result = new BusinessResult<Lanlavik.GC.GestionCom.TPV.Site>();
            // DonnerListe goes through the base cache rather than the service directly. If it
            // fails, the merged errors are returned and Value stays unset.
            var sites = DonnerListe();

            result.Merge(sites);

            if (result.IsSuccess)
            {
                // The code match is ordinal and ignores case, and the first match wins: "ab1"
                // finds a site coded "AB1". No match leaves Value null.
                result.Value = sites.Value.FirstOrDefault(site => string.Equals(code, site.Code, StringComparison.OrdinalIgnoreCase));
            }

            return result;
        }
	}
}
