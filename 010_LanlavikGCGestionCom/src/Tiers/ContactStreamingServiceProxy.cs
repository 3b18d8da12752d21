namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants pour l'import / export des contacts
    /// </summary>
    public class ContactStreamingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IContactStreamingService>
    {
        /// <summary>
        /// Contact import and export proxy; no setup is done beyond the base.
        /// </summary>
        public ContactStreamingServiceProxy()
        {
        }
    }
}
