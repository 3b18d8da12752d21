/*
 * Gets a GS1 token for the Code On Line web services from the DSI customer-data SOAP service,
 * keeps it in a static property, and uses it for REST calls to Code On Line: reading a GLN's
 * secret, listing a GLN's products, sending product batches and fetching the products schema.
 * Every public operation first goes through DonnerTokenCodeOnLine, which reuses the cached token
 * until its lifetime runs out and otherwise calls ChargerTokenCodeOnLine to fetch a new one. For
 * batch sending, the caller must call InitialiserEnvoyerListeProduitsCodeOnLine first to get a
 * token and secret, then pass them to EnvoyerLotProduitsCodeOnLine for each batch. Errors are not
 * thrown; they are merged into BusinessResult objects and returned.
 */
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.GC.Common;
using CustomerDataWS = Lanlavik.GC.Common.CustomerDataWS;
using TestCustomerDataWS = Lanlavik.GC.Common.TestCustomerDataWS;
using Lanlavik.GC.GestionCom;
using Lanlavik.Net;
using Lanlavik.Progiciel.ServiceModel;
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    /// <summary>
    /// Helper pour les WebServices de Code On Line
    /// </summary>
    public static class CodeOnLineWebServiceHelper
    {
        #region Private Constants

        /// <summary>
        /// Compared case-insensitively with the environment context to choose the DSI service. Any
        /// value other than this one, including an empty one, selects the test server.
        /// </summary>
        private const string _environnementProd = "PROD";
        private const string _baliseCustomerDataServiceDSITest = "WSHttpBinding_ICustomerDataServiceV11"; //Version 1.1 faute historique sur la recette web service
        /// <summary>
        /// Set as the WCF binding name of the production client; the test client uses the constant
        /// above.
        /// </summary>
        private const string _baliseCustomerDataServiceDSIProd = "WSHttpBinding_ICustomerDataServiceV1";

        #endregion

        #region Private Properties

        /// <summary>
        /// Donne ou reçoit le token valide pour les opérations avec le service web code on line
        /// </summary>
        private static TokenCodeOnLine TokenCodeOnLineValide { get; set; }

        #endregion

        /// <summary>
        /// Charger la liste des produits code on line actifs pour un GLN
        /// </summary>
        public static BusinessResult<ListeProduitsCodeOnLine> ChargerListeProduitsCodeOnLine(SecretCodeOnLine secretCodeOnLine)
        {
            // The secret object must be non-null, but its GLN and Secret values are passed on
            // without checks.
            Requires.NotNull(secretCodeOnLine, nameof(secretCodeOnLine));

            var businessResult = new BusinessResult<ListeProduitsCodeOnLine>();

            var errorResult = new BusinessResult();
            // If the token cannot be obtained, no request is sent and the method returns an empty
            // result that carries only the token errors.
            var tokenResult = DonnerTokenCodeOnLine();
            errorResult.Merge(tokenResult);

            if (errorResult.IsSuccess)
            {
                ErreurCodeOnLine erreurCodeOnLine = null;

                // The result of the REST call replaces the empty businessResult. The URL is built
                // from the GLN and the Code On Line site URL, and the headers carry both the token
                // and the GLN secret.
                businessResult = InitialiserWebServiceRESTHelper(TypeSerialisationEnum.Json).LancerRequeteGET<ListeProduitsCodeOnLine, ErreurCodeOnLine>(CodeOnLineWebServiceRules.GenererRequeteRecuperationProduitsCodeOnLine(secretCodeOnLine.GLN, CodeOnLineUIRules.DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL.SiteCodeOnLine)),
                                                                                                                                              CodeOnLineWebServiceRules.InitialiserHeadersRequetesCodeOnLine(tokenResult.Value.Token, secretCodeOnLine.Secret),
                                                                                                                                              out erreurCodeOnLine);

                // The helper fills this out parameter when the service answers with an error body,
                // so its errors are added to whatever result the call returned.
                if (erreurCodeOnLine != null)
                {
                    businessResult.Merge(CodeOnLineWebServiceRules.TraiterErreursWebService(erreurCodeOnLine));
                }
            }

            // Merged after the call so that token errors also reach the caller on the failure
            // path.
            businessResult.Merge(errorResult);

            return businessResult;
        }

        /// <summary>
        /// Initialiser le helper des web service REST Code On Line
        /// </summary>
        private static WebServiceRESTHelper InitialiserWebServiceRESTHelper(TypeSerialisationEnum typeSerialisationEnum = TypeSerialisationEnum.Json)
        {
            var helperWS = new WebServiceRESTHelper(typeSerialisationEnum);

            //Les WS de code on line récupérant le GLN et son couple d'identifaction utilise ds réponses sous la forme Text alors que les autres ws utilisent la sérialisation JSON 
            if (typeSerialisationEnum != TypeSerialisationEnum.Text)
            {
                // Only the non-Text modes get the DataContract JSON reader and writer. The Text
                // mode keeps the helper's default ones, so it returns the raw response string.
                helperWS.LecteurReponse = new DataContractJsonLecteurResponse();
                helperWS.RedacteurRequete = new DataContractJsonRedacteurRequete();
            }

            return helperWS;
        }

        /// <summary>
        /// Initialiser les infos pour l'envoi par lot des produits pour un gln
        /// </summary>
        public static BusinessResult InitialiserEnvoyerListeProduitsCodeOnLine(string gln, out string token, out string secret)
        {
            // Both out values stay null on every error path, so callers must check the result
            // before using them.
            token = null;
            secret = null;

            var errorResult = new BusinessResult();
            // Reading the secret already obtains a token. The second token request below normally
            // returns the same cached token.
            var secretResult = ChargerSecretGLNCodeOnLine(gln);
            errorResult.Merge(secretResult);
            if (!errorResult.IsSuccess)
            {
                return errorResult;
            }

            // An empty Secret with a successful result happens when the service returned no
            // content or an empty GLN/secret map. That case is turned into a generic web service
            // error here.
            if (secretResult.Value == null || secretResult.Value.Secret.IsNullOrEmpty())
            {
                errorResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt, string.Empty);
                return errorResult;
            }

            secret = secretResult.Value.Secret;

            // The token is read after the secret so that the returned pair comes from one call
            // sequence. On error, token stays null even though secret has already been set.
            var tokenResult = DonnerTokenCodeOnLine();
            if (!tokenResult.IsSuccess)
            {
                errorResult.Merge(tokenResult);
                return errorResult;
            }

            // The token is not refreshed between batches; callers reuse this value for every
            // EnvoyerLotProduitsCodeOnLine call.
            token = tokenResult.Value.Token;

            return errorResult;
        }

        /// <summary>
        /// Envoyer un lot de produits Code On Line
        /// </summary>
        public static BusinessResult<ReponseEnvoiProduitsCodeOnLine> EnvoyerLotProduitsCodeOnLine(ProduitsCodeOnLineEnvoi produitsEnvoi, string token, string secret)
        {
            // Both values are expected to come from InitialiserEnvoyerListeProduitsCodeOnLine;
            // this method never goes through the token cache itself.
            Requires.NotNullOrEmpty(token, nameof(token));
            Requires.NotNullOrEmpty(secret, nameof(secret));

            var urlRequete = CodeOnLineWebServiceRules.GenererRequeteEnvoiProduitsCodeOnLine(CodeOnLineUIRules.DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL.SiteCodeOnLine));
            var headersRequete = CodeOnLineWebServiceRules.InitialiserHeadersRequetesCodeOnLine(token, secret);
            ErreurCodeOnLine erreurCodeOnLine;
            // Posts the batch as JSON using the default serialisation of
            // InitialiserWebServiceRESTHelper.
            var businessResult = InitialiserWebServiceRESTHelper().LancerRequetePOST<ProduitsCodeOnLineEnvoi, ReponseEnvoiProduitsCodeOnLine, ErreurCodeOnLine>(urlRequete, headersRequete, produitsEnvoi, out erreurCodeOnLine);

            // Error details returned by the service are added to the HTTP result rather than
            // replacing it.
            if (erreurCodeOnLine != null)
            {
                businessResult.Merge(CodeOnLineWebServiceRules.TraiterErreursWebService(erreurCodeOnLine));
            }

            return businessResult;
        }

        /// <summary>
        /// Charger le secret de gln de code on line
        /// </summary>
        public static BusinessResult<SecretCodeOnLine> ChargerSecretGLNCodeOnLine(string gln)
        {
            var businessResult = new BusinessResult<SecretCodeOnLine>();
            // Value is never null on return. When the GLN is not found, or the response is empty,
            // GLN and Secret keep the defaults of a new SecretCodeOnLine.
            businessResult.Value = new SecretCodeOnLine();
            // Token failures are traced and returned before any request is sent.
            var tokenResult = DonnerTokenCodeOnLine();
            businessResult.Merge(tokenResult);
            if (!businessResult.IsSuccess)
            {
                Trace.WriteLine(businessResult.GetAllViolationMessages(BusinessErrorKindsCommon.WebServices.ErreurInattendue));
                return businessResult;
            }

            ///Le séparateur des résultats ne se fait pas dans un delimiter JSON mais par un caractère spécial /*TOUS*/
            var codeOnLineResult = InitialiserWebServiceRESTHelper(TypeSerialisationEnum.Text).LancerRequeteGET<String, String>(CodeOnLineWebServiceRules.GenererRequeteRecuperationGLNSecretsCodeOnLine(gln, CodeOnLineUIRules.DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL.SiteCodeOnLine)),
                                                                                                                                 CodeOnLineWebServiceRules.InitialiserHeadersRequetesCodeOnLineSecret(tokenResult.Value.Token), out String erreurCodeOnLine);

            // Both the transport result and the text error body from TraiterErreursREST decide
            // success. Only the transport result's messages are traced.
            businessResult.Merge(codeOnLineResult);
            businessResult.Merge(CodeOnLineWebServiceRules.TraiterErreursREST(erreurCodeOnLine));
            if (!businessResult.IsSuccess)
            {
                Trace.WriteLine(codeOnLineResult.GetAllViolationMessages(BusinessErrorKindsCommon.WebServices.ErreurInattendue));
                return businessResult;
            }

            // A null response body is not treated as an error; the method returns success with an
            // empty SecretCodeOnLine.
            if (codeOnLineResult.Value != null)
            {
                // Parses the text response into a map keyed by GLN, using the separator described
                // above. An empty map also leaves Value empty without an error.
                var resultatSecretCodeOnLine = CodeOnLineWebServiceRules.TransformerCoupleGLNSecretCodeOnLine(codeOnLineResult.Value);

                if (resultatSecretCodeOnLine.IsNotNullOrEmpty())
                {
                    string valeurSecretGLN;
                    // The lookup uses the GLN exactly as given, so a GLN the map does not contain
                    // is reported as not recognised.
                    if (!resultatSecretCodeOnLine.TryGetValue(gln, out valeurSecretGLN))
                    {
                        businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.GLNNonReconnu, BusinessErrorResGestionCom.CodeOnLineWebService.GLNNonReconnu);
                    }
                    else
                    {
                        // The secret is checked before it is stored, so an invalid secret is never
                        // copied into Value.
                        businessResult.Merge(CodeOnLineWebServiceRules.ControlerGLNSecret(valeurSecretGLN));
                        if (!businessResult.IsSuccess)
                        {
                            return businessResult;
                        }

                        // GLN and Secret are set only after every check has passed.
                        businessResult.Value.GLN = gln;
                        businessResult.Value.Secret = valeurSecretGLN;
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Donner le token Code On Line valide
        /// </summary>
        private static BusinessResult<TokenCodeOnLine> DonnerTokenCodeOnLine()
        {
            BusinessResult<TokenCodeOnLine> businessResult = new BusinessResult<TokenCodeOnLine>();

            ///Recupérer un nouveau token si : -il est null
            ///                                - l'instant de génération du token + la durée de vie du token < à l'instant présent
            /// On décide de garder les tokens en statique mais de les sortir des cuverie clients en utilisant le ws customerDataTokenGS1
            /// Il faut donc le mettre en synchronisation avec la DSI du serveur.
            ///Sinon on le récupère en statique

            if (TokenCodeOnLineValide == null)
            {
                // On first use, or after a failed load, the cache is empty, so every call tries to
                // load a token until one load succeeds.
                businessResult = ChargerTokenCodeOnLine();
                if (businessResult.IsSuccess && businessResult.Value != null)
                {
                    TokenCodeOnLineValide = businessResult.Value;
                }
            }
            else
            {
                // Threshold = now minus the token lifetime in seconds. For example, with DureeVie
                // 3600 and a current time of 10:00, the threshold is 09:00, and the generation
                // instant is compared with it.
                var dtGenerationMinDureeVie = DateTime.Now.AddSeconds(-TokenCodeOnLineValide.DureeVie);
                // Any comparison result other than 1 triggers a reload. If the reload fails, the
                // old token stays cached and the failed result is returned, so the next call tries
                // again.
                if (DateHelper.ComparesDates(TokenCodeOnLineValide.DtGeneration, dtGenerationMinDureeVie) != 1)
                {
                    businessResult = ChargerTokenCodeOnLine();
                    if (businessResult.IsSuccess && businessResult.Value != null)
                    {
                        TokenCodeOnLineValide = businessResult.Value;
                    }
                }
                else
                {
                    // Returns the cached instance itself, not a copy.
                    businessResult.Value = TokenCodeOnLineValide;
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Charger le token de code on line actif
        /// </summary>
        private static BusinessResult<TokenCodeOnLine> ChargerTokenCodeOnLine()
        {
            BusinessResult<TokenCodeOnLine> businessResult = new BusinessResult<TokenCodeOnLine>();

            // Checks the internet connection before any SOAP call and reports a specific error
            // when there is none.
            if (!InternetConnection.CheckInternetConnection())
            {
                businessResult.AddError(BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme, BusinessErrorResCommon.ErreursCommunes.ConnexionInternetProbleme);
                return businessResult;
            }

            BusinessResult<TokenCodeOnLine> webServiceDSIResult;
            // The environment context decides whether the production or the test DSI endpoint is
            // used.
            if (string.Equals(CodeOnLineUIRules.DonnerContexteEnvironnement(), _environnementProd, StringComparison.OrdinalIgnoreCase))
            {
                webServiceDSIResult = ChargerTokenDSIServeurProd();
            }
            else
            {
                webServiceDSIResult = ChargerTokenDSIServeurTest();
            }

            businessResult.Merge(webServiceDSIResult);

            if (webServiceDSIResult.IsSuccess)
            {
                businessResult.Value = webServiceDSIResult.Value;
                // DtGeneration is set from the local clock when the token arrives, so the lifetime
                // counts from the moment of reception, not from the moment the server issued the
                // token.
                businessResult.Value.DtGeneration = DateTime.Now;
            }

            return businessResult;
        }

        /// <summary>
        /// Charger le token auprès du serveur DSI
        /// </summary>
        private static BusinessResult<TokenCodeOnLine> ChargerTokenDSIServeurProd()
        {
            BusinessResult<TokenCodeOnLine> businessResult = new BusinessResult<TokenCodeOnLine>();
            // Value is created up front, so even a failed result carries a TokenCodeOnLine with no
            // Token set.
            businessResult.Value = new TokenCodeOnLine();

            #region WS

            try
            {
                var binding = new WSHttpBinding();
                binding.Name = _baliseCustomerDataServiceDSIProd;

                // The transport is secured and the user name and password travel in the message;
                // the transport itself does not authenticate the client.
                binding.Security.Mode = SecurityMode.TransportWithMessageCredential;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

                // Passing true asks CodeOnLineUIRules for the production DSI address.
                var endpointAdresse = new EndpointAddress(CodeOnLineUIRules.DonnerUrlWebServiceDSI(true));

                using (var serviceClient = new CustomerDataWS.CustomerDataServiceV1Client(binding, endpointAdresse))
                {
                    serviceClient.ClientCredentials.UserName.UserName = CommonCst.WebServices.UtilisateurDSI;
                    serviceClient.ClientCredentials.UserName.Password = CommonCst.WebServices.MdpDSI;
                    Int32 idlicence;
                    // The service expects the installed licence id as an Int32. If it does not
                    // parse, no request is made and no error is added, so the result succeeds with
                    // a token that was never set.
                    if (Int32.TryParse(ClientContext.Current.InstalledLicence.LicenceId, out idlicence))
                    {
                        var request = new CustomerDataWS.GetTokenGS1FranceForGCRequestV1() { idLicenceP2013 = idlicence };
                        var result = serviceClient.GetTokenGS1FranceForGC(request);
                        if (result != null)
                        {
                            // A server error message takes precedence over a missing token. Only
                            // when both are absent is the token accepted.
                            if (!string.IsNullOrEmpty(result.ErrorMessage))
                            {
                                businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurWebServiceDSIFmt, result.ErrorMessage);
                            }
                            else if (string.IsNullOrEmpty(result.Token))
                            {
                                businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurJetonVide);
                            }
                            else
                            {
                                businessResult.Value.Token = result.Token;
                                Int32 dureeVie;
                                // ExpireOn is read as a lifetime in seconds for the cache. If it
                                // does not parse, DureeVie keeps the value a new TokenCodeOnLine
                                // gives it.
                                if (Int32.TryParse(result.ExpireOn, out dureeVie))
                                {
                                    businessResult.Value.DureeVie = dureeVie;
                                }
                            }
                        }
                        else
                        {
                            businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurReponseDSIVide);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during binding, the call or disposal becomes one generic error;
                // the exception message goes only to the trace.
                businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt, string.Empty);
                Trace.WriteLine(BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt + "-" + ex.Message);
            }
            #endregion

            return businessResult;
        }

        /// <summary>
        /// Charger le token auprès du serveur de recette DSI
        /// </summary>
        private static BusinessResult<TokenCodeOnLine> ChargerTokenDSIServeurTest()
        {
            // Same steps as the production loader, but with the test proxy types, the test binding
            // name and the non-production DSI address.
            BusinessResult<TokenCodeOnLine> businessResult = new BusinessResult<TokenCodeOnLine>();
            businessResult.Value = new TokenCodeOnLine();

            #region WS

            try
            {
                var binding = new WSHttpBinding();
                // The test binding uses its own name (see the note on the constant).
                binding.Name = _baliseCustomerDataServiceDSITest;

                binding.Security.Mode = SecurityMode.TransportWithMessageCredential;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                binding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

                var endpointAddress = new EndpointAddress(CodeOnLineUIRules.DonnerUrlWebServiceDSI(false));

                using (var serviceClient = new TestCustomerDataWS.CustomerDataServiceV1Client(binding, endpointAddress))
                {
                    serviceClient.ClientCredentials.UserName.UserName = CommonCst.WebServices.UtilisateurDSI;
                    serviceClient.ClientCredentials.UserName.Password = CommonCst.WebServices.MdpDSI;
                    Int32 idlicence;
                    // The licence id rules are the same as in production: if it fails to parse,
                    // the method returns success with no token.
                    if (Int32.TryParse(ClientContext.Current.InstalledLicence.LicenceId, out idlicence))
                    {
                        var request = new TestCustomerDataWS.GetTokenGS1FranceForGCRequestV1() { idLicenceP2013 = idlicence };
                        var result = serviceClient.GetTokenGS1FranceForGC(request);
                        if (result != null)
                        {
                            if (!string.IsNullOrEmpty(result.ErrorMessage))
                            {
                                businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurWebServiceDSIFmt, result.ErrorMessage);
                            }
                            else if (string.IsNullOrEmpty(result.Token))
                            {
                                businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurJetonVide);
                            }
                            else
                            {
                                businessResult.Value.Token = result.Token;
                                Int32 dureeVieToken;
                                if (Int32.TryParse(result.ExpireOn, out dureeVieToken))
                                {
                                    businessResult.Value.DureeVie = dureeVieToken;
                                }
                            }
                        }
                        else
                        {
                            businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurReponseDSIVide);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.CodeOnLineWebService.ErreurWebService, BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt, string.Empty);
                Trace.WriteLine(BusinessErrorResGestionCom.CodeOnLineWebService.ErreurGeneriqueWebServiceFmt + "-" + ex.Message);
            }

            #endregion

            return businessResult;
        }

        /// <summary>
        /// Faire une requete pour la récupération de la dernière version de la structure schéma .xlsx des produits
        /// </summary>
        public static BusinessResult<String> RecupererProduitsSchema(SecretCodeOnLine secretCodeOnLine)
        {
            Requires.NotNull(secretCodeOnLine, nameof(secretCodeOnLine));

            var rt = new BusinessResult<String>();

            // A token failure ends the method before the warning is added and before any request
            // is sent.
            var tokenResult = DonnerTokenCodeOnLine();
            rt.Merge(tokenResult);
            if (!rt.IsSuccess)
            {
                return rt;
            }
            // This warning is added on every call that gets past the token step, so even a
            // successful result carries it.
            rt.AddWarning(BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique, "XYZ 02/10/2019 : Attention, la requête n'est pas encore testé car on a interrompu le développement GS1");

            // Requests the schema as a string, using the token and the GLN secret in the headers.
            var res = InitialiserWebServiceRESTHelper(TypeSerialisationEnum.Json).LancerRequeteGET<String, ErreurCodeOnLine>(CodeOnLineWebServiceRules.GenererRequeteRecuperationProduitsSchema(CodeOnLineUIRules.DonnerUrlWebServiceCodeOnLine(CodeOnLineTypeURL.SiteCodeOnLine)),
                                                                                                                             CodeOnLineWebServiceRules.InitialiserHeadersRequetesCodeOnLine(tokenResult.Value.Token, secretCodeOnLine.Secret), out ErreurCodeOnLine erreurCodeOnLine);

            // Service error details are merged before the transport result; both count toward
            // IsSuccess.
            if (erreurCodeOnLine != null)
            {
                rt.Merge(CodeOnLineWebServiceRules.TraiterErreursWebService(erreurCodeOnLine));
            }

            rt.Merge(res);

            if (!rt.IsSuccess)
            {
                return rt;
            }

            // Value is copied only on success; on failure the caller gets the errors and a null
            // value.
            rt.Value = res.Value;

            return rt;
        }
    }
}
