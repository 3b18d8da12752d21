namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class MiseAJourGroupeeTiersServiceServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMiseAJourGroupeeTiersService>
    {
        /// <summary>
        /// No arguments are needed; the generic base class constructor does all setup.
        /// </summary>
        public MiseAJourGroupeeTiersServiceServiceProxy()
        {
        }
    }
}
