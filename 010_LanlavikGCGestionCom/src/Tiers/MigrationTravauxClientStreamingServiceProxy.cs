namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class MigrationTravauxClientStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMigrationTravauxClientStreamingService>
    {
        /// <summary>
        /// Creatable without arguments; setup is entirely done in the base class.
        /// </summary>
        public MigrationTravauxClientStreamingServiceProxy()
        {
        }
    }
}
