namespace Lanlavik.GC.GestionCom.Reglements
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class MvtEspeceServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IMvtEspeceService>
    {
        /// <summary>
        /// No arguments are needed; this proxy adds nothing to its base.
        /// </summary>
        public MvtEspeceServiceProxy()
        {
        }
    }
}
