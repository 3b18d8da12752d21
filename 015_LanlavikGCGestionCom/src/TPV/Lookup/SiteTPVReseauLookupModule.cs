/*
 * Site lookup whose content depends on EstSiteAvecParamTPVActif. It loads all sites and the
 * visible cash settings, then returns either the sites that already have cash settings or the
 * ticket-counter sites that have none.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    using Common = Lanlavik.GC.Common;
    public class SiteTPVReseauLookupModule : SiteTPVLookupModuleBase<SiteTPVReseauLookupModule, SiteCaisseFiltre>
    {
        protected override IEnumerable<Site> LoadEntities()
        {
            List<string> listeSiteAvecCompteurTicket;

            BusinessResult results = new BusinessResult();

            List<Site> listeSitePossible = new List<Site>();

            var brListeSite = this.InstanceFor<GestionCom.Tiers.SiteUIService>().DonnerListe();
            results.Merge(brListeSite);

            var brListeParamGenCaisse = this.InstanceFor<ParamGenCaisseUIService>().DonnerListeVisible();
            results.Merge(brListeParamGenCaisse);

            // Errors from both loads are reported here, before the lists are used.
            this.CheckBusinessResult(results);

            // When either list is missing, the lookup returns an empty list rather than
            // enumerating a null source.
            if (brListeSite.Value == null || brListeParamGenCaisse.Value == null)
            {
                return listeSitePossible;
            }

            if (Params.Entity.EstSiteAvecParamTPVActif)
            {
                // The join yields one site per matching settings entry, in settings order,
                // comparing SiteId with Id through GuidEqualityComparer, so a SiteId repeated in
                // the settings gives a repeated site.
                listeSitePossible.AddRange(brListeParamGenCaisse.Value.Join(brListeSite.Value, param => param.SiteId, site => site.Id, (param, site) => site, new GuidEqualityComparer()));
            }
            else
            {
                // The ticket-counter codes are loaded only in this branch, through an interop
                // service that is disposed after use.
                using (Common.Interop.DossierInteropService service = new Common.Interop.DossierInteropService())
                {
                    listeSiteAvecCompteurTicket = service.ChargerListeCodesSiteAvecCompteurTicket();
                }

                //Les sites avec paramètres TPV ne doivent pas apparaitre dans cette liste
                listeSitePossible.AddRange(brListeSite.Value.Where(site => listeSiteAvecCompteurTicket.Contains(site.Code) && !brListeParamGenCaisse.Value.Any(param => param.SiteId.IsEqual(site.Id))));
            }

            return listeSitePossible;
        }
    }
}
