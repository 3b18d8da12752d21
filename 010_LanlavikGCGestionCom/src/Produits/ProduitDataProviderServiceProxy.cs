namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ProduitDataProviderServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IProduitDataProviderService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it without arguments.
        /// </summary>
        public ProduitDataProviderServiceProxy()
        {
        }
    }
}
