/*
 * Keeps fiscal representatives in a list cache at application scope. ChargerListe, the base
 * class's hook, loads the whole list from the fiscal representative service. No single-item loader
 * is overridden.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class RepreFiscUIService : UIServiceListeCacheBase<RepreFiscUIService, Guid, RepresentantFiscal>
	{
		private static CacheDescription<Guid, RepresentantFiscal> RepreFiscCacheDescription = new CacheDescription<Guid, RepresentantFiscal>(ObjectScope.Application);

		protected override CacheDescription<Guid, RepresentantFiscal> GetCacheDescription()
		{
			return RepreFiscCacheDescription;
		}

		protected override BusinessResult<IEnumerable<RepresentantFiscal>> ChargerListe()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IRepresentantFiscalService>.Instance.ChargerListeRepresentantsFiscaux();
		}
	}
}
