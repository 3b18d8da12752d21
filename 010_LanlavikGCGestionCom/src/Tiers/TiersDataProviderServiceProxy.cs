namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TiersDataProviderServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITiersDataProviderService>
    {
        /// <summary>
        /// Empty on purpose; the base constructor runs first and does everything.
        /// </summary>
        public TiersDataProviderServiceProxy()
        {
        }
    }
}
