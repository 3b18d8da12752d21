/*
 * Loads contact methods through the interop proxy into an application-scope list cache, showing a
 * wait status while the call runs. It also picks the default method, the one whose code equals the
 * preferred-client default value.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.GC.GestionCom.GestionComCst;
	using Lanlavik.GC.GestionCom.Interop;

	public class MoyenContactUIService : UIServiceListeCacheBase<MoyenContactUIService, string, MoyenContact>
	{
		private static CacheDescription<string, MoyenContact> _moyenContactCacheDescription = new CacheDescription<string, MoyenContact>(ObjectScope.Application);

		protected override CacheDescription<string, MoyenContact> GetCacheDescription()
		{
			return _moyenContactCacheDescription;
		}

		protected override BusinessResult<IEnumerable<MoyenContact>> ChargerListe()
		{
			try
			{
				Wait.EnableWaitStatus();
				return TiersInteropServiceProxy.Instance.ChargerListeMoyenContact();
			}
			finally
			{
				// The finally block turns the wait status off even when the proxy throws.
				Wait.DisableWaitStatus();
			}
		}

		public BusinessResult<MoyenContact> DonnerMoyenContactParDefaut()
		{
			BusinessResult<MoyenContact> result = new BusinessResult<MoyenContact>();
			// This calls the ChargerListe override directly rather than the cached list, so every
			// call reaches the proxy. A failed load returns with no Value, and a list with no
			// matching code gives a null Value.
			var moyensContact = ChargerListe();

			result.Merge(moyensContact);

			if (!result.IsSuccess)
			{
				return result;
			}

			result.Value = moyensContact.Value.FirstOrDefault(x => string.Equals(x.Code, ValeursParDefaut.MoyenContactPreferentielClient, StringComparison.Ordinal));

			return result;
		}
	}
}
