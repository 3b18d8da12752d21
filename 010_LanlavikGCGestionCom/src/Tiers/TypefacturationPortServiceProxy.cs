namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TypefacturationPortServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITypeFacturationPortService>
    {
        /// <summary>
        /// No arguments are needed; the base class constructor does all setup.
        /// </summary>
        public TypefacturationPortServiceProxy()
        {
        }
    }
}
