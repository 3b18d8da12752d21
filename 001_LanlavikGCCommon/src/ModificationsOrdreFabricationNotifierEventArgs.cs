// Missing from the first commit, written from its callers (part 015's bottling and dressing entries, which notify it
// once a run or a dressing made from a manufacturing order is saved, and the manufacturing-order entry, which reloads
// that order when notified): the notice that a manufacturing order was changed by another screen.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    public class ModificationsOrdreFabricationNotifierEventArgs : EventArgs
    {
        /// <summary>The manufacturing order that was changed.</summary>
        public Guid OrdreFabricationId { get; set; }
    }

    public static partial class NotifierDescriptions
    {
        /// <summary>A manufacturing order was changed (a bottling run or a dressing made from it was saved).</summary>
        public static readonly ObjectDescription<UINotifier<ModificationsOrdreFabricationNotifierEventArgs>> ModificationOrdreFabricationNotifierDescription =
            new ObjectDescription<UINotifier<ModificationsOrdreFabricationNotifierEventArgs>>(ObjectScope.Application);
    }
}
