namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FoiresSalonsServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFoiresSalonsService>
    {
        /// <summary>
        /// Body stays empty; the generic base class handles all of the setup.
        /// </summary>
        public FoiresSalonsServiceProxy()
        {
        }
    }
}
