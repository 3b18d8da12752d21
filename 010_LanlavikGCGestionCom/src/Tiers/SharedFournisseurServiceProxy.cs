namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SharedFournisseurServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IFournisseurService>
    {
        /// <summary>
        /// Shared supplier proxy; the body adds nothing to the base class.
        /// </summary>
        public SharedFournisseurServiceProxy()
        {
        }
    }
}
