namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class GestionRolesTiersServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IGestionRolesTiersService>
    {
        /// <summary>
        /// Empty on purpose; any state comes from the base class constructor.
        /// </summary>
        public GestionRolesTiersServiceProxy()
        {
        }
    }
}
