namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class CollaborateurGCServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICollaborateurGCService>
    {
        /// <summary>
        /// Per-caller proxy; construction is left entirely to the base class.
        /// </summary>
        public CollaborateurGCServiceProxy()
        {
        }
    }
}
