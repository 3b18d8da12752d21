// Missing from the first commit, written from its callers (part 015's vintage-blend (cuvée) entry): the notice a screen sends
// when the data behind a colour legend changed, naming the legend reference (Cuverie.LegendeRef.Id) whose values to reload.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    public class ModificationsLegendesNotifierEventArgs : EventArgs
    {
        /// <summary>La référence de légende dont les valeurs ont changé.</summary>
        public string LegendeRefId { get; set; }
    }

    public static partial class NotifierDescriptions
    {
        /// <summary>The values of a colour legend changed (a cuvée was saved...); the screens showing that legend reload it.</summary>
        public static readonly ObjectDescription<UINotifier<ModificationsLegendesNotifierEventArgs>> ModificationsLegendesNotifierDescription =
            new ObjectDescription<UINotifier<ModificationsLegendesNotifierEventArgs>>(ObjectScope.Application);
    }
}
