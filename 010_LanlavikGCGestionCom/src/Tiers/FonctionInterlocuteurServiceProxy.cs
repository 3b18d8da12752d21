namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FonctionInterlocuteurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFonctionInterlocuteurService>
    {
        /// <summary>
        /// No arguments are needed; the base constructor runs before this empty body.
        /// </summary>
        public FonctionInterlocuteurServiceProxy()
        {
        }
    }
}
