namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FicheInfoClientFournisseurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFicheInfoClientFournisseurService>
    {
        /// <summary>
        /// Empty body; everything is initialised by the generic base class constructor.
        /// </summary>
        public FicheInfoClientFournisseurServiceProxy()
        {
        }
    }
}
