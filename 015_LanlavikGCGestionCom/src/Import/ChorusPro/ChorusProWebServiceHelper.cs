/*
 * Obtains a PISTE access token through the DSI customer-data SOAP service and uses it to call the
 * Chorus Pro REST API, either to look up a SIRET or to upload a Factur-X invoice. VerifierSiret
 * and DeposerFactureX both start with DonnerTokenPISTE. That method returns the token cached in
 * the static TokenPISTEValide, or fetches a new one through ChargerTokenPISTE and
 * ChargerTokenDSIServeurProdPourPiste when the cached one is missing or too old. The token, the
 * company's Chorus Pro e-mail and its decoded password become request headers, and a fresh JSON
 * REST helper sends the POST. Connectivity problems, SOAP failures and Chorus Pro error bodies are
 * turned into errors on the returned BusinessResult, and the cached token is shared by every
 * caller of the class.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;


using TestCustomerDataWS = Lanlavik.GC.Common.TestCustomerDataWS;
using CustomerDataWS = Lanlavik.GC.Common.CustomerDataWS;
using Lanlavik.Diagnostics;
using Lanlavik.Net;
using Lanlavik.Progiciel.ServiceModel;

using Lanlavik.Data;

using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Tiers;

using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Import.ChorusPro
{
    public static class ChorusProWebServiceHelper
    {
        #region Private const

        /// <summary>
        /// Token type written into every ChorusProToken built from a DSI response.
        /// </summary>
        private const string _tokenTypeBearer = "Bearer";
        /// <summary>
        /// Binding name given to WSHttpBinding.Name by the test token loader.
        /// </summary>
        private const string _baliseCustomerDataServiceDSITest = "WSHttpBinding_ICustomerDataServiceV11";
        /// <summary>
        /// Binding name given to WSHttpBinding.Name by the production token loader; it differs from
        /// the test name only by its suffix.
        /// </summary>
        private const string _baliseCustomerDataServiceDSIProd = "WSHttpBinding_ICustomerDataServiceV1";

        #endregion Private const

        /// <summary>
        /// Demande un token à Piste sous forme de Business Result d'un <see cref="ChorusProToken"/>
        /// 
        /// Retourne un Businessresult avec un <see cref="ChorusProToken"/> ou une liste d'erreur en cas du problème de connexion ou du pb lors de la récupération du token
        /// </summary>
        /// <returns></returns>
        private static BusinessResult<ChorusProToken> DonnerTokenPISTE()
        {
            // Starts empty, so on the path that reuses the cached token only Value is set and no
            // errors are carried.
            BusinessResult<ChorusProToken> retour = new BusinessResult<ChorusProToken>();

            // With nothing cached, a token is loaded. The cache is filled only when the load
            // succeeds with a value, so a failure leaves it null and the next call tries again.
            if (TokenPISTEValide == null)
            {
                retour = ChargerTokenPISTE();
                if (retour.IsSuccess && retour.Value != null)
                {
                    TokenPISTEValide = retour.Value;
                }
            }
            else
            {
                // The threshold is now minus the token lifetime in seconds. With DureeVie 3600 and
                // the time now 10:30, dtMinTokenValide is 09:30, so a token generated at 10:00
                // lies after it and one generated at 09:00 lies before it.
                DateTime dtMinTokenValide = DateTime.Now.AddSeconds(-TokenPISTEValide.DureeVie);
                // The cached token is reused only when comparing its generation time with the
                // threshold returns 1; any other result reloads it. If the reload fails, the old
                // token stays cached but the returned result carries the errors instead of a
                // usable value.
                if (DateHelper.ComparesDates(TokenPISTEValide.DtGeneration, dtMinTokenValide, DateComparisonType.ComparisonOnly) != 1)
                {
                    retour = ChargerTokenPISTE();
                    if (retour.IsSuccess && retour.Value != null)
                    {
                        TokenPISTEValide = retour.Value;
                    }
                }
                else
                {
                    retour.Value = TokenPISTEValide;
                }
            }
            return retour;
        }

        /// <summary>
        /// Dernier token Piste obtenu, conservé tant qu'il est valide
        /// </summary>
        private static ChorusProToken TokenPISTEValide
        {
            // The property is static and has no locking, so one value is shared by all callers.
            // Only DonnerTokenPISTE reads or writes it.
            get;
            set;
        }
        /// <summary>
        /// Charge le Token nécessaire pour Piste, 
        /// 
        /// Gère la connexion internet et recupère et transforme le retour sous forme de Business Result d'un <see cref="ChorusProToken"/>
        /// 
        /// Retourne un Businessresult avec un <see cref="ChorusProToken"/> ou une liste d'erreur en cas du problème de connexion ou du pb lors de la récupération du token
        /// </summary>
        /// <returns></returns>
        private static BusinessResult<ChorusProToken> ChargerTokenPISTE()
        {
            // This is checked before any SOAP call, so an offline machine gets the common internet
            // error instead of a WCF exception, and the result has no Value set.
            if (!InternetConnection.CheckInternetConnection())
            {
                BusinessResult<ChorusProToken> retour = new BusinessResult<ChorusProToken>();

                retour.AddError(BusinessErrorKindsCommon.ErreursCommunes.ConnexionInternetProbleme, BusinessErrorResCommon.ErreursCommunes.ConnexionInternetProbleme, new object[] { });

                return retour;
            }            
            
            BusinessResult<ChorusProToken> resultToken = ChargerTokenDSIServeurProdPourPiste();
            

            if (resultToken.IsSuccess && resultToken.Value != null )
            {
                // The generation time is stamped on the client when the response arrives.
                // DonnerTokenPISTE measures the token's age from this moment, not from any time
                // given by the server.
                resultToken.Value.DtGeneration = DateTime.Now;
            }
            
            return resultToken;
        }

        /// <summary>
        /// Initialise, configure et retourne un <see cref="WebServiceRESTHelper"/> afin de lecture et serialisation des requetes et reponses en Json
        /// </summary>
        /// <returns></returns>
        private static WebServiceRESTHelper InitialiserWebServiceRESTHelper()
        {
            // A new helper is built for every request and set up for JSON in both directions with
            // DataContract-based reader and writer, so no helper state is shared between calls.
            WebServiceRESTHelper wsHelper = new WebServiceRESTHelper(TypeSerialisationEnum.JSon);

            wsHelper.LecteurReponse = new DataContractJsonLecteurResponse();
            wsHelper.RedacteurRequete = new DataContractJsonRedacteurRequete();

            return wsHelper;
        }

        /// <summary>
        /// Envoie une requête REST via POST à Chorus Pro (Piste) afin de rechercher la structure correspondant au SIRET
        /// </summary>
        /// <param name="siret"></param>
        /// <param name="entrepriseFacturante"></param>
        /// <returns></returns>
        public static BusinessResult<ChorusProReponseRechercherStructure> VerifierSiret(string siret, EntrepriseFacturante entrepriseFacturante)
        {
            // entrepriseFacturante supplies the Chorus Pro credentials, so it is required; siret
            // is passed on without a check.
            Requires.NotNull(entrepriseFacturante, "entrepriseFacturante");

            BusinessResult<ChorusProReponseRechercherStructure> retour = new BusinessResult<ChorusProReponseRechercherStructure>();


            BusinessResult<ChorusProToken> resultToken = ChorusProWebServiceHelper.DonnerTokenPISTE();
            // Token errors are merged first. When there are any, IsSuccess is false and no request
            // is sent.
            retour.Merge(resultToken);

            if (retour.IsSuccess)
            {

                // The headers combine the Chorus Pro login, the stored password after
                // StringHelperGc.Decoder, and the PISTE token.
                Dictionary<string, string> entetes = ChorusProWebServiceRules.DonnerHeadersChorusPro(entrepriseFacturante.EmailChorusPro, StringHelperGc.Decoder(entrepriseFacturante.MotPasseChorusPro), resultToken.Value);

                ChorusProErreur erreur;
                // This assignment replaces retour with the POST outcome, so what was merged from
                // the token result is not carried further. The PISTE base URL is extended with the
                // SIRET search path, and the same content type is given for both trailing
                // arguments.
                retour = ChorusProWebServiceHelper.InitialiserWebServiceRESTHelper().LancerRequetePOST<ChorusProStructure, ChorusProReponseRechercherStructure, ChorusProErreur>(
                                        ChorusProWebServiceRules.DonnerUrlRequeteRechercherSiret(ChorusProUIRules.DonnerUrlWebServicePISTE()),
                                        entetes,
                                        ChorusProWebServiceRules.GenererRequeteVerifierSiretChorusPro(siret),
                                        out erreur,
                                        ChorusProWebServiceRules.DonnerContentTypeRequeteChorusPro(), ChorusProWebServiceRules.DonnerContentTypeRequeteChorusPro());
                // A non-null erreur means Chorus Pro returned an error body. It is translated into
                // business errors and merged onto the POST result.
                if (erreur != null)
                {
                    retour.Merge(ChorusProWebServiceRules.TraiterErreursChorusPro(erreur));
                }
            }

            return retour;
        }


        /// <summary>
        /// Envoie une requête REST via POST à Chorus Pro (Piste) afin de déposer une facture Factur-X
        /// </summary>
        /// <param name="pdf"></param>
        /// <param name="nomFichier"></param>
        /// <param name="entrepriseFacturante"></param>
        /// <returns></returns>
        public static BusinessResult<ChorusProReponseDeposerFactureX> DeposerFactureX(string pdf, string nomFichier, EntrepriseFacturante entrepriseFacturante)
        {
            Requires.NotNull(entrepriseFacturante, "entrepriseFacturante");

            BusinessResult<ChorusProReponseDeposerFactureX> retour = new BusinessResult<ChorusProReponseDeposerFactureX>();

            // This follows the same sequence as VerifierSiret: token, headers, POST, then merging
            // any Chorus Pro error.
            BusinessResult<ChorusProToken> resultToken = ChorusProWebServiceHelper.DonnerTokenPISTE();
            retour.Merge(resultToken);

            if (retour.IsSuccess)
            {

                Dictionary<string, string> entetes = ChorusProWebServiceRules.DonnerHeadersChorusPro(entrepriseFacturante.EmailChorusPro, StringHelperGc.Decoder(entrepriseFacturante.MotPasseChorusPro), resultToken.Value);

                ChorusProErreur erreur;
                // The body is a ChorusProDeposerFlux built from the pdf string and the file name.
                // As in VerifierSiret, retour is replaced by the POST outcome.
                retour = ChorusProWebServiceHelper.InitialiserWebServiceRESTHelper().LancerRequetePOST<ChorusProDeposerFlux, ChorusProReponseDeposerFactureX, ChorusProErreur>(
                                        ChorusProWebServiceRules.DonnerUrlRequeteDeposerFactureX(ChorusProUIRules.DonnerUrlWebServicePISTE()),
                                        entetes,
                                        ChorusProWebServiceRules.GenererRequeteDeposerFactureXChorusPro(pdf, nomFichier),
                                        out erreur, ChorusProWebServiceRules.DonnerContentTypeRequeteChorusPro(), ChorusProWebServiceRules.DonnerContentTypeRequeteChorusPro());
                if (erreur != null)
                {
                    retour.Merge(ChorusProWebServiceRules.TraiterErreursChorusPro(erreur));
                }
            }

            return retour;
        }



        /// <summary>
        /// Créer le webService DSI lié à Piste afin de charger et retourner un <see cref="ChorusProToken"/>
        /// 
        /// Retourne un Businessresult avec un <see cref="ChorusProToken"/> ou une liste d'erreur en cas du problème de connexion ou du pb lors de la récupération du token
        /// </summary>
        /// <returns></returns>
        private static BusinessResult<ChorusProToken> ChargerTokenDSIServeurTestPourPiste()
        {
            BusinessResult<ChorusProToken> retour = new BusinessResult<ChorusProToken>();

            // Value is preset to an empty token, so on every error path the result still holds a
            // non-null, empty ChorusProToken alongside its errors.
            retour.Value = new ChorusProToken();

            try
            {

                // With TransportWithMessageCredential, HTTPS secures the channel and the DSI user
                // name and password travel as message credentials, so the transport sends no
                // client credential of its own.
                WSHttpBinding myBinding = new WSHttpBinding();
                myBinding.Name = _baliseCustomerDataServiceDSITest; //Nom du endpoint du webService Binding
                myBinding.Security.Mode = SecurityMode.TransportWithMessageCredential;
                myBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                myBinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

                // Passing false selects the test DSI URL; the production loader passes true.
                EndpointAddress endPointAddress = new EndpointAddress(ChorusProUIRules.DonnerUrlWebServiceDSI(false));

                // The using block disposes the WCF client even when the call throws, and the
                // exception then reaches the catch below.
                using (TestCustomerDataWS.CustomerDataServiceV1Client customerDataServiceClient = new TestCustomerDataWS.CustomerDataServiceV1Client(myBinding, endPointAddress))
                {
                    customerDataServiceClient.ClientCredentials.UserName.UserName = CommonCst.WebServices.UtilisateurDSI;
                    customerDataServiceClient.ClientCredentials.UserName.Password = CommonCst.WebServices.MdpDSI;


                    int licenceId;

                    // The request needs a numeric licence id. If the installed licence id does not
                    // parse, no call is made and no error is added, which leaves the empty token
                    // set above.
                    if (int.TryParse(ClientContext.Current.InstalledLicence.LicenceId, out licenceId))
                    {
                        TestCustomerDataWS.GetTokenPisteForGCRequestV1 customerDataServiceRequest = new TestCustomerDataWS.GetTokenPisteForGCRequestV1()
                        {
                            LicenceId = licenceId,
                            Environment = TestCustomerDataWS.PisteEnvironment.TEST
                        };

                        TestCustomerDataWS.GetTokenPisteForGCResponseV1 customerDataServiceReponse = customerDataServiceClient.GetTokenPisteForGC(customerDataServiceRequest);

                        if (customerDataServiceReponse != null)
                        {
                            // An error message takes priority and is reported with its text, even
                            // if a token also came back.
                            if (!string.IsNullOrEmpty(customerDataServiceReponse.ErrorMessage))
                            {
                                retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService, customerDataServiceReponse.ErrorMessage);
                            }
                            else if (string.IsNullOrEmpty(customerDataServiceReponse.Token))
                            {
                                retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurJetonVide);
                            }
                        }
                        else
                        {
                            retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurReponseDSIVide);
                        }

                        // This is checked apart from the error branches, so a token is converted
                        // whenever one is present, even when an error message was also reported.
                        if (customerDataServiceReponse != null && !string.IsNullOrEmpty(customerDataServiceReponse.Token))
                        {
                            retour.Value = TokenReponseDSITestEnTokenChorus(customerDataServiceReponse);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception, whether from the channel, security or a timeout, becomes a
                // generic error with an empty detail. The exception and its message go only to the
                // trace.
                retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService, string.Empty);

                Trace.Write(ex);

                Trace.WriteLine(BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService + "-" + ex.Message);
            }


            return retour;
        }

        /// <summary>
        /// Créer le webService DSI lié à Piste afin de charger et retourner un <see cref="ChorusProToken"/>
        /// 
        /// Retourne un Businessresult avec un <see cref="ChorusProToken"/> ou une liste d'erreur en cas du problème de connexion ou du pb lors de la récupération du token
        /// </summary>
        /// <returns></returns>
        private static BusinessResult<ChorusProToken> ChargerTokenDSIServeurProdPourPiste()
        {
            // Same steps as the test loader, but with the production binding name, the production
            // URL (true) and the PROD environment in the request.
            BusinessResult<ChorusProToken> retour = new BusinessResult<ChorusProToken>();

            retour.Value = new ChorusProToken();

            try
            {

                WSHttpBinding myBinding = new WSHttpBinding();
                myBinding.Name = _baliseCustomerDataServiceDSIProd; //Nom du endpoint du webService Binding
                myBinding.Security.Mode = SecurityMode.TransportWithMessageCredential;
                myBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                myBinding.Security.Message.ClientCredentialType = MessageCredentialType.UserName;

                EndpointAddress endPointAddress = new EndpointAddress(ChorusProUIRules.DonnerUrlWebServiceDSI(true));

                using (CustomerDataWS.CustomerDataServiceV1Client customerDataServiceClient = new CustomerDataWS.CustomerDataServiceV1Client(myBinding, endPointAddress))
                {
                    customerDataServiceClient.ClientCredentials.UserName.UserName = CommonCst.WebServices.UtilisateurDSI;
                    customerDataServiceClient.ClientCredentials.UserName.Password = CommonCst.WebServices.MdpDSI;


                    int licenceId;

                    // If the licence id is not an integer, no call is made and no error is added,
                    // and the empty token preset above is returned.
                    if (int.TryParse(ClientContext.Current.InstalledLicence.LicenceId, out licenceId))
                    {
                        CustomerDataWS.GetTokenPisteForGCRequestV1 customerDataServiceRequest = new CustomerDataWS.GetTokenPisteForGCRequestV1()
                        {
                            LicenceId = licenceId,
                            Environment = CustomerDataWS.PisteEnvironment.PROD
                        };

                        CustomerDataWS.GetTokenPisteForGCResponseV1 customerDataServiceReponse = customerDataServiceClient.GetTokenPisteForGC(customerDataServiceRequest);

                        if (customerDataServiceReponse != null)
                        {
                            if (!string.IsNullOrEmpty(customerDataServiceReponse.ErrorMessage))
                            {
                                retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService, customerDataServiceReponse.ErrorMessage);
                            }
                            else if (string.IsNullOrEmpty(customerDataServiceReponse.Token))
                            {
                                retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurJetonVide);
                            }
                        }
                        else
                        {
                            retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurReponseDSIVide);
                        }

                        // A token present in the response is converted even if an error was added
                        // above.
                        if (customerDataServiceReponse != null && !string.IsNullOrEmpty(customerDataServiceReponse.Token))
                        {
                            retour.Value = TokenReponseDSIProdEnTokenChorus(customerDataServiceReponse);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reduced to a generic business error; details go only to the
                // trace.
                retour.AddError(BusinessErrorKindsGestionCom.ChorusProWebService.ErreurWebService, BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService, string.Empty);

                Trace.Write(ex);

                Trace.WriteLine(BusinessErrorResGestionCom.ChorusProWebService.ErreurGeneriqueWebService + "-" + ex.Message);
            }


            return retour;
        }

        /// <summary>
        /// Créer un <see cref="ChorusProToken"/> à l'aide du Token <see cref="TestCustomerDataWS.GetTokenPisteForGCResponseV1"/> passé en paramèatres
        /// </summary>
        /// <param name="tokenReponseDSI"></param>
        /// <returns></returns>
        private static ChorusProToken TokenReponseDSITestEnTokenChorus(TestCustomerDataWS.GetTokenPisteForGCResponseV1 tokenReponseDSI)
        {
            // The callers reach this only after checking that the response is not null and its
            // Token is not empty.
            Requires.NotNull(tokenReponseDSI, "tokenReponseDSI");

            ChorusProToken retour = new ChorusProToken();
            retour.Token = tokenReponseDSI.Token;

            int dureeVie;

            // ExpiresIn arrives as a string. When it is not an integer, DureeVie keeps the value a
            // new ChorusProToken starts with, and DonnerTokenPISTE still treats it as the lifetime
            // in seconds.
            if (int.TryParse(tokenReponseDSI.ExpiresIn, out dureeVie))
            {
                retour.DureeVie = dureeVie;
            }

            retour.Type = ChorusProWebServiceHelper._tokenTypeBearer;

            return retour;
        }
        /// <summary>
        /// Créer un <see cref="ChorusProToken"/> à l'aide du Token <see cref="CustomerDataWS.GetTokenPisteForGCResponseV1"/> passé en paramèatres
        /// </summary>
        /// <param name="tokenReponseDSI"></param>
        /// <returns></returns>
        private static ChorusProToken TokenReponseDSIProdEnTokenChorus(CustomerDataWS.GetTokenPisteForGCResponseV1 tokenReponseDSI)
        {
            // Production counterpart of TokenReponseDSITestEnTokenChorus; the two differ only in
            // the generated response type they read.
            Requires.NotNull(tokenReponseDSI, "tokenReponseDSI");

            ChorusProToken retour = new ChorusProToken();
            retour.Token = tokenReponseDSI.Token;

            int dureeVie;

            if (int.TryParse(tokenReponseDSI.ExpiresIn, out dureeVie))
            {
                retour.DureeVie = dureeVie;
            }

            retour.Type = ChorusProWebServiceHelper._tokenTypeBearer;

            return retour;
        }
    }
}
