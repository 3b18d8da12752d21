namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ClientChorusProServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IClientChorusProService>
    {
        /// <summary>
        /// No arguments are needed; the base class constructor does all setup.
        /// </summary>
        public ClientChorusProServiceProxy()
        {
        }
    }
}
