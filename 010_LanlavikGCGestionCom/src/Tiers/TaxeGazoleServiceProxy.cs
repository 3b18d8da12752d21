namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TaxeGazoleServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITaxeGazoleService>
    {
        /// <summary>
        /// No arguments are needed; the base class constructor does all setup.
        /// </summary>
        public TaxeGazoleServiceProxy()
        {
        }
    }
}
