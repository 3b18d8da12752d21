namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TransporteurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITransporteurService>
    {
        /// <summary>
        /// Creatable without arguments; setup is entirely left to the base class.
        /// </summary>
        public TransporteurServiceProxy()
        {
        }
    }
}
