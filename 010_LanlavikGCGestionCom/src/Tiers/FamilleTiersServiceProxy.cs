namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FamilleTiersServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFamilleTiersService>
    {
        /// <summary>
        /// Creatable without arguments; the base class constructor does the work.
        /// </summary>
        public FamilleTiersServiceProxy()
        {
        }
    }
}
