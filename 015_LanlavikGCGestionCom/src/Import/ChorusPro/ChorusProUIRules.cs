using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    /// <summary>
    /// Règles métier de couche UI de ChorusPro
    /// </summary>
    public static class ChorusProUIRules
    {
        // référence à la configuration des URL
        private const string _idNoeudUrlCustomerDataServiceDSITest = "UrlCustomerDataServiceDSITest";
        private const string _idNoeudUrlCustomerDataServiceDSIProd = "UrlCustomerDataServiceDSIProd";
        private const string _idNoeudUrlTest = "UrlTestChorusPro";
        private const string _idNoeudUrlProd = "UrlProdChorusPro";
        private const string _environnementProd = "PROD";

        /// <summary>
        /// Récupère le fichier de configuration des URL ChorusPro
        /// </summary>
        /// <returns>Le fichier de configuration des URL ChorusPro</returns>
        private static XDocument ObtenirConfiguration()
        {
            // The file is resolved from the application base directory, not the working directory;
            // Load throws if the file is missing or malformed.
            return XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Import\ChorusPro\ChorusProUrlConfig.xml"));
        }

        /// <summary>
        /// Donne l'URL du webService PISTE
        /// La récupération est faite à partir du fichier de configuration
        /// </summary>
        /// <returns>L'URL du webService PISTE</returns>
        public static string DonnerUrlWebServicePISTE()
        {
            // Returned as an empty string when no matching URL element exists.
            string url = string.Empty;
            var document = ObtenirConfiguration();

            // XDocument.Load returns a document or throws, so this check never skips the lookup.
            if (document != null)
            {
                // PROD is passed as a constant, so this always looks up the production ChorusPro
                // entry.
                string idRecherche = DonnerUrlWebServiceChorusProConfig(_environnementProd);
                // Takes the first URL element whose id matches, ignoring case; later duplicates
                // are ignored and elements without an id are skipped.
                var ele = document.Root.Elements("URL")
                                       .FirstOrDefault(elt => elt.Attribute("id") != null
                                                              && string.Equals(elt.Attribute("id").Value, idRecherche, StringComparison.OrdinalIgnoreCase));
                if (ele != null)
                {
                    url = ele.Value;
                }
            }

            return url;
        }

        /// <summary>
        /// Maps an environment name to a config id: PROD in any case gives the production id, and
        /// anything else, null included, gives the test id.
        /// </summary>
        private static string DonnerUrlWebServiceChorusProConfig(string environnementDeTravail)
        {
            if (string.Equals(environnementDeTravail, _environnementProd, StringComparison.OrdinalIgnoreCase))
                return _idNoeudUrlProd;

            return _idNoeudUrlTest;
        }

        /// <summary>
        /// Donne l'URL du webService DSI
        /// La récupération est faite à partir du fichier de configuration
        /// </summary>
        /// <param name="estURLDemandeProd">Indique si l'URL de production est demandée (sinon TEST)</param>
        /// <returns>L'URL du webService DSI</returns>
        public static string DonnerUrlWebServiceDSI(bool estURLDemandeProd)
        {
            string url = string.Empty;
            var document = ObtenirConfiguration();

            if (document != null)
            {
                // Test is the default; production is used only when asked for explicitly.
                string idRecherche = _idNoeudUrlCustomerDataServiceDSITest;
                if (estURLDemandeProd)
                {
                    idRecherche = _idNoeudUrlCustomerDataServiceDSIProd;
                }

                var ele = document.Root.Elements("URL")
                                       .FirstOrDefault(elt => elt.Attribute("id") != null
                                                              && string.Equals(elt.Attribute("id").Value, idRecherche, StringComparison.OrdinalIgnoreCase));
                if (ele != null)
                {
                    url = ele.Value;
                }
            }

            return url;
        }
    }
}
