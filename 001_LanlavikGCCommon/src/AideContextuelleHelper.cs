/*
 * Opens help pages, videos and client documentation in the default handler through Process.Start,
 * filling URL templates with the application's major version, the lowercase current language name
 * and a topic name. The help path also bumps an audit counter after launching. The
 * client-documentation path first checks the folder context, internet access and a HEAD request to
 * the built URL, and swallows any failure so nothing reaches the caller.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using Lanlavik.GC.Common;
using Lanlavik.Net;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common
{
    public static class AideContextuelleHelper
    {
        /// <summary>
        /// Ouvrir l'aide contextuelle
        /// </summary>
        /// <param name="url">url a cassee</param>
        public static void OuvrirAide(string url)
        {
            // Passing an empty topic means the template's {2} placeholder is filled with empty
            // text.
            OuvrirAide(url, string.Empty);
        }

        /// <summary>
        /// Ouvrir l'aide contextuelle
        /// </summary>
        /// <param name="url">url a cassee</param>
        /// <param name="rubrique">rubrique a afficher</param>
        public static void OuvrirAide(string url, string rubrique)
        {
            // The url is a composite format string: {0} takes the major version, {1} the lowercase
            // language name and {2} the topic. A malformed template throws FormatException before
            // the counter is touched.
            Process.Start(string.Format(CultureInfo.InvariantCulture, url, InfosAppliUIContext.VersionMajeure, ClientContext.Current.Language.Name.ToLowerInvariant(), rubrique));

            // Runs only after Process.Start has returned; AuditeurHelper ignores service errors,
            // so counting never stops help from opening.
            AuditeurHelper.IncrementerCompteurAuditeur(CommonCst.NomChampsAuditeur.NombreAideContextuelle);
        }
		
        /// <summary>
        /// Ouvrir une video en ligne
        /// </summary>
        public static void OuvrirVideoEnLigne(string url)
        {
            Process.Start(url);
        }

        /// <summary>
        /// Ouvrir la documentation Client, uniquement pour les tiers mainteneurs
        /// </summary>
        public static void OuvrirInformationClient()
        {
            // Any exception from the context, the connectivity check or Process.Start is swallowed
            // below, so the method returns silently.
            try
            {
                if (InfosDossierUIContext.DefaultContext.EstTiersMainteneurLanlavik && InternetConnection.CheckInternetConnection(true))
                {
                    string url = "http://documentation.example/documentations/gc/Aide%20contextuelle/{0}/{1}/En%20savoir%20plus/{2}.htm";
                    string optionRubrique = string.Empty;
                    // The folder activity picks the topic: EleveurTousAnimaux gives
                    // InformationsETA, Cave gives InformationsViticoles, and anything else gives
                    // InformationsGenerales.
                    switch (InfosDossierUIContext.DefaultContext.Activite)
                    {
                        case CommonCst.ActiviteEnum.EleveurTousAnimaux:
                            optionRubrique = "InformationsETA";
                            break;
                        case CommonCst.ActiviteEnum.Cave:
                            optionRubrique = "InformationsViticoles";
                            break;
                        default:
                            optionRubrique = "InformationsGenerales";
                            break;
                    }
                    var urlMaj = string.Format(CultureInfo.InvariantCulture, url, InfosAppliUIContext.VersionMajeure, ClientContext.Current.Language.Name.ToLowerInvariant(), optionRubrique);
                    // The page is launched only when the server answers the HEAD request with 200,
                    // so a page missing for this version or language opens nothing.
                    if (EstUrlValide(urlMaj))
                    {
                        Process.Start(urlMaj);
                    }
                }
            }
            catch (Exception) { }
        }

        private static Boolean EstUrlValide(String url)
        {
            try
            {
                var request = System.Net.WebRequest.Create(new Uri(url));
                // HEAD asks only for the status, so the page body is not downloaded.
                request.Method = "HEAD";
                using (var response = (HttpWebResponse)request.GetResponse())
                    return response.StatusCode == System.Net.HttpStatusCode.OK;
            }
            catch (Exception)
            {
                // Any failure counts as not valid, including a malformed URI or an error status,
                // which GetResponse raises as a WebException.
                return false;
            }
        }
    }
}
