using Lanlavik.ComponentModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// description de l'objet InfosAppliUIContext géré par le service de contexte UI
    /// </summary>
    public static class InfosAppliUIContextDescription
    {
        private static ObjectDescription<UINotifier<InfosAppliUIContextChangedEventArgs>> _description;
        /// <summary>
        /// Description pour le notifier des informations dossier
        /// </summary>
        public static ObjectDescription<UINotifier<InfosAppliUIContextChangedEventArgs>> InfosAppliUIContextChangedNotifierDescription
        {
            get
            {
                // The lazy initialisation has no lock, so two threads could each create a
                // description the first time it is accessed.
                if (_description == null)
                    _description = new ObjectDescription<UINotifier<InfosAppliUIContextChangedEventArgs>>(ObjectScope.SingleInstance);
                return _description;
            }
        }
    }
}
