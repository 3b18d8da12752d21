namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class DistillerieServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDistillerieService>
    {
        /// <summary>
        /// Body stays empty; the generic base class handles all of the setup.
        /// </summary>
        public DistillerieServiceProxy()
        {
        }
    }
}
