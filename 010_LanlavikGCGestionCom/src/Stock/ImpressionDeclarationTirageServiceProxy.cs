namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ImpressionDeclarationTirageServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionDeclarationTirageService>
    {
        /// <summary>
        /// No arguments are needed; the base class constructor does all of the setup.
        /// </summary>
        public ImpressionDeclarationTirageServiceProxy()
        {
        }
    }
}
