namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class ImpressionDeclarationStockServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IImpressionDeclarationStockService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it without any arguments.
        /// </summary>
        public ImpressionDeclarationStockServiceProxy()
        {
        }
    }
}
