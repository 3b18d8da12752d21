/*
 * Supplies contact functions through the base list-cache class at application scope. Unlike its
 * sibling services, it overrides the out-parameter form of ChargerListe. That form returns the
 * list directly and hands the service's BusinessResult back through br.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class FonctionInterlocuteurUIService : UIServiceListeCacheBase<FonctionInterlocuteurUIService, Guid, FonctionInterlocuteur>
	{
		private static CacheDescription<Guid, FonctionInterlocuteur> _fonctionInterlocuteurCacheDescription = new CacheDescription<Guid, FonctionInterlocuteur>(ObjectScope.Application);

		protected override IEnumerable<FonctionInterlocuteur> ChargerListe(out BusinessResult br)
		{
			return ServiceProviderHelper<IFonctionInterlocuteurService>.Instance.ChargerCodesLibelles(out br);
		}

		protected override CacheDescription<Guid, FonctionInterlocuteur> GetCacheDescription()
		{
			return _fonctionInterlocuteurCacheDescription;
		}
	}
}
