namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Proxy utilisé pour appeler les WCF de code barre info mult
    /// </summary>
    public class CodeBarreInfoMultServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICodeBarreInfoMultService>
    {
        /// <summary>
        /// Callers create it with no arguments; setup lives in the base class.
        /// </summary>
        public CodeBarreInfoMultServiceProxy()
        {
        }
    }
}
