using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Rassemble les méthodes pour la dématérialisation par le WEB des DRM Beaujolais
    /// </summary>
    public static class DematerialisationBeaujolaisUIRules
    {
        #region Constantes

        private const int MAXWAIT = 10;

        #endregion

        #region Classe d'encapsulation de la configuration des URL

        /// <summary>
        /// Encapsule la récupération des URL du fichier de configuration
        /// </summary>
        private class BeaujolaisUrlConfig
        {
            private string _url;

            /// <summary>
            /// Cette property retourne l'url pour le webservice de dépot de la DRM
            /// </summary>
            public string URL
            {
                get
                {
                    return _url;
                }
            }


            /// <summary>
            /// Cette méthode retourne le fichier de config
            /// </summary>
            /// <returns></returns>
            private static XDocument ObtenirConfiguration()
            {
                return XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "\\XSD\\Dematerialisation\\BeaujolaisUrlConfig.xml");
            }

            /// <summary>
            /// Constructeur, cette méthode charge les urls depuis le fichier xml s'il est trouvé, le chemin d'accès de l'url étant :
            /// IW.Global/XSD/Dematerialisation/BeaujolaisUrlConfig.xml d'où le BeaujlaisUrlConfig
            /// Le fichier contient les urls de production et de test.
            /// la balise environnement de production contient le texte PROD
            /// 
            /// </summary>
            public BeaujolaisUrlConfig()
            {
                XDocument document = ObtenirConfiguration();

                if (document != null)
                {
                    // As for Interloire, only the root's first attribute is read, and its absence
                    // means production.
                    string envConfig = document.Root.FirstAttribute != null ? document.Root.FirstAttribute.Value : "PROD";

                    string idRecherche = "";

                    if (String.Equals(envConfig, "PROD", StringComparison.OrdinalIgnoreCase))
                    {
                        idRecherche = "BeaujolaisProd";
                    }
                    else
                    {
                        idRecherche = "BeaujolaisTest";
                    }

                    // URL du service
                    XElement elt = document.Root.Elements("URL").FirstOrDefault(elt1 => elt1.Attribute("id") != null && string.Equals(elt1.Attribute("id").Value, idRecherche, StringComparison.OrdinalIgnoreCase));
                    if (elt != null)
                    {
                        _url = elt.Value;
                    }
                }
            }
        }

        #endregion

        #region Méthodes privés de récupération de URL

        private static string GetUrlWS()
        {

            var url = new BeaujolaisUrlConfig();
            if (!string.IsNullOrEmpty(url.URL))
            {
                return url.URL;
            }

            return string.Empty;
        }

        #endregion

        #region Méthodes de dematerialisation de DRM

        /// <summary>
        /// Méthode de dematerialisation de DRM pour Beaujolais. Cette méthode appelle le webservice REST
        /// </summary>
        /// <param name="fichierDematerialise">Le fichier dematérialisé</param>
        /// <param name="paramEntrFisc">Paramètres de configuration de la dématérialisation</param>
        /// <returns>Résultat métier si succès, sinon le message d'erreur associé</returns>
        public static BusinessResult<string> EnvoyerDRM(byte[] fichierDematerialise, ParamEntrFisc paramEntrFisc)
        {
            // 1. Encodage du fichier. Conversion du byte[] en string pour l'appel du WS
            WebServiceRestDematFile fichier = new WebServiceRestDematFile() { Fichier = Encoding.UTF8.GetString(fichierDematerialise) };

            // 2. Lancement du web service REST. 
            BusinessResult<string> brRetour = new BusinessResult<string>();
            try
            {
                var brResult = ProgressBarHelper.AnimerProgressBarPendantTache(() =>
                {
                    // This service needs no token: the login and the stored password are passed
                    // straight to the helper on each call.
                    return WebServiceRESTDematHelper.LancerRequetePOST<string>(GetUrlWS(), paramEntrFisc.DRMDematLogin, paramEntrFisc.DRMDematPassword, ContentTypeEnum.TextPlain, new List<WebServiceRestDematFile>() { fichier });
                }, MAXWAIT, ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgTransmissionWebService"));

                brRetour.Merge(brResult);

                if (brRetour.IsSuccess)
                {
                    // A blank response body still counts as success but leaves no portal address
                    // in Value.
                    if (!brResult.Value.IsNullOrEmptyWithTrim())
                    {
                        brRetour.Value = paramEntrFisc.AdressePortailDematDRM;
                    }
                }
                else
                {
                    // The error is added as a resource key string, unlike the Interloire path
                    // which uses the shared resource constant.
                    brRetour.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, "ComptaMat.Declarations.Erreur.DRMDematerialiseeActualys.ErreurImportDRMWS");
                }                
            }
            catch (EndpointNotFoundException enfe)
            {
                // The error text comes from the Bourgogne rules' resource lookup, shared between
                // regional declarations.
                brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, DematerialisationBourgogneRules.ObtenirRessourceErreur("ErrAppelWebService"));
                brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, enfe.Message);
                for (Exception inner = enfe.InnerException; inner != null; inner = inner.InnerException)
                {
                    brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, inner.Message);
                }
            }
            // Any failure, including an unreachable endpoint, writes an error copy of the original
            // bytes, not the decoded text.
            if (!brRetour.IsSuccess)
            {
                DematerialisationUIRules.GenererFichierErreur(fichierDematerialise);
            }
            return brRetour;
        }
        #endregion
    }
}
