namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedClientServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IClientService>
    {
        /// <summary>
        /// Shared client proxy; the body adds nothing to the base class.
        /// </summary>
        public SharedClientServiceProxy()
        {
        }
    }
}
