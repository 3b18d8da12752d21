namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ParamCaisseMonnaieServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamCaisseMonnaieService>
    {
        /// <summary>
        /// Creatable without arguments; all setup belongs to the base class.
        /// </summary>
        public ParamCaisseMonnaieServiceProxy()
        {
        }
    }
}
