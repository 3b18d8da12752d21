// GC's own (Lanlavik GC client), missing from the first commit: the shared notifiers the screens raise and listen to, named
// after their callers in part 015 (till settings: a change of the till site chosen on the network).
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom
{
    public static partial class NotifierDescriptions
    {
        /// <summary>Raised when the origin site of a till-settings copy changes; the destination-site lookups reload.</summary>
        public static readonly ObjectDescription<UINotifier<EventArgs>> SiteCaisseReseauLookupChangedNotifierDescription =
            new ObjectDescription<UINotifier<EventArgs>>(ObjectScope.Application);
    }
}
