namespace Lanlavik.GC.GestionCom.Produits
{
    using System;

    using Lanlavik.ServiceModel;

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ProduitServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IProduitService>
    {
        /// <summary>
        /// Per-caller product proxy; the generic base class handles all its setup.
        /// </summary>
        public ProduitServiceProxy()
        {
        }
    }
}
namespace Lanlavik.GC.GestionCom.Produits
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedProduitServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IProduitService>
    {
        /// <summary>
        /// Same product contract over the shared base; the body adds nothing.
        /// </summary>
        public SharedProduitServiceProxy()
        {
        }
    }
}
