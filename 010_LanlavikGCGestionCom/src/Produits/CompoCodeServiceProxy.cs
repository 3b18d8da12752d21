namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class CompoCodeServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICompoCodeService>
    {
        /// <summary>
        /// No arguments are needed; the base class constructor does all setup.
        /// </summary>
        public CompoCodeServiceProxy()
        {
        }
    }
}
