namespace Lanlavik.GC.GestionCom.Utilitaires
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class DuplicationParametragesServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IDuplicationParametragesService>
    {
        /// <summary>
        /// Body stays empty; any setup comes from the base constructor, which runs first.
        /// </summary>
        public DuplicationParametragesServiceProxy()
        {
        }
    }
}
