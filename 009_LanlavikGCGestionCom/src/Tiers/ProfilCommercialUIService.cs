/*
 * Keeps commercial profiles in a list cache at application scope through two hooks of the base
 * class. ChargerListe loads every profile from the commercial profile service. ChargerElement
 * loads a single profile by its Guid key from that same service.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class ProfilCommercialUIService : UIServiceListeCacheBase<ProfilCommercialUIService, Guid, ProfilCommercial>
	{
		private static CacheDescription<Guid, ProfilCommercial> _profilCommmercialCacheDescription = new CacheDescription<Guid, ProfilCommercial>(ObjectScope.Application);

		protected override CacheDescription<Guid, ProfilCommercial> GetCacheDescription()
		{
			return _profilCommmercialCacheDescription;
		}

		protected override BusinessResult<IEnumerable<ProfilCommercial>> ChargerListe()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IProfilCommercialService>.Instance.ChargerListeProfilsCommerciaux();
		}

		protected override BusinessResult<ProfilCommercial> ChargerElement(Guid key)
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IProfilCommercialService>.Instance.ChargerProfilCommercial(key);
		}
	}
}
