namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedCollaborateurGCServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<ICollaborateurGCService>
    {
        /// <summary>
        /// Shared variant of the same contract; it adds no setup of its own.
        /// </summary>
        public SharedCollaborateurGCServiceProxy()
        {
        }
    }
}
