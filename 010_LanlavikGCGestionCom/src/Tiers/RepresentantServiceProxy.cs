namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class RepresentantServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRepresentantService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it without arguments.
        /// </summary>
        public RepresentantServiceProxy()
        {
        }
    }
}
