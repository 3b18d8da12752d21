// Missing from the first commit, written from its callers (part 005's regional settings, which notify it once saved, and
// the DRM print screen, which reloads its tax warehouses and their settings when notified): the notice that the
// excise-accounting settings were changed.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    public class ModificationsSaisieNotifierEventArgs : EventArgs
    {
    }

    public static partial class NotifierDescriptions
    {
        /// <summary>The excise-accounting settings were saved; the screens that read them reload their caches.</summary>
        public static readonly ObjectDescription<UINotifier<ModificationsSaisieNotifierEventArgs>> ModificationsSaisieNotifierDescription =
            new ObjectDescription<UINotifier<ModificationsSaisieNotifierEventArgs>>(ObjectScope.Application);
    }
}
