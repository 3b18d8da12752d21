namespace Lanlavik.GC.GestionCom.TPV
{
    using System.CodeDom.Compiler;

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ImpressionTPVServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionTPVService>
    {
        /// <summary>
        /// No arguments are needed; the base class constructor runs before this body.
        /// </summary>
        public ImpressionTPVServiceProxy()
        {
        }
    }
}
