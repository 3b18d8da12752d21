using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

using GlobalParametres = Lanlavik.GC.ComptaMat.Parametre.ParametreCst;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Classe permettant la gestion des règles de la dématerialisation (Rhone, Provence, Sud-Ouest Armagnac).
    /// </summary>
    public static class DematerialisationActualysUIRules
    {
        #region Constantes
        /// <summary>
        /// Passed to the progress bar helper as its waiting value for the web service call.
        /// </summary>
        private const int MAXWAIT = 10;
        #endregion

        #region Classe de configuration URL Actualys

        /// <summary>
        /// Classe de configuration et de récupération des URL Actualys contenues dans un fichier XML.
        /// </summary>
        private class ActualysUrlConfig
        {
            /// <summary>
            /// Retourne l'URL contenue dans le fichier de configuration, selon l'environnement choisi.
            /// </summary>
            public string URL
            {
                get { return _url; }
            }
            private string _url;

            /// <summary>
            /// Charge le fichier de configuration en fonction du portail de dématérialisation sélectionné.
            /// </summary>
            /// <param name="portail">Portail de dématérialisation choisi</param>
            /// <returns>Objet XML contennant le fichier de configuration.</returns>
            private static XDocument ObtenirConfiguration(GlobalParametres.TypeDRMPortailDemat portail)
            {
                switch (portail)
                {
                    case GlobalParametres.TypeDRMPortailDemat.RestActualysRhoneProvence:
                        // The path is built from the application base directory, so the
                        // configuration files must be deployed under XSD\Dematerialisation next to
                        // the executable; a missing file makes XDocument.Load throw.
                        return XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\Dematerialisation\RhoneProvenceUrlConfig.xml");
                    #region Sud-Ouest Armagnac
                    case GlobalParametres.TypeDRMPortailDemat.XMLActualysSudOuestArmagnac:
                        return XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\Dematerialisation\SudOuestArmagnacUrlConfig.xml");
                    #endregion
                    default:
                        // Other portals get no configuration, which leaves URL null and makes
                        // GetUrlWS return an empty string.
                        return null;
                }
            }

            public ActualysUrlConfig(GlobalParametres.TypeDRMPortailDemat portail)
            {
                XDocument configuration = ObtenirConfiguration(portail);
                if (configuration != null)
                {
                    // Only a root whose first attribute is absent falls back to "PROD"; any value
                    // other than exactly "PROD" selects the test URL, so a misspelt or lower-case
                    // value silently targets the test portal.
                    string env = configuration.Root.FirstAttribute != null ? configuration.Root.FirstAttribute.Value : "PROD";

                    string idRecherche = "";
                    if (env == "PROD")
                    {
                        idRecherche = "ActualysProd";
                    }
                    else
                    {
                        idRecherche = "ActualysTest";
                    }

                    // Only the first URL element whose id matches is used; if none matches, URL
                    // stays null.
                    XElement element =
                        configuration.Root
                            .Elements("URL").FirstOrDefault(elt => elt.Attribute("id") != null && elt.Attribute("id").Value == idRecherche);


                    if (element != null)
                    {
                        this._url = element.Value;
                    }
                }
            }
        }
        #endregion

        #region Méthode publiques
        /// <summary>
        /// Returns an empty string, never null, when no URL could be read, so callers can test it
        /// with String.IsNullOrEmpty.
        /// </summary>
        private static string GetUrlWS(GlobalParametres.TypeDRMPortailDemat portail, string nrIdentInterProf)
        {
            ActualysUrlConfig urlConfig = new ActualysUrlConfig(portail);

            if (!String.IsNullOrEmpty(urlConfig.URL))
            {
                if (portail == GlobalParametres.TypeDRMPortailDemat.RestActualysRhoneProvence)
                {
                    //URL Construite dynamiquement via le n°ident prof
                    return string.Format(System.Globalization.CultureInfo.InvariantCulture, urlConfig.URL, nrIdentInterProf);
                }
                else
                {
                    return urlConfig.URL;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Méthode permettant de transmettre la DRM dématèrialisée via une requête POST vers Actualys Avalon.
        /// </summary>
        /// <param name="fichierDematerialise">Données à envoyer</param>
        /// <param name="paramEntrFisc">Paramètre d'entreprise contenant les paramètres de connexions aux webservices</param>
        /// <param name="nrIdentInterProf">Numéro d'identification du professionnel</param>
        /// <param name="nomFichier">Nom du fichier envoyé (String.Empty s'il n'est pas le résultat d'un upload mais d'un import ou envoi de .DAT)</param>
        /// <param name="rapportErreur">Rapport à alimenter si des erreurs surviennent</param>
        /// <param name="portail">Type de portail récupérée dans les paramètres d'entreprise </param>
        /// <returns>Retourne une chaine de caractère</returns>
        public static BusinessResult<string> EnvoyerDRM(byte[] fichierDematerialise, ComptaMat.Parametre.ParamEntrFisc paramEntrFisc, string nrIdentInterProf, string nomFichier,
                                                        RapportErreurDematerialisation rapportErreur, GlobalParametres.TypeDRMPortailDemat portail)
        {
            BusinessResult<string> dernierResultat = new BusinessResult<string>();

            try
            {
                //Initialisation de la collection de fichiers et envoi
                WebServiceRestDematFile dematFile = DematerialisationActualysRules.InitialiserFichierRequete(nomFichier, fichierDematerialise, portail);

                BusinessResult<string> webServiceResult = ProgressBarHelper.AnimerProgressBarPendantTache(() =>
                    {
                        // The URL is resolved inside the animated task, so a missing or unreadable
                        // configuration file surfaces while the progress bar is running; an empty
                        // URL is passed on to the POST as it is.
                        return WebServiceRESTDematHelper.LancerRequetePOST<string>(GetUrlWS(portail, nrIdentInterProf), paramEntrFisc.DRMDematLogin,
                                                                                  paramEntrFisc.DRMDematPassword, ContentTypeEnum.Csv,
                                                                                  new List<WebServiceRestDematFile> { dematFile });
                    }, MAXWAIT, Lanlavik.ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgTransmissionWebService"), 250);

                //On ajoute le résultat du web service
                dernierResultat.Merge(webServiceResult);

                if (dernierResultat.IsSuccess)
                {
                    // A successful call with an empty or blank body means the portal reported
                    // nothing, so no error report is built.
                    if (!webServiceResult.Value.IsNullOrEmptyWithTrim())
                    {
                        BusinessResult<string> erreurs = AlimenterRapportErreurWS(webServiceResult.Value, portail, rapportErreur);

                        dernierResultat.Merge(erreurs);

                        // The value returned is the one produced from the CSV report, not the raw
                        // web service response; it stays null when the portal is not
                        // Rhone-Provence or the response is blank.
                        dernierResultat.Value = erreurs.Value;       //retour du fichiers de consignation pour l'import DAT 
                    }
                }
                else
                {
                    // A failed call adds this generic message on top of the errors merged from the
                    // web service result.
                    dernierResultat.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, "ComptaMat.Declarations.Erreur.DRMDematerialiseeActualys.ErreurImportDRMWS");
                }
            }
            catch (EndpointNotFoundException e)
            {
                // Only EndpointNotFoundException is caught here; any other exception leaves the
                // method before the error file is generated.
                dernierResultat.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
                dernierResultat.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, e.Message);
                //On ajoute les inner exceptions jusqu'à remonter jusqu'au bout
                for (var inner = e.InnerException; inner != null; inner = inner.InnerException)
                {
                    dernierResultat.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, inner.Message);
                }
            }

            // The error file is written from the data that was sent, both when the portal rejects
            // the declaration and when the endpoint cannot be reached.
            if (!dernierResultat.IsSuccess)
            {                
                DematerialisationUIRules.GenererFichierErreur(fichierDematerialise);
            }

            return dernierResultat;
        }

        /// <summary>
        /// Méthode qui permet de récupérer le rapport d'erreur contenu dans le résultat de la requete.
        /// </summary>
        /// <param name="retourWS">Résultat de l'envoi sous forme de chaine de caractère</param>
        /// <param name="portail">Type du portail de dématérialisation utilisé</param>
        /// <param name="rapportErreur">Rapport à alimenter</param>
        /// <returns></returns>
        private static BusinessResult<string> AlimenterRapportErreurWS(string retourWS,
                                                                    GlobalParametres.TypeDRMPortailDemat portail,
                                                                    RapportErreurDematerialisation rapportErreur)
        {
            BusinessResult<string> resultat = new BusinessResult<string>();

            //Récupération du rapport d'erreur, sous le format CSV
            using (StringReader sr = new StringReader(retourWS))
            using (CSVDataReader csvResultat = new CSVDataReader(sr, System.Globalization.CultureInfo.InvariantCulture))
            {
                //Récupération du séparateur de colonnes du fichier csv de retour
                csvResultat.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;

                // Only the Rhone-Provence portal has its CSV report parsed here; for other portals
                // the report is left as the caller passed it.
                if (portail == GlobalParametres.TypeDRMPortailDemat.RestActualysRhoneProvence)
                {
                    resultat.Value = DematerialisationRhoneProvenceRules.AlimenterRapportErreurWSRhoneProvence(csvResultat, rapportErreur);
                }

                //S'il y a des erreurs
                if (!rapportErreur.Erreurs.IsNullOrEmpty())
                {
                    //On récupère le rapport d'erreur et on ouvre le formulaire
                    RapportErreurDematerialisationFormProxy.Instance.ShowDialog(rapportErreur, DialogHostButton.Close);

                    //Verifie s'il y a des erreurs bloquantes (erreurs à partir desquels la saisie devient correcte) et met à jour le resultat retourné
                    if (rapportErreur.Erreurs.Exists(e => e.Bloquant))
                    {
                        resultat.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue,
                                          "ComptaMat.Declarations.Erreur.DRMDematerialiseeActualys.ErreurImportDRMWS");
                    }
                }
            }
            return resultat;
        }
        #endregion
    }
}
