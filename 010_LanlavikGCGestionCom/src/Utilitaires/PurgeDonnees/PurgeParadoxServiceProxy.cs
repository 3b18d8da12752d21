namespace Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class PurgeParadoxServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IPurgeParadoxService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it with no arguments.
        /// </summary>
        public PurgeParadoxServiceProxy()
        {
        }
    }
}
