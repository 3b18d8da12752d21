namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class VendeurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IVendeurService>
    {
        /// <summary>
        /// Empty on purpose; any state comes from the base class constructor.
        /// </summary>
        public VendeurServiceProxy()
        {
        }
    }
}
