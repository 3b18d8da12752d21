// Missing from the first commit, written from its caller (part 015's bottling entry, which tells the other screens,
// once a run is saved or deleted, which cellar containers it created, changed or emptied, and on which date): the
// notice that containers were changed by another screen.
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    /// <summary>What happened to a container.</summary>
    public enum TypeModificationContenantEnum
    {
        Creation = 0,
        Modification = 1,
        Suppression = 2,
    }

    /// <summary>One container changed, how, and on which date.</summary>
    public class DescriptionModificationContenant
    {
        public Guid ContenantId { get; set; }
        public TypeModificationContenantEnum TypeModification { get; set; }
        public DateTime Date { get; set; }
    }

    public class ModificationsContenantsNotifierEventArgs : EventArgs
    {
        /// <summary>The containers changed.</summary>
        public List<DescriptionModificationContenant> ModificationsContenants { get; } = new List<DescriptionModificationContenant>();
    }

    public static partial class NotifierDescriptions
    {
        /// <summary>Cellar containers were changed (a bottling run was saved or deleted).</summary>
        public static readonly ObjectDescription<UINotifier<ModificationsContenantsNotifierEventArgs>> ModificationsContenantsNotifierDescription =
            new ObjectDescription<UINotifier<ModificationsContenantsNotifierEventArgs>>(ObjectScope.Application);
    }
}
