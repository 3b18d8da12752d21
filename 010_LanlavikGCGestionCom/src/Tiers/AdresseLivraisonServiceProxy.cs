namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class AdresseLivraisonServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IAdresseLivraisonService>
    {
        /// <summary>
        /// No arguments are needed; the base constructor runs before this body.
        /// </summary>
        public AdresseLivraisonServiceProxy()
        {
        }
    }
}
