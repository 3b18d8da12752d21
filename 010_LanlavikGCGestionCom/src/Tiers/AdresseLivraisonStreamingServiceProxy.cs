namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants pour l'import / export des adresses de livraison
    /// </summary>
    public class AdresseLivraisonStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IAdresseLivraisonStreamingService>
    {
        /// <summary>
        /// Import and export proxy; all of its setup belongs to the base class.
        /// </summary>
        public AdresseLivraisonStreamingServiceProxy()
        {
        }
    }
}
