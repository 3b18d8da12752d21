namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ParamMailGRCServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamMailGRCService>
    {
        /// <summary>
        /// Creatable without arguments; the base constructor does everything needed here.
        /// </summary>
        public ParamMailGRCServiceProxy()
        {
        }
    }
}
