namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Proxy utilisé par les appelants
    /// </summary>
    public class FonctionCollaborateurServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IFonctionCollaborateurService>
    {
        /// <summary>
        /// An explicit parameterless constructor lets callers create it without arguments.
        /// </summary>
        public FonctionCollaborateurServiceProxy()
        {
        }
    }
}
