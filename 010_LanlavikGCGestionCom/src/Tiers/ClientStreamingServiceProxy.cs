namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants pour l'import / export des clients
    /// </summary>
    public class ClientStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IClientStreamingService>
    {
        /// <summary>
        /// Client import and export proxy; the base class handles its setup.
        /// </summary>
        public ClientStreamingServiceProxy()
        {
        }
    }
}
