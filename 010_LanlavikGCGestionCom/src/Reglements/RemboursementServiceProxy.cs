namespace Lanlavik.GC.GestionCom.Reglements
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class RemboursementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRemboursementService>
    {
        /// <summary>
        /// Empty on purpose; the base constructor runs first and does everything.
        /// </summary>
        public RemboursementServiceProxy()
        {
        }
    }
}
