namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ImpressionDegorgementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionDegorgementService>
    {
        /// <summary>
        /// Empty on purpose; the base constructor runs first and does all setup.
        /// </summary>
        public ImpressionDegorgementServiceProxy()
        {
        }
    }
}
