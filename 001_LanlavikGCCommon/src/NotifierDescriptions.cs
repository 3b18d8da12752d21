// Missing from the first commit, written from its callers (part 015's lookups and till settings): the descriptions of the GC client's
// shared notifiers, one instance each, through which a screen tells the others that its data changed.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    public static partial class NotifierDescriptions
    {
        /// <summary>A third party's CRM data (contacts, relations) changed.</summary>
        public static readonly ObjectDescription<UINotifier<EventArgs>> ModificationTiersGRCNotifierDescription = new ObjectDescription<UINotifier<EventArgs>>(ObjectScope.SingleInstance);

        /// <summary>Raised when the origin site of a till-settings copy changes; the destination-site lookups reload.</summary>
        public static readonly ObjectDescription<UINotifier<EventArgs>> SiteCaisseReseauLookupChangedNotifierDescription =
            new ObjectDescription<UINotifier<EventArgs>>(ObjectScope.Application);

        /// <summary>Asks the open screens whether a document is being entered (the till ticket answers).</summary>
        public static readonly ObjectDescription<UINotifier<EtatDocumentEventArgs>> EtatDocumentDescription =
            new ObjectDescription<UINotifier<EtatDocumentEventArgs>>(ObjectScope.Application);
    }
}
