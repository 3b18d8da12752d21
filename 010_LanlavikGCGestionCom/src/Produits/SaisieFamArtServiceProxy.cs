namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SaisieFamArtServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieFamArtService>
    {
        /// <summary>
        /// Empty on purpose; any setup comes from the base class constructor.
        /// </summary>
        public SaisieFamArtServiceProxy()
        {
        }
    }
}
