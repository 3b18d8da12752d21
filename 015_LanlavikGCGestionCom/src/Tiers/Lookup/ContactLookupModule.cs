/*
 * Lookup of ContactListe entries keyed by Guid, filtered through ContactListeLookupFilter. The
 * list and single-key resolution both go through ContactListeUIService on the shared
 * TiersDataProvider, and each service result is checked before it is used. OnInitialized
 * subscribes to a notifier so the item list is reloaded whenever that notifier fires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data.Query.Internal;
using Lanlavik.Data;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class ContactLookupModule : UICustomLookupModule<ContactLookupModule, ContactListe, ContactListeView, System.Guid, ContactListeLookupFilter>
    {
        /// <summary>
        /// Raised by the notifier subscribed in OnInitialized; reloads the items with
        /// LoadItems(true).
        /// </summary>
        void ContactLookupModule_Notified(object sender, EventArgs e)
        {
            LoadItems(true);
        }

        public override void OnInitialized()
        {
            base.OnInitialized();

            // Each call to OnInitialized adds one more subscription to the notifier instance,
            // after the base initialization has run.
            InstanceFor<UINotifier<EventArgs>>(NotifierDescriptions.ModificationTiersGRCNotifierDescription).Notified +=
                ContactLookupModule_Notified;
        }

        protected override ContactListe KeyToEntity(System.Guid key)
        {
            BusinessResult res;
            ContactListe element = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ContactListeUIService.DonnerElement(key, out res);
            CheckBusinessResult(res);
            return element;
        }

        protected override IEnumerable<ContactListe> LoadEntities()
        {
            // The current filter entity in Params is passed to the service on every load, so
            // filter changes apply to the next reload.
            BusinessResult<IEnumerable<ContactListe>> ress = InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).ContactListeUIService.DonnerListeVisible(Params.Entity);
            CheckBusinessResult(ress);
            // Copies the checked result into a new List, so the returned sequence is materialized
            // once rather than enumerated from the service result.
            var list = new List<ContactListe>(ress.Value);
            return list;
        }
    }
}
