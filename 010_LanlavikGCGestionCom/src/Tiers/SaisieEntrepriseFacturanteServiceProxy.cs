namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class SaisieEntrepriseFacturanteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ISaisieEntrepriseFacturanteService>
    {
        /// <summary>
        /// No arguments are needed; setup for this proxy lives in the base class.
        /// </summary>
        public SaisieEntrepriseFacturanteServiceProxy()
        {
        }
    }
}
