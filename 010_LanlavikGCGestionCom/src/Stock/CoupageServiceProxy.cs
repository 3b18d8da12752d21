namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class CoupageServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICoupageService>
    {
        /// <summary>
        /// Creatable without arguments; the base class does all the setup.
        /// </summary>
        public CoupageServiceProxy()
        {
        }
    }
}
