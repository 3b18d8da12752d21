namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class AchatCinqPourcentServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IAchatCinqPourcentService>
    {
        /// <summary>
        /// No arguments are needed; the base constructor runs before this body.
        /// </summary>
        public AchatCinqPourcentServiceProxy()
        {
        }
    }
}
