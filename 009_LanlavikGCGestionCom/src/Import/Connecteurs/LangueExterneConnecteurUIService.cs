/*
 * Serves a connector's shop languages from an application-wide cache and calls the Prestashop web
 * service only when nothing is cached for that connector. The cache holds one connector at a time,
 * so with A cached, a call for B reloads and evicts A. Every result is filtered down to the
 * requested connector.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.GestionCom.Rules;
    using Data;
    using GC.Common;
    using GC.Common.Launch.Rules;
    using GC.Common.Logging.Rules;
    using GC.Common.Rules;

    public class LangueExterneConnecteurUIService : UIServiceListeCacheBase<LangueExterneConnecteurUIService, string, LangueExterneConnecteur>
    {
        /// <summary>
        /// Static and application-scoped, so every service instance and caller shares the same
        /// cached languages.
        /// </summary>
        private static CacheDescription<string, LangueExterneConnecteur> _langueExterneConnecteurCacheDescription = new CacheDescription<string, LangueExterneConnecteur>(ObjectScope.Application);

        protected override CacheDescription<string, LangueExterneConnecteur> GetCacheDescription()
        {
            return _langueExterneConnecteurCacheDescription;
        }

        public BusinessResult<IEnumerable<LangueExterneConnecteur>> ChargerListeAvecFiltre(PrestashopFiltre filtre)
        {
            BusinessResult<IEnumerable<LangueExterneConnecteur>> result = new BusinessResult<IEnumerable<LangueExterneConnecteur>>();
            if (!Cache.Values.Any(x => GuidHelper.IsEqual(filtre.ConnecteurId, x.ConnecteurId)))
            {
                result = PrestashopWebServiceHelper.ChargerListeLanguesPrestashop(filtre);
                // An empty or failed answer is not cached, so the next call asks the shop again.
                // The languages of another connector are dropped first: they may use the same codes.
                if (result.IsSuccess && !result.Value.IsNullOrEmpty())
                {
                    Cache.Clear();
                    Cache.Add(result.Value);
                }
            }
            // Overwrites the fetched value with a deferred filter over the cache, which reads the
            // cache only when it is enumerated. After a failed fetch it yields nothing, while the
            // failure status from the web service is kept.
            result.Value = Cache.Values.Where(x => GuidHelper.IsEqual(x.ConnecteurId, filtre.ConnecteurId));
            return result;
        }
    }
}
