namespace Lanlavik.GC.GestionCom.Stock
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class MvtProduitOenoServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMvtProduitOenoService>
    {
        /// <summary>
        /// No arguments are needed; the generic base class constructor does the work.
        /// </summary>
        public MvtProduitOenoServiceProxy()
        {
        }
    }
}
