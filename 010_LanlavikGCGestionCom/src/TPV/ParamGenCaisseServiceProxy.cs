namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ParamGenCaisseServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamGenCaisseService>
    {
        /// <summary>
        /// Body stays empty; the generic base class constructor does the work.
        /// </summary>
        public ParamGenCaisseServiceProxy()
        {
        }
    }
}
