using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Informations du client de l'appel de service en cours
    /// </summary>
    public static partial class GCService
    {
        /// <summary>
        /// retourner la langue du client (code ISO à deux lettres)
        /// </summary>
        public static string RenvoyerLangueClient()
        {
            return ServiceContext.Current.Language.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// retourner le pays du client (code ISO)
        /// </summary>
        public static string RenvoyerPaysClient()
        {
            return ServiceContext.Current.Country;
        }

        /// <summary>
        /// retourner le domaine (dossier) de l'appel en cours
        /// </summary>
        public static int RenvoyerDomaine()
        {
            return ServiceContext.Current.DomainId;
        }
    }
}
