namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class BureauDouanesServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IBureauDouanesService>
    {
        /// <summary>
        /// Creatable without arguments; the body stays empty on purpose.
        /// </summary>
        public BureauDouanesServiceProxy()
        {
        }
    }
}
