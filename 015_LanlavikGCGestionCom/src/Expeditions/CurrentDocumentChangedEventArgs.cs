// GC's own notice (Lanlavik GC client), written from its callers: the interop manager of documents notifies it when the
// native side changed, saved or deleted a document; the shipment entry records the documents of its shipment so notified
// and reloads them when its window is selected again.
using System;
using Lanlavik.ComponentModel;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class CurrentDocumentChangedEventArgs : EventArgs
    {
        /// <summary>The document that was changed.</summary>
        public Guid DocumentId { get; set; }

        /// <summary>One notifier for the application: the interop manager and the open shipment entries share it.</summary>
        public static readonly ObjectDescription<UINotifier<CurrentDocumentChangedEventArgs>> CurrentDocumentChangedNotifierDescription =
            new ObjectDescription<UINotifier<CurrentDocumentChangedEventArgs>>(ObjectScope.Application);
    }
}
