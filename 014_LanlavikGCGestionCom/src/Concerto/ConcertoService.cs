/*
 * Prepares and sends DCA declarations to the Concerto web service in two separate calls.
 * PreparerEnvoiVersConcerto validates the DCA and takes the next counter value from the stored
 * parameters to build the dossier reference. It then stamps that reference on the sender and
 * serialises the DCA to bytes through ConcertoManager, all inside one data access session.
 * EnvoyerXmlVersConcerto later sends those bytes with a signature: InvoquerWS posts them over
 * HTTPS to a URL taken from a local XML configuration file. TraiterRetourWS then decodes the
 * reply, whose return code, not the HTTP status, tells whether the send succeeded. Failures are
 * collected in a BusinessResult rather than thrown.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Configuration;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Concerto;
using Lanlavik.GC.GestionCom.Concerto.Enums;
using Lanlavik.GC.GestionCom.Concerto.Metier;
using Lanlavik.GC.GestionCom.Concerto.WS;
using Lanlavik.GC.Gamma.DonneesReference;
using Lanlavik.ServiceModel;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Concerto
{
    /// <summary>
    /// Service de gestion des envois pour Concerto
    /// </summary>
    public class ConcertoService : ServiceBase, IConcertoService
    {
        /// <summary>
        /// Serialiser un Dca pour Concerto
        /// </summary>
        /// <param name="dca">Dca à sérialiser</param>
        /// <param name="prefixeRefDossier">Prefixe pour la référence du dossier Concerto</param>
        /// <param name="refDossier">Renvoi de référence du dossier Concerto</param>
        /// <param name="xmlDca">Xml du document déclaratif</param>
        /// <param name="br">Résultat de l'opération</param>
        /// <returns>True si le dca est serialisé sans erreur, sinon False</returns>
        public bool PreparerEnvoiVersConcerto(DcaConcerto dca, string prefixeRefDossier, out string refDossier, out byte[] xmlDca, out BusinessResult br)
        {
            // The outputs start as null, so a failed preparation never hands back a partial
            // reference or partial XML.
            br = new BusinessResult();
            refDossier = null;
            xmlDca = null;
            bool serialisationOk = false;
            Stream streamDca = null;

            BusinessResult brCheckDca;
            // Validation runs before the session is opened, so an invalid DCA never reaches the
            // counter increment.
            bool dcaValide = ValiderDca(dca, out brCheckDca);
            br.Merge(brCheckDca);

            if (dcaValide && br.IsSuccess)
            {
                // Complete is called at the end only when every step left br successful. Any
                // failure leaves the session disposed without it.
                using (GCDataAccessSession dbSession = new GCDataAccessSession(br, typeof(ConcertoService)))
                {
                    //Récupérer les infos dans paramétrage
                    ParamConcertoService paramSvc = new ParamConcertoService();

                    ParamConcerto paramConcerto = paramSvc.Charger(out BusinessResult brCharge);
                    br.Merge(brCharge);

                    // Charger returns null when no parameters were saved. The blocking violation
                    // added here stops the flow before paramConcerto.Id is read.
                    if (br.IsSuccess && paramConcerto == null)
                    {
                        br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ParamConcertoInexistant, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Concerto.ParamConcertoInexistant);
                    }

                    if (br.IsSuccess)
                    {
                        //Incrémenter et récupérer le compteur
                        int compteurConcerto = Lanlavik.GC.GestionCom.Concerto.DAL.ParamConcertoDAL.IncrementerEtRenvoyerCompteur(paramConcerto.Id, br);
                        // The counter is zero-padded to at least six invariant digits and joined
                        // to a non-empty prefix with a hyphen. For example, prefix LOT and counter
                        // 42 give LOT-000042, an empty prefix gives 000042, and counter 1234567
                        // gives LOT-1234567.
                        if (br.IsSuccess)
                        {
                            //Attribuer un numéro de référence
                            refDossier = (!string.IsNullOrEmpty(prefixeRefDossier) ? prefixeRefDossier + "-" : "") + compteurConcerto.ToString("D6", CultureInfo.InvariantCulture);
                            // The reference is set before SerialiserDca is called, so
                            // serialisation sees the same value that is returned in refDossier.
                            dca.Expediteur.ReferenceInterne = refDossier;
                        }
                    }

                    //Sérialiser
                    if (br.IsSuccess)
                    {
                        // A serialisation exception becomes a blocking ErreurSerialisation
                        // violation carrying its message. The session is then left without
                        // Complete.
                        try
                        {
                            streamDca = ConcertoManager.SerialiserDca(dca, paramConcerto, br);
                        }
                        catch (Exception e)
                        {
                            br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ErreurSerialisation, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Concerto.ErreurSerialisation, e.Message);
                        }
                    }

                    if (br.IsSuccess && streamDca != null)
                    {
                        // serialisationOk becomes true only when br is still successful and this
                        // conversion returns a non-null array.
                        xmlDca = streamDca.StreamToByteArray();
                        if (xmlDca != null)
                        {
                            serialisationOk = true;
                        }
                    }

                    if (br.IsSuccess)
                    {
                        dbSession.Complete();
                    }
                }
            }

            return serialisationOk;
        }

        /// <summary>
        /// Invoquer le WebService Concerto avec les xmls
        /// </summary>
        public bool EnvoyerXmlVersConcerto(string refDossier, byte[] xmlDca, byte[] xmlSignature, ConcertoWebServiceEnum wsInvoque, out BusinessResult br)
        {
            // Parameters are loaded again here because this call runs separately from the
            // preparation. The web service is invoked only when loading reported no failure.
            br = new BusinessResult();
            bool envoiOk = false;

            //Récupérer les infos dans paramétrage
            ParamConcertoService paramSvc = new ParamConcertoService();
            ParamConcerto paramConcerto = paramSvc.Charger(out BusinessResult brCharge);
            br.Merge(brCharge);

            //Invocation du webService Concerto
            if (br.IsSuccess)
            {
                envoiOk = InvoquerWS(refDossier, paramConcerto, xmlDca, xmlSignature, wsInvoque, br);
            }

            return envoiOk;
        }

        /// <summary>
        /// Both checks always run, so rule and reference-data violations are gathered together in
        /// br. The result is true only when ConcertoRules accepts the DCA and br holds no failure
        /// afterwards.
        /// </summary>
        private static bool ValiderDca(DcaConcerto dca, out BusinessResult br)
        {
            br = new BusinessResult();
            bool brOk = false;

            brOk = ConcertoRules.ValiderDca(dca, br);
            new VerificationDonneesRef().VerifierDonneesRef(dca, br);
            if (brOk && !br.IsSuccess)
            {
                brOk = false;
            }

            return brOk;
        }

        /// <summary>
        /// Returns true only when the reply carries return code 0. Any other outcome adds a
        /// blocking violation to br, except a reply without a readable return element, which just
        /// yields false.
        /// </summary>
        private static bool InvoquerWS(string refDossier, ParamConcerto paramConcerto, byte[] xmlDca, byte[] xmlSignature, ConcertoWebServiceEnum wsInvoque, BusinessResult br)
        {
            bool envoiOk = false;
            string xdcaBase64;
            string xsignBase64 = "";
            //Création du xml de config
            XDocument xConfig = ObtenirConfiguration();

            //Conversion des binaires transmis en Base64
            xdcaBase64 = Convert.ToBase64String(xmlDca);
            // Convert.ToBase64String throws on a null array, and this line runs before the try
            // block. So xmlDca and xmlSignature must both be non-null, and an exception here
            // reaches the caller unconverted.
            xsignBase64 = Convert.ToBase64String(xmlSignature);

            //Paramètres à transmettre à la Fonction
            //      "ressortissant={0};operateur={1};dossier={2}"
            var sressortissant = string.Format(CultureInfo.InvariantCulture, "ressortissant={0};operateur={1};dossier={2}", paramConcerto.NrRessortissant, paramConcerto.Operateur, refDossier);

            //Pour les tests, sauvegarder en local le document pour contrôle
            if (xConfig != null)
            {
                // The environment is read from the first attribute of the configuration root,
                // whatever its name, and defaults to PROD. Only the exact value TEST saves the DCA
                // bytes, without the signature, to a fixed local file; FileMode.Create overwrites
                // that file on each call.
                if (((xConfig.Root.FirstAttribute != null) ? xConfig.Root.FirstAttribute.Value : "PROD") == "TEST")
                {
                    string tmpLocalPath = "C:\\TEMP\\concerto\\";
                    string tmpLocalFilename = "concerto.xml";

                    if (!File.Exists(tmpLocalPath))
                    {
                        Directory.CreateDirectory(tmpLocalPath);
                    }

                    using (Stream fichierConcerto = new FileStream(tmpLocalPath + tmpLocalFilename, FileMode.Create))
                    {
                        var documentBytes = xmlDca;
                        fichierConcerto.Write(documentBytes, 0, documentBytes.Length);
                    }
                }
            }

            try
            {
                // ServicePointManager holds the callback process-wide, so it is attached only for
                // this call and detached in finally, even when the call throws.
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertValidate;
                // GetUrlWS returns null when no URL matches. EndpointAddress then throws inside
                // this try, and the failure is reported as ErreurInvocationWS.
                EndpointAddress epAdd = new EndpointAddress(GetUrlWS(wsInvoque));
                string retourWS;

                // Transport security mode makes the binding accept only an https address.
                using (ConnectorClient wsClient = new ConnectorClient(new BasicHttpBinding(BasicHttpSecurityMode.Transport), epAdd))
                {
                    //paramètres : fonction, paramètres, ensembleXML, signature
                    retourWS = wsClient.wsCall("EMISSION", sressortissant, xdcaBase64, xsignBase64);
                }

                // A parse failure inside TraiterRetourWS is not caught there, so it lands in the
                // general catch below.
                var messageWS = TraiterRetourWS(retourWS, br);
                //Le retour de concerto ne respecte pas les standards HTTP : Il renvoie les erreurs en tant que retour dans le corps du message
                if (messageWS != null && messageWS.CodeRetour != null)
                {
                    // Any code other than 0 becomes an EchecEmissionConcerto violation with the
                    // code, the cause, a hint and the first decoded data entry. Only code -1 fills
                    // the hint, using the VerifParamConcerto resource text.
                    if (messageWS.CodeRetour.Code == "0")
                    {
                        envoiOk = true;
                    }
                    else
                    {
                        string astuce = "";
                        if (messageWS.CodeRetour.Code == "-1")
                        {
                            astuce = Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Concerto.VerifParamConcerto);
                        }
                        br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.EchecEmissionConcerto, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Concerto.EchecEmissionConcerto, messageWS.CodeRetour.Code, messageWS.Cause, astuce, ((messageWS.Erreurs != null) && (messageWS.Erreurs.Count > 0)) ? messageWS.Erreurs[0] : "");
                    }
                }
            }
            catch (EndpointNotFoundException)
            {
                // This catch has to come before the general one: EndpointNotFoundException derives
                // from Exception, so a later placement would make it unreachable.
                br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.EndPointNonTrouve, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Concerto.EndPointNonTrouve);
            }
            catch (Exception ex)
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.Concerto.ErreurInvocationWS, BusinessViolationLevel.Blocking, BusinessErrorResGestionCom.Concerto.ErreurInvocationWS, ex.Message);
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback -= RemoteCertValidate;
            }

            return envoiOk;
        }

        /// <summary>
        /// CanDeserialize only checks that the root element is wsmessage; for any other root, null
        /// is returned with no violation. Each data entry is base64-decoded in place. When an entry
        /// echoes the sent document, the span from the XML declaration through the closing DcaBnic
        /// tag is cut out.
        /// </summary>
        private static MessageWSConcerto TraiterRetourWS(string xml, BusinessResult br)
        {
            MessageWSConcerto message = null;
            XDocument xdoc = XDocument.Parse(xml);
            var xmlSerializer = new XmlSerializer(typeof(MessageWSConcerto));
            if (xmlSerializer.CanDeserialize(xdoc.CreateReader()))
            {
                try
                {
                    message = (MessageWSConcerto)xmlSerializer.Deserialize(xdoc.CreateReader());
                    if ((message != null) && (message.Erreurs != null) && (message.Erreurs.Count > 0))
                    {
                        for (int i = 0; i < message.Erreurs.Count; i++)
                        {
                            string erreur = message.Erreurs[i].DecoderBase64String();
                            if ((erreur.IndexOf(@"<?xml ", StringComparison.OrdinalIgnoreCase) > -1) && (erreur.IndexOf(@"</DcaBnic>", StringComparison.OrdinalIgnoreCase) > -1))
                            {
                                // The added 10 is the length of the closing DcaBnic tag, so the
                                // cut ends right after it. For example, with the declaration at
                                // index 5 and the tag at 100, 105 characters are removed from
                                // index 5 onward, up to index 110.
                                erreur = erreur.Remove(erreur.IndexOf(@"<?xml ", StringComparison.OrdinalIgnoreCase), erreur.IndexOf(@"</DcaBnic>", StringComparison.OrdinalIgnoreCase) - erreur.IndexOf(@"<?xml ", StringComparison.OrdinalIgnoreCase) + 10);
                            }
                            message.Erreurs[i] = erreur;
                        }
                    }
                }
                catch (Exception e)
                {
                    // On failure, message is null if deserialisation threw, or partly decoded if
                    // the decoding loop threw.
                    br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, BusinessViolationLevel.Blocking, e.Message);
                }
            }

            return message;
        }

        /// <summary>
        /// Maps a wsmessage reply with a return element carrying the code attribute, a cause
        /// element, and any number of data elements. XmlElement on the list turns each data element
        /// into one entry, with no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlRoot("wsmessage")]
        public class MessageWSConcerto
        {
            [System.Xml.Serialization.XmlElement("return")]
            public CodeRetourWS CodeRetour { get; set; }
            [System.Xml.Serialization.XmlElement("cause")]
            public string Cause { get; set; }
            [System.Xml.Serialization.XmlElement("data")]
            public System.Collections.Generic.List<string> Erreurs { get; set; }

            public class CodeRetourWS
            {
                [System.Xml.Serialization.XmlAttribute("code")]
                public string Code { get; set; }
            }
        }

        /// <summary>
        /// Resolves the web service URL in its constructor. URL stays null when the configuration
        /// has no matching URL element.
        /// </summary>
        private class ConcertoUrlConfig
        {
            private string _url;

            public string URL
            {
                get
                {
                    return _url;
                }
            }

            public ConcertoUrlConfig(ConcertoWebServiceEnum wsInvoque)
            {
                //Création du xml de config
                XDocument xConfig = ObtenirConfiguration();
                if (xConfig != null)
                {
                    //Récupération du mode P ou T dans l'attribut envMode de xConfig si existe sinon "PRODUCTION" Cognac
                    string envMode = ((xConfig.Root.FirstAttribute != null) ? xConfig.Root.FirstAttribute.Value : "PROD");

                    //Recherche de l'URL
                    string idRecherche = "";
                    // PROD selects the CognacProd or ArmagnacProd id, and any other value selects
                    // the Test ids. An enum value that is neither COGNAC nor ARMAGNAC leaves
                    // idRecherche empty.
                    if (envMode == "PROD")
                    {
                        if (wsInvoque == ConcertoWebServiceEnum.COGNAC)
                        {
                            idRecherche = "CognacProd";
                        }
                        else if (wsInvoque == ConcertoWebServiceEnum.ARMAGNAC)
                        {
                            idRecherche = "ArmagnacProd";
                        }
                    }
                    else
                    {
                        if (wsInvoque == ConcertoWebServiceEnum.COGNAC)
                        {
                            idRecherche = "CognacTest";
                        }
                        else if (wsInvoque == ConcertoWebServiceEnum.ARMAGNAC)
                        {
                            idRecherche = "ArmagnacTest";
                        }
                    }

                    //Renvoi de l'URL du WS
                    XElement xUrlWS = xConfig.Root.Elements("URL").FirstOrDefault(elt => ((elt.Attribute("id") != null) && (elt.Attribute("id").Value == idRecherche)));
                    // The first URL element whose id attribute equals idRecherche wins, and its
                    // text content becomes the URL.
                    if (xUrlWS != null)
                    {
                        _url = xUrlWS.Value;
                    }
                }
            }
        }

        private static Uri GetUrlWS(ConcertoWebServiceEnum wsInvoque)
        {
            ConcertoUrlConfig config = new ConcertoUrlConfig(wsInvoque);
            if (!string.IsNullOrEmpty(config.URL))
            {
                return new Uri(config.URL);
            }
            return null;
        }

        /// <summary>
        /// A request whose address contains the Concerto connector path is accepted only with no
        /// policy error and a certificate subject containing CONCERTO, compared in upper case. Any
        /// other sender, including one that is not an HttpWebRequest, is accepted only with no
        /// policy error.
        /// </summary>
        private static bool RemoteCertValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            //http://stackoverflow.com/questions/777607/the-remote-certificate-is-invalid-according-to-the-validation-procedure-using

            //On décode si on appelle le WS Concerto
            HttpWebRequest req = sender as HttpWebRequest;
            if (req != null && req.RequestUri.AbsoluteUri.Contains("concertobn.fr/ConcertoWsConnect/services/Connector"))
            {
                //si le certificat est valide et indique Concerto, on l'accepte
                if (error == SslPolicyErrors.None && cert.Subject.ToUpperInvariant().Contains("CONCERTO"))
                    return true;
                else
                    return false;
            }

            //don't ignore any certificate errors
            return error == SslPolicyErrors.None;
        }

        /// <summary>
        /// The file is read from disk on every call, from XSD\Concerto under the application base
        /// directory. One send therefore reads it twice: once in InvoquerWS and once for the URL.
        /// </summary>
        private static XDocument ObtenirConfiguration()
        {
            return XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + @"\XSD\Concerto\ConcertoUrlConfig.xml");
        }
    }
}
