using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
	/// Rassemble les méthodes pour la dématérialisation par le WEB des DRM Interloire
	/// </summary>
    public static class DematerialisationInterloireUIRules
    {
        #region Constantes

        private const int MAXWAIT = 10;

        private const string _environnementProd = "PROD";

        private const string _typePlateforme = "drm";

        #endregion

        #region Classe d'encapsulation de la configuration des URL

        /// <summary>
        /// Encapsule la récupération des URL du fichier de configuration
        /// </summary>
        private class InterloireUrlConfig
        {
            private readonly string _urlDRM;
            private readonly string _urlToken;

            /// <summary>
            /// Cette property retourne l'url pour le webservice de dépot de la DRM
            /// </summary>
            public string URLDRM
            {
                get
                {
                    return _urlDRM;
                }
            }

            /// <summary>
            /// Cette property retourne l'url pour le webservice de gestion du token
            /// </summary>
            public string URLToken
            {
                get
                {
                    return _urlToken;
                }
            }

            /// <summary>
            /// Cette méthode retourne le fichier de config
            /// </summary>
            /// <returns></returns>
            private static XDocument ObtenirConfiguration()
            {
                // XDocument.Load throws when the file is missing or malformed rather than
                // returning null, so the null check in the constructor never skips anything for a
                // missing file.
                return XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "\\XSD\\Dematerialisation\\InterloireUrlConfig.xml");
            }
            
            /// <summary>
            /// Constructeur, cette méthode charge les urls depuis le fichier xml s'il est trouvé, le chemin d'accès de l'url étant :
            /// IW.Global/XSD/Dematerialisation/InterloireUrlConfig.xml d'où le InterloireUrlConfig
            /// Le fichier contient les urls de production et de test.
            /// la balise environnement de production contient le texte PROD
            /// 
            /// </summary>
            public InterloireUrlConfig()
            {
                XDocument document = ObtenirConfiguration();

                if (document != null)
                {
                    // Only the root's first attribute is read, whatever its name; a root without
                    // attributes falls back to production, so a test setup must put the
                    // environment attribute first.
                    string envConfig = document.Root.FirstAttribute != null ? document.Root.FirstAttribute.Value : _environnementProd;

                    string idRechercheUrlDRM = "";
                    string idRechercheUrlToken = "";

                    // The comparison ignores case, so "prod" or "Prod" also selects the production
                    // ids; any other value, including an empty one, selects the test ids.
                    if (String.Equals(envConfig, _environnementProd, StringComparison.OrdinalIgnoreCase))
                    {
                        idRechercheUrlDRM = "InterloireProd";
                        idRechercheUrlToken = "InterloireTokenProd";
                    }
                    else
                    {
                        idRechercheUrlDRM = "InterloireTest";
                        idRechercheUrlToken = "InterloireTokenTest";
                    }

                    // URL du WS de dépot de la DRM
                    XElement eltDRM = document.Root.Elements("URL").FirstOrDefault(elt => elt.Attribute("id") != null && string.Equals(elt.Attribute("id").Value, idRechercheUrlDRM, StringComparison.OrdinalIgnoreCase));
                    // When no URL element carries the wanted id, the field stays null and
                    // GetUrlDRMWS turns that into an empty string.
                    if (eltDRM != null)
                    {
                        _urlDRM = eltDRM.Value;
                    }

                    // URL du WS de gestion du token
                    XElement eltToken = document.Root.Elements("URL").FirstOrDefault(elt => elt.Attribute("id") != null && string.Equals(elt.Attribute("id").Value, idRechercheUrlToken, StringComparison.OrdinalIgnoreCase));
                    if (eltToken != null)
                    {
                        _urlToken = eltToken.Value;
                    }
                }
            }
        }

        #endregion

        #region Méthodes privés de récupération de URL

        private static string GetUrlDRMWS()
        {

            // The configuration file is read again on every call; nothing is cached between the
            // token request and the upload.
            var url = new InterloireUrlConfig();
            if (!string.IsNullOrEmpty(url.URLDRM))
            {
                return url.URLDRM;
            }
            return string.Empty;
        }

        private static string GetUrlTokenWS()
        {
            var url = new InterloireUrlConfig();
            if (!string.IsNullOrEmpty(url.URLToken))
            {
                return url.URLToken;
            }
            return string.Empty;
        }
        #endregion

        #region méthodes statiques privées
        /// <summary>
        /// retourne le dictionnaire des headers contenant le token pour le WS dépot de la DRM
        /// </summary>
        /// <param name="token">Le token pour l'authentification</param>
        /// <returns>retourne le dictionnaire des headers contenant le token pour le WS dépot de la DRM</returns>
        private static Dictionary<string, string> InitialiserHeadersRequetesDRM(string token)
        {
            Dictionary<string, string> dicoHeaders = new Dictionary<string, string>();
            // The token is sent as an OAuth-style bearer credential; an empty token would still
            // produce "Bearer " here, which is why EnvoyerDRM checks the token first.
            dicoHeaders.Add("Authorization", string.Format(CultureInfo.InvariantCulture, "Bearer {0}", token));

            return dicoHeaders;
        }
        #endregion

        #region Méthodes de dematerialisation de DRM

        /// <summary>
        /// Méthode de dematerialisation de DRM pour Interloire. Cette méthode appelle le webservice REST
        /// </summary>
        /// <param name="fichierDematerialise">Le fichier dematérialisé</param>
        /// <param name="paramEntrFisc">Paramètres de configuration de la dématérialisation</param>
        /// <returns>Résultat métier si succès, sinon le message d'erreur associé</returns>
        public static BusinessResult<string> EnvoyerDRM(byte[] fichierDematerialise, ParamEntrFisc paramEntrFisc)
        {
            Requires.NotNull(paramEntrFisc, "paramEntrFisc");
            BusinessResult<string> brRetour = new BusinessResult<string>();
            try
            {
                // 1. Récupérer le token serveur de prod pour ensuite lancer le webservice REST du transfert de la DRM
                BusinessResult<string> brToken = ChargerTokenServeurProd(paramEntrFisc);
                brRetour.Merge(brToken);
                if (brToken.IsSuccess && string.IsNullOrEmpty(brToken.Value))
                {
                    brRetour.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, BusinessErrorResComptaMat.DRMDematerialisee.ErreurImportDRMWS);
                }

                // A failed or empty token skips the upload; brRetour then already holds the token
                // errors through Merge, so the error copy below is written.
                if (brToken.IsSuccess && brToken.Value.IsNotNullOrEmpty())
                {
                    // 2. Lancement du webservice REST avec les headers contenant le token
                    WebServiceRESTHelper webService = new WebServiceRESTHelper(TypeSerialisationEnum.Json);
                    string erreurWS = string.Empty;
                    // The POST runs under the progress-bar helper with MAXWAIT passed as its wait
                    // limit; erreurWS is written by the lambda, so it is only meaningful after
                    // this call returns.
                    var brResult = ProgressBarHelper.AnimerProgressBarPendantTache(() => {
                        return webService.LancerRequetePOST<Stream, string, string>(GetUrlDRMWS(), InitialiserHeadersRequetesDRM(brToken.Value), new MemoryStream(fichierDematerialise), out erreurWS);
                    }, MAXWAIT, ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.MsgTransmissionWebService"));

                    brRetour.Merge(brResult);

                    // Success needs both a successful result and an empty service error text;
                    // either failure leads to the generic import error and the error copy.
                    if (brRetour.IsSuccess && StringHelper.IsNullOrEmpty(erreurWS))
                    {
                        // A successful call with a blank response body leaves Value unset, so the
                        // caller gets success with no portal address to open.
                        if (!brResult.Value.IsNullOrEmptyWithTrim())
                        {
                            brRetour.Value = paramEntrFisc.AdressePortailDematDRM;
                        }
                    }
                    else
                    {
                        brRetour.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, BusinessErrorResComptaMat.DRMDematerialisee.ErreurImportDRMWS);
                        if (!StringHelper.IsNullOrEmpty(erreurWS))
                        {
                            Trace.WriteLine(BusinessErrorResComptaMat.DRMDematerialisee.ErreurImportDRMWS + "-" + erreurWS, TraceLevel.Error);
                        }
                    }
                }
            }
            catch (EndpointNotFoundException enfe)
            {
                brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, BusinessErrorResComptaMat.DRMDematerialisee.ErrAppelWebService);
                brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, enfe.Message);
                for (Exception inner = enfe.InnerException; inner != null; inner = inner.InnerException)
                {
                    brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, inner.Message);
                }
            }
            // Runs after both the normal and the caught paths, so any failure, token or upload,
            // writes an error copy of the submitted file.
            if (!brRetour.IsSuccess)
            {
                DematerialisationUIRules.GenererFichierErreur(fichierDematerialise);
            }

            return brRetour;
        }


        /// <summary>
        /// Méthode de récupération du token d'authentification
        /// </summary>
        /// <param name="paramEntrFisc">Les paramètres de configuration de la dématérialisation</param>
        /// <returns>Résultat métier si succès, sinon le message d'erreur associé</returns>
        private static BusinessResult<string> ChargerTokenServeurProd(ParamEntrFisc paramEntrFisc)
        {
            
            WebServiceRESTHelper webService = new WebServiceRESTHelper(TypeSerialisationEnum.Form);
            BusinessResult<string> brRetour = new BusinessResult<string>();
            brRetour.Value = string.Empty;
            try
            {
                // The stored password is decoded just before being put in the form body; the
                // platform value tells the token service which kind of access is asked for.
                DRMDematInteloireInfosToken objInfosTokenIda = new DRMDematInteloireInfosToken()
                {
                    Identifiant = paramEntrFisc.DRMDematLogin,
                    MotDePasse = paramEntrFisc.DRMDematPassword.Decoder(),
                    Plateforme = _typePlateforme
                };

                string erreurWS;
                // The token call sends no extra headers, and its result replaces the one created
                // above, so the empty default Value holds only when the call throws.
                brRetour = webService.LancerRequetePOST<DRMDematInteloireInfosToken, string, string>(GetUrlTokenWS(), new Dictionary<string, string>() , objInfosTokenIda, out erreurWS);
                // Even when the call reports success, a non-empty service error text is treated as
                // a failure.
                if (!brRetour.IsSuccess || !StringHelper.IsNullOrEmpty(erreurWS))
                {
                    brRetour.AddError(BusinessErrorKindsCommon.WebServices.ErreurInattendue, BusinessErrorResComptaMat.DRMDematerialisee.ErreurImportDRMWS);
                    if (!StringHelper.IsNullOrEmpty(erreurWS))
                    {
                        Trace.WriteLine(BusinessErrorResComptaMat.DRMDematerialisee.ErreurImportDRMWS + "-" + erreurWS, TraceLevel.Error);
                    }
                }
            }
            catch (EndpointNotFoundException enfe)
            {
                brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, BusinessErrorResComptaMat.DRMDematerialisee.ErrAppelWebService);
                brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, enfe.Message);
                for (Exception inner = enfe.InnerException; inner != null; inner = inner.InnerException)
                {
                    brRetour.AddError(BusinessErrorKindsComptaMat.DRMDematerialisee.ErreurTechnique, inner.Message);
                }
            }


            return brRetour;
        }

        #endregion
    }
}
