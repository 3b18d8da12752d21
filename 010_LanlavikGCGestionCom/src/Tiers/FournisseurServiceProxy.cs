namespace Lanlavik.GC.GestionCom.Tiers
{

    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FournisseurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFournisseurService>
    {
        /// <summary>
        /// Per-caller supplier proxy; the base class handles all of its setup.
        /// </summary>
        public FournisseurServiceProxy()
        {
        }
    }
}
