namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class LotServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ILotService>
    {
        /// <summary>
        /// Per-caller lot proxy; the base class alone handles its setup.
        /// </summary>
        public LotServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé partagé par les appelants
    /// </summary>
    public class SharedLotServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<ILotService>
    {
        /// <summary>
        /// Shares the lot contract through a different base class with no arguments.
        /// </summary>
        public SharedLotServiceProxy()
        {
        }
    }
}
