namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TypeMessInstServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITypeMessInstService>
    {
        /// <summary>
        /// Body stays empty; the generic base class handles all of the setup.
        /// </summary>
        public TypeMessInstServiceProxy()
        {
        }
    }
}
