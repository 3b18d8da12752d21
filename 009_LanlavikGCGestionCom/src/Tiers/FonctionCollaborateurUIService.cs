/*
 * Provides collaborator functions through the base list-cache class, with a static cache
 * description at application scope. ChargerListe fetches the full list from the
 * collaborator-function service whenever the base class needs to fill the cache. No single-item
 * loader is overridden, so only the whole list is ever loaded here.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.GC.Common;
	using Lanlavik.ServiceModel;

	public class FonctionCollaborateurUIService : UIServiceListeCacheBase<FonctionCollaborateurUIService, Guid, FonctionCollaborateur>
	{
		private static CacheDescription<Guid, FonctionCollaborateur> _fonctionCollaborateurCacheDescription = new CacheDescription<Guid, FonctionCollaborateur>(ObjectScope.Application);

		protected override CacheDescription<Guid, FonctionCollaborateur> GetCacheDescription()
		{
			return _fonctionCollaborateurCacheDescription;
		}

		protected override BusinessResult<IEnumerable<FonctionCollaborateur>> ChargerListe()
		{
			return Lanlavik.ServiceModel.ServiceProviderHelper<IFonctionCollaborateurService>.Instance.ChargerFonctionsCollaborateur();
		}
	}
}
