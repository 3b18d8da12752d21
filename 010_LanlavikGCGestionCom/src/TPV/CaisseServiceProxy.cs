namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class CaisseServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICaisseService>
    {
        /// <summary>
        /// Empty on purpose; any state comes from the base class constructor.
        /// </summary>
        public CaisseServiceProxy()
        {
        }
    }
}
