using Lanlavik.GC.Common;
using Lanlavik.Progiciel.ServiceModel;
using System;

namespace Lanlavik.GC.Cuverie
{
    /// <summary>
    /// Classe statique permettant de récupérer les informations cuverie du client
    /// </summary>
    public static class CVInfos
    {
        /// <summary>
        /// retourner l'id du domaine du webconfig
        /// </summary>
        /// <returns></returns>
        public static int RenvoyerDomaineId()
        {
            // The domain id comes from GCService, not from the per-call ServiceContext used by the
            // two methods below.
            return GCService.RenvoyerDomaine();
        }

        /// <summary>
        /// retourner la langue du client
        /// </summary>
        /// <returns></returns>
        public static string RenvoyerLangueClient()
        {
            // Only the two-letter ISO code is returned, so regional variants of one language give
            // the same value.
            return ServiceContext.Current.Language.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// retourner le pays du client
        /// </summary>
        /// <returns></returns>
        public static string RenvoyerPaysClient()
        {
            // Read from the current call's context, so it is only meaningful inside a service
            // operation.
            return ServiceContext.Current.Country;
        }
    }
}
