namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FamArtServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFamArtService>
    {
        /// <summary>
        /// Per-caller family proxy; its setup is left to the base class.
        /// </summary>
        public FamArtServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedFamArtServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IFamArtService>
    {
        /// <summary>
        /// Shared variant of the same contract; it adds no setup of its own.
        /// </summary>
        public SharedFamArtServiceProxy()
        {
        }
    }
}
