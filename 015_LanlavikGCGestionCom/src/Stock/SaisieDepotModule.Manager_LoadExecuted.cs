using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieDepotModule
    {
        /// <summary>
        /// The load command (hooked in the constructor, run by LoadExecutedDefault and by each change of the display
        /// filters): reads the list through the service with the filter of the screen (non-visible and unusable shown or not).
        /// </summary>
        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            ChargerEntitesSaisie(ServiceProviderHelper<IDepotService>.Instance.ChargerListeDepotsAvecFiltre);
        }
    }
}
