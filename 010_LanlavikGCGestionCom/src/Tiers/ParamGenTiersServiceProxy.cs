namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ParamGenTiersServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamGenTiersService>
    {
        /// <summary>
        /// Empty on purpose; all setup comes from the base class constructor.
        /// </summary>
        public ParamGenTiersServiceProxy()
        {
        }
    }
}
