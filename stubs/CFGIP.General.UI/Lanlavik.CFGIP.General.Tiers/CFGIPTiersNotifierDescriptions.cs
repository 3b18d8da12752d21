// Stands in for the maker's notifications of the third parties' settings (Lanlavik.CFGIP.General.Tiers.CFGIPTiersNotifierDescriptions):
// the application-wide notifier that the titles' cache is stale (a title was added or changed), to which the third-party
// modules subscribe to resynchronise their titles.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.CFGIP.General.Tiers
{
    public static class CFGIPTiersNotifierDescriptions
    {
        /// <summary>The arguments of the notification that the titles' cache is stale.</summary>
        public class InvalidationCacheTitreNotifierEventArgs : EventArgs
        {
        }

        /// <summary>The notifier shared by the whole application.</summary>
        public static readonly InvalidationCacheTitreNotifierObjectDescription InvalidationCacheTitreNotifierDescription =
            new InvalidationCacheTitreNotifierObjectDescription();

        /// <summary>The description of that notifier; the invoicing company module (015) reads it as InvalidationCacheTitreNotifierDescription.DefaultDescription.</summary>
        public class InvalidationCacheTitreNotifierObjectDescription : ObjectDescription<UINotifier<InvalidationCacheTitreNotifierEventArgs>>
        {
            public InvalidationCacheTitreNotifierObjectDescription() : base(ObjectScope.Application)
            {
            }

            public InvalidationCacheTitreNotifierObjectDescription DefaultDescription
            {
                get { return this; }
            }
        }
    }
}
