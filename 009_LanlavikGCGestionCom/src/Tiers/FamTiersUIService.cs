/*
 * Serves the list of third-party families from a cache shared at application scope. ChargerListe
 * fills the cache from the family service. DonnerListeFiltre starts from the base DonnerListe
 * result and replaces its Value with a deferred filter for client or supplier families.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;

	public class FamTiersUIService : UIServiceListeCacheBase<FamTiersUIService, Guid, FamilleTiers>
	{
		private static CacheDescription<Guid, FamilleTiers> FamilleCacheDescription = new CacheDescription<Guid, FamilleTiers>(ObjectScope.Application);

		protected override CacheDescription<Guid, FamilleTiers> GetCacheDescription()
		{
			return FamilleCacheDescription;
		}

		protected override BusinessResult<IEnumerable<FamilleTiers>> ChargerListe()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IFamilleTiersService>.Instance.ChargerListeFamilleTiers();
		}

		public BusinessResult<IEnumerable<FamilleTiers>> DonnerListeFiltre(TypeTiersEnum typeTiers)
		{
			BusinessResult<IEnumerable<FamilleTiers>> business = base.DonnerListe();
			// Only Cli and Four narrow the list. Any other type value returns every family
			// unchanged.
			if (typeTiers == TypeTiersEnum.Cli)
			{
				business.Value = business.Value.Where((FamilleTiers x) => x.FamilleClient);
			}
			else if (typeTiers == TypeTiersEnum.Four)
			{
				business.Value = business.Value.Where((FamilleTiers x) => x.FamilleFournisseur);
			}
			return business;
		}
	}
}
