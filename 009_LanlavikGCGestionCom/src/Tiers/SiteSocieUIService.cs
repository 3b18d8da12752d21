/*
 * Caches site and company pairs keyed by EntityKey at application scope. ChargerListe loads the
 * pairs through the company interop proxy, then copies each pair's TPVDepotId from the
 * point-of-sale service's list. DonnerElementParEntityKey builds a key from a site id and a
 * company id and looks the pair up through the base DonnerElement.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.ComponentModel;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Interop;

    public class SiteSocieUIService : UIServiceListeCacheBase<SiteSocieUIService, EntityKey, SiteSocie>
    {
        #region Attributs statiques

        private static CacheDescription<EntityKey, SiteSocie> SiteSocieCacheDescription = new CacheDescription<EntityKey, SiteSocie>(ObjectScope.Application);

        #endregion

        #region Méthodes protégées

        protected override CacheDescription<EntityKey, SiteSocie> GetCacheDescription()
        {
            return SiteSocieCacheDescription;
        }

        protected override IEnumerable<SiteSocie> ChargerListe(out BusinessResult br)
        {
            var siteSocieList = SocieteInteropServiceProxy.Instance.ChargerListeSiteSocie(out br);

            // The point-of-sale load runs only if the first load succeeded, and depots are copied
            // only if both loads succeeded. Otherwise the list is returned as the proxy gave it.
            if (br.IsSuccess)
            {
                var resultat = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.GC.GestionCom.TPV.IParamGenCaisseService>.Instance.ChargerTousTPVSiteSocie();
                br.Merge(resultat);

                if (br.IsSuccess)
                {
                    foreach (var siteSocie in siteSocieList)
                    {
                        // A match needs both SocieId and SiteId. Pairs with no match keep their
                        // own TPVDepotId.
                        var siteSocieChargee = resultat.Value.Find(delegate(SiteSocie element) { return element.SocieId == siteSocie.SocieId && element.SiteId == siteSocie.SiteId; });
                        if (siteSocieChargee != null)
                        {
                            siteSocie.TPVDepotId = siteSocieChargee.TPVDepotId;
                        }
                    }
                }
            }

            return siteSocieList;
        }

        #endregion

        #region Méthodes publiques

        public SiteSocie DonnerElementParEntityKey(Guid siteId, Guid societeId, out BusinessResult br)
        {
            // This SiteSocie carries only the two ids, so that EntityKey.Create can build the
            // lookup key from them.
            SiteSocie siteSocie = new SiteSocie();
            siteSocie.SiteId = siteId;
            siteSocie.SocieId = societeId;
            return this.DonnerElement(EntityKey.Create(siteSocie), out br);
        }

        #endregion
    }
}
