namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ProduitBaseServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IProduitBaseService>
    {
        /// <summary>
        /// Per-caller base-product proxy; the generic base class handles all setup.
        /// </summary>
        public ProduitBaseServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Proxy utilisé pour appeler les méthodes du service produitOutput partagé
    /// </summary>
    public class SharedProduitBaseServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IProduitBaseService>
    {
        /// <summary>
        /// Shared counterpart over the same contract; construction is left to the base.
        /// </summary>
        public SharedProduitBaseServiceProxy()
        {
        }
    }
}
