namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ContactServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IContactService>
    {
        /// <summary>
        /// Empty on purpose; the base constructor runs first and does everything.
        /// </summary>
        public ContactServiceProxy()
        {
        }
    }
}
