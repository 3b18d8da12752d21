/*
 * Site lookup for cash registers: it loads all sites, narrows them with
 * TPVUIRules.FiltrerSiteCaisse using the lookup parameters, and returns what remains.
 */
using Lanlavik.Data;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public class SiteCaisseTPVLookupModule : SiteTPVLookupModuleBase<SiteCaisseTPVLookupModule, SiteCaisseOuvertureClotureFiltre>
    {
        protected override IEnumerable<Site> LoadEntities()
        {
            List<Site> listeSite = new List<Site>();
            BusinessResult result = new BusinessResult();

            var brSite = this.InstanceFor<GestionCom.Tiers.SiteUIService>().DonnerListe();
            result.Merge(brSite);

            // Both steps merge into one result, so a failure in either is reported once by
            // CheckBusinessResult, and the list stays empty when either step fails.
            if (result.IsSuccess)
            {
                var brSitesCaisseFiltrees = TPVUIRules.FiltrerSiteCaisse(brSite.Value, Params.Entity, this);
                result.Merge(brSitesCaisseFiltrees);

                if (result.IsSuccess)
                {
                    listeSite.AddRange(brSitesCaisseFiltrees.Value);
                }
            }

            this.CheckBusinessResult(result);

            return listeSite;
        }
    }
}
