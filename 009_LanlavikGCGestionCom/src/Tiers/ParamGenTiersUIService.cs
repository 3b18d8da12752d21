/*
 * Holds the general tiers parameters as a single cached entity at application scope.
 * ChargerElement is the base entity-cache class's hook and fetches that entity from the
 * general-tiers parameters service whenever the base class needs it.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class ParamGenTiersUIService : UIServiceEntityCacheBase<ParamGenTiersUIService, Guid, ParamGenTiers>
	{
		private static CacheDescription<Guid, ParamGenTiers> paramGenTiersCacheDescription = new CacheDescription<Guid, ParamGenTiers>(ObjectScope.Application);

		protected override CacheDescription<Guid, ParamGenTiers> GetCacheDescription()
		{
			return paramGenTiersCacheDescription;
		}

		protected override BusinessResult<ParamGenTiers> ChargerElement()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IParamGenTiersService>.Instance.ChargerParamGenTiers();
		}
	}
}
