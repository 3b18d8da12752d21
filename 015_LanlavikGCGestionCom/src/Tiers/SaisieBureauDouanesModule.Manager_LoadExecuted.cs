using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    // Missing from the first commit, written from its caller (the module's constructor, which hooks it to the load command) and
    // the lists built on the same base (vendors, representatives): the customs offices read with the screen's filter.
    public partial class SaisieBureauDouanesModule
    {
        /// <summary>
        /// The load command (hooked in the constructor, run by the default load and by each change of the display filters):
        /// reads the customs offices through the service with the filter of the screen (non-visible and unusable shown or not).
        /// </summary>
        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            ChargerEntitesSaisie(ServiceProviderHelper<IBureauDouanesService>.Instance.ChargerBureauxDouanesAvecFiltre);
        }
    }
}
