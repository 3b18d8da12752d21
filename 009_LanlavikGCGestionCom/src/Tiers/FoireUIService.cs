/*
 * Keeps fair and trade-show records in a cache described at Entreprise scope. The base list-cache
 * class has two loading hooks here. ChargerListe fetches the whole list from the fairs service.
 * ChargerElement fetches one record by its Guid key from the same service.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class FoireUIService : UIServiceListeCacheBase<FoireUIService, Guid, FoireSalon>
	{
		private static CacheDescription<Guid, FoireSalon> FoireCacheDescription = new CacheDescription<Guid, FoireSalon>(ObjectScope.Entreprise);

		protected override CacheDescription<Guid, FoireSalon> GetCacheDescription()
		{
			return FoireCacheDescription;
		}

		protected override BusinessResult<IEnumerable<FoireSalon>> ChargerListe()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IFoiresSalonsService>.Instance.ChargerListeFoiresSalons();
		}

		protected override BusinessResult<FoireSalon> ChargerElement(Guid key)
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IFoiresSalonsService>.Instance.ChargerFoireSalon(key);
		}
	}
}
