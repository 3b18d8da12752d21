namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ProfilCommercialServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IProfilCommercialService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it without arguments.
        /// </summary>
        public ProfilCommercialServiceProxy()
        {
        }
    }
}
