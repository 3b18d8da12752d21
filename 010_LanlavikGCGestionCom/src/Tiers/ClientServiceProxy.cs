namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ClientServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IClientService>
    {
        /// <summary>
        /// Per-caller client proxy; the base class does all its setup.
        /// </summary>
        public ClientServiceProxy()
        {
        }
    }
}
