namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ImpressionFonteSucreServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionFonteSucreService>
    {
        /// <summary>
        /// Creatable without arguments; setup is entirely left to the base class.
        /// </summary>
        public ImpressionFonteSucreServiceProxy()
        {
        }
    }
}
