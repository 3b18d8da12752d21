namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants pour l'import / export des fournisseurs
    /// </summary>
    public class FournisseurStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFournisseurStreamingService>
    {
        /// <summary>
        /// Supplier import and export proxy; all setup comes from the base class.
        /// </summary>
        public FournisseurStreamingServiceProxy()
        {
        }
    }
}
