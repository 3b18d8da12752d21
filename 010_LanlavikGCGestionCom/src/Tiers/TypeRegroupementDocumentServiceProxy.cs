namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class TypeRegroupementDocumentServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITypeRegroupementDocumentService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it without any arguments.
        /// </summary>
        public TypeRegroupementDocumentServiceProxy()
        {
        }
    }
}
