namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ParamMailGRCTPVServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamMailGRCTPVService>
    {
        /// <summary>
        /// Body stays empty; the base constructor runs first and does everything.
        /// </summary>
        public ParamMailGRCTPVServiceProxy()
        {
        }
    }
}
