/*
 * Holds the GRC mail parameters as a single cached entity at application scope. ChargerElement,
 * the base entity-cache class's hook, fetches that entity from the GRC mail parameters service
 * whenever the base class needs to load it.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class ParamMailGRCUIService : UIServiceEntityCacheBase<ParamMailGRCUIService, Guid, ParamMailGRC>
	{
		private static CacheDescription<Guid, ParamMailGRC> paramMailGRCCacheDescription = new CacheDescription<Guid, ParamMailGRC>(ObjectScope.Application);

		protected override CacheDescription<Guid, ParamMailGRC> GetCacheDescription()
		{
			return paramMailGRCCacheDescription;
		}

		protected override BusinessResult<ParamMailGRC> ChargerElement()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IParamMailGRCService>.Instance.ChargerParamMailGRC();
		}
	}
}
