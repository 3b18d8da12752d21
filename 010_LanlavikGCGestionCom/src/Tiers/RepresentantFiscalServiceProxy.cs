namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class RepresentantFiscalServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRepresentantFiscalService>
    {
        /// <summary>
        /// Body stays empty; setup is entirely left to the generic base class.
        /// </summary>
        public RepresentantFiscalServiceProxy()
        {
        }
    }
}
