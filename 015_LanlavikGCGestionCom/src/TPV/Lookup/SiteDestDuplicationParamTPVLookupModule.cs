/*
 * Lists destination sites for duplicating TPV settings: the sites whose code has a ticket counter,
 * minus the origin site given in the parameters. The module subscribes to a notifier at
 * initialization and reloads its items whenever that notifier fires, so its list follows changes
 * signalled for the site network lookup.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Query.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Interop;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.TPV.Lookup
{
    public class SiteDestDuplicationParamTPVLookupModule : SiteTPVLookupModuleBase<SiteDestDuplicationParamTPVLookupModule, SiteCaisseDestDuplicationFiltre>
    {
        #region Méthodes
        public override void OnInitialized()
        {
            base.OnInitialized();

            this.InstanceFor<UINotifier<EventArgs>>(NotifierDescriptions.SiteCaisseReseauLookupChangedNotifierDescription).Notified += SiteTPVReseauLookupModule_Notified;
        }

        protected override IEnumerable<Site> LoadEntities()
        {
            List<string> listeSiteAvecCompteurTicket;

            List<Site> listeSite = new List<Site>();

            // The result is checked and an empty list is returned when no value is available.
            var brListeSite = this.InstanceFor<GestionCom.Tiers.SiteUIService>().DonnerListe();

            this.CheckBusinessResult(brListeSite);
            if (brListeSite.Value == null)
                return listeSite;

            // The interop service is disposed as soon as the ticket-counter codes have been read.
            using (DossierInteropService service = new DossierInteropService())
            {
                listeSiteAvecCompteurTicket = service.ChargerListeCodesSiteAvecCompteurTicket();
            }
            
            // A site is kept only if its code is in the ticket-counter list and its Id differs
            // from SiteOrigineId; for example, sites A, B and C with counters for A and B and
            // origin A give only B.
            listeSite.AddRange(brListeSite.Value.Where(x => listeSiteAvecCompteurTicket.Contains(x.Code) && !x.Id.IsEqual(this.Params.Entity.SiteOrigineId)));

            return listeSite;
        }
        #endregion

        #region Gestionnaire d'événements
        private void SiteTPVReseauLookupModule_Notified(object sender, EventArgs e)
        {
            // Reloads the items whenever the site network lookup signals a change.
            this.LoadItems(true, null);
        }
        #endregion
    }
}
