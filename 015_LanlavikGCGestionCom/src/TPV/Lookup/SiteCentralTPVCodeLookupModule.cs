/*
 * Site lookup keyed and displayed by code. The list offers the non-remote sites from
 * SiteCaisseUIService, while a typed code is resolved through SiteUIService.
 */
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public class SiteCentralTPVCodeLookupModule : UICustomLookupModule<SiteCentralTPVCodeLookupModule, Site, string>
    {
        protected override string EntityToKey(Site entity)
        {
            // The code is the key, so it must be a value that KeyToEntity can resolve through
            // DonnerSiteParCode.
            return entity.Code;
        }

        protected override Site KeyToEntity(string key)
        {
            var brSite = this.InstanceFor<GestionCom.Tiers.SiteUIService>().DonnerSiteParCode(key);

            CheckBusinessResult(brSite);

            return brSite.Value;
        }

        protected override IEnumerable<Site> LoadEntities()
        {
            List<Site> listeSitePossible = new List<Site>();

            var brListeSite = this.InstanceFor<SiteCaisseUIService>().DonnerListe();

            // When the result check fails, the method returns an empty list instead of reading
            // Value.
            if (this.CheckBusinessResult(brListeSite))
            {
                listeSitePossible.AddRange(brListeSite.Value.Where(x => !x.EstSiteDistant));
            }

            return listeSitePossible;
        }

        protected override string ViewToText(EntityViewBase<Site> view)
        {
            return view.Entity.Code;
        }
    }
}
