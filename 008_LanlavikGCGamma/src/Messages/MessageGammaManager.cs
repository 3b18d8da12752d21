/*
 * Central dispatcher for Gamma messages: it maps a body's class or a TypeMessageGamma value to one
 * of four Impl classes, which are cast to ITransformeurXML for serialization and to IValidationXSD
 * for schema loading. SerialiserMessage turns a body into an XDocument through the transformer and
 * puts the transformer's namespace on every unqualified element. ValiderMessage checks a
 * serialized stream against the XSD set, then the reference data, recording each problem in the
 * caller's BusinessResult. A new message type needs a case in both DonnerTypeMessageGamma and
 * DonnerImplementation.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using Lanlavik.GC.Common;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.DonneesReference;
using Lanlavik.GC.Gamma.Messages.Impl;
using Lanlavik.GC.Gamma.Serialization;
using BusinessResult = Lanlavik.Data.BusinessResult;

namespace Lanlavik.GC.Gamma.Messages
{
    /// <summary>
    /// Gestionnaire de messages Gamma
    /// </summary>
    public static class MessageGammaManager
    {
        /// <summary>
        /// Récupérer les transformeurs pour un message.
        /// </summary>
        /// <param name="type">type du message</param>
        /// <returns>ITransformeurXML</returns>
        private static ITransformeurXML DonnerTransformeurXml(System.Type type)
        {
            // Goes through the class-name mapping, so the transformer depends only on the body
            // type's Name.
            return DonnerImplementation<ITransformeurXML>(DonnerTypeMessageGamma(type));
        }

        private static IValidationXSD DonnerValidateurXSD(TypeMessageGamma typeMsgGamma)
        {
            return DonnerImplementation<IValidationXSD>(typeMsgGamma);

        }

        /// <summary>
        /// Matches the short class name and ignores the namespace; any other name falls back to
        /// MFR815. Example: a body of type MFR815DSA.MFR815DSA has Name "MFR815DSA" and gives
        /// TypeMessageGamma.MFR815DSA.
        /// </summary>
        private static TypeMessageGamma DonnerTypeMessageGamma(System.Type type)
        {
            TypeMessageGamma typeMsgGamma = TypeMessageGamma.MFR815;
            switch (type.Name)
            {
                case "MFR815":
                    typeMsgGamma = TypeMessageGamma.MFR815;
                    break;
                case "MFR1004":
                    typeMsgGamma = TypeMessageGamma.MFR1004;
                    break;
                case "MFR815DSA":
                    typeMsgGamma = TypeMessageGamma.MFR815DSA;
                    break;
                case "MFR1004DSA":
                    typeMsgGamma = TypeMessageGamma.MFR1004DSA;
                    break;
            }
            return typeMsgGamma;
        }

        /// <summary>
        /// Méthode pour récupérer l'implementation retournée par le MessageGammaManager  en fonction du type de message et de l interface voulue
        /// </summary>
        /// <typeparam name="T">Type de l'interface à retourner</typeparam>
        /// <param name="typeMessage">Type du message</param>
        /// <returns>T</returns>
        private static T DonnerImplementation<T>(TypeMessageGamma typeMessage)
        {
            // A new Impl instance is created on every call; nothing is cached.
            object implementation = null;

            switch (typeMessage)
            {
                case TypeMessageGamma.MFR815:
                    implementation = new MFR815Impl();
                    break;
                    
                case TypeMessageGamma.MFR1004:
                    implementation = new MFR1004Impl();
                    break;

                case TypeMessageGamma.MFR815DSA:
                    implementation = new MFR815DSAImpl();
                    break;

                case TypeMessageGamma.MFR1004DSA:
                    implementation = new MFR1004DSAImpl();
                    break;
            }
            // An enum value without a case leaves implementation null, so null is returned; an
            // Impl that does not implement T makes this cast throw InvalidCastException.
            return (T)implementation;
        }

        /// <summary>
        /// Sérialiser un message
        /// </summary>
        /// <param name="message">Le message xml gamma</param>
        /// <returns>XDocument</returns>
        internal static XDocument SerialiserMessage(MessageXmlGamma message)
        {
            XDocument xDocument = new XDocument();
            XmlSerializer xmlSerializer = null;
            XmlSerializerNamespaces tns = new XmlSerializerNamespaces();
            tns.Add("", "");

            //On récupère le transformeor
            var transformeurXml = DonnerTransformeurXml(message.Body.GetType());

            //On sérialise l'objet message fonctionel avec l'enveloppe XML 
            var xDoc = transformeurXml.Transformer(message.Body);

            MessageXmlGamma messageGamma = new MessageXmlGamma();

            //on sérialise l'enveloppe XML sans son corps
            xmlSerializer = new XmlSerializer(typeof(MessageXmlGamma), "");
            using (XmlWriter xmlW = xDocument.CreateWriter())
            {
                xmlSerializer.Serialize(xmlW, messageGamma, tns);
            }

            if (xDocument.Root.Descendants("Message").FirstOrDefault() != null)
            {
                xDocument.Root.Descendants("Message").First().Add(new XElement("MessageBody",
                                        from el in xDoc.Elements()
                                        select el));
            }

            xDocument = xDoc;
            
            //On récupère le nameSpace du messageBody à implémenter à sérialisation de l'enveloppe
            XNamespace xns = transformeurXml.GetNamespace();
            // The transformer's namespace goes on the root and every descendant that has none;
            // attributes keep their names because inclureAttributs is false, and already qualified
            // elements keep their own namespace.
            LinqToXmlHelper.RenseignerNamespace(xDocument.Root, xns, false);
            
            return xDocument;
        }

        /// <summary>
        /// Valider un message Gamma 
        /// </summary>
        /// <param name="msgGamma">MessageGamma</param>
        /// <param name="verifierXSD">true si l'on veut vérifier sur les XSD</param>
        /// <param name="verifierDonneesRef">true si l'on veut vérifier les données de référence</param>
        /// <param name="br">Business result</param>
        /// <returns>true si le message passe la validation</returns>
        internal static bool ValiderMessage(MessageGamma msgGamma, bool verifierXSD, bool verifierDonneesRef, BusinessResult br)
        {
            // Starts as valid; each failing check turns it false and adds violations to br.
            bool isOk = true;
            
            if (verifierXSD)
            {
                // Each schema message becomes one Error-level violation.
                List<string> vReturn = ValiderMessageParXSD(msgGamma.ContenuStream, msgGamma.TypeMessage);

                if (vReturn.Count > 0)
                {
                    isOk = false;
                    foreach (string erreurSchema in vReturn)
                    {
                        br.Violations.Add(BusinessErrorKindsCommon.ErreurGenerique, Data.BusinessViolationLevel.Error, erreurSchema);
                    }
                }
            }

            // Reference data is checked only after a clean schema pass; both operands are plain
            // booleans, so & behaves like && here.
            if (isOk & verifierDonneesRef)
            {
                VerificationDonneesRef vDonnes = new VerificationDonneesRef();
                vDonnes.VerifierDonneesRef(msgGamma.Contenu, br);
                // The outcome of VerifierDonneesRef is judged from br.IsSuccess after it has
                // written into br.
                if (!br.IsSuccess)
                {
                    isOk = false;
                }
            }
            return isOk;
        }

        /// <summary>
        /// Valider un message Gamma avec les XSD
        /// </summary>
        /// <param name="streamMsg">flux d'entrée</param>
        /// <param name="typeMessage"> Le type du message</param>
        /// <returns>La liste des erreurs trouvées dans les XSD</returns>
        private static List<string> ValiderMessageParXSD(Stream streamMsg, TypeMessageGamma typeMessage)
        {
            // Source de l'erreur: http://msdn.microsoft.com/fr-fr/library/aa310800(v=vs.71).aspx

            List<string> vErreurs = new List<string>();

            // The Impl for the type adds its schemas to the set, which is compiled before use so a
            // schema problem throws here rather than during reading.
            XmlSchemaSet schemaset = new XmlSchemaSet();
            var validateurXSD = DonnerValidateurXSD(typeMessage);
            validateurXSD.ValoriserSchemaXSD(schemaset);

            schemaset.Compile();
            XmlReaderSettings readerXSDSettings = new XmlReaderSettings();
            // DTDs are parsed, and with XmlResolver null no external schema, DTD or entity is
            // fetched while reading.
            readerXSDSettings.DtdProcessing = DtdProcessing.Parse;
            readerXSDSettings.XmlResolver = null;
            readerXSDSettings.ValidationType = ValidationType.Schema;
            readerXSDSettings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
            readerXSDSettings.Schemas = schemaset;
            // Because a handler is attached, schema violations are collected instead of thrown;
            // malformed XML still throws XmlException from Read.
            readerXSDSettings.ValidationEventHandler += (s, e) =>
            {
                vErreurs.Add(e.Message);
            };

            // Reading to the end is what drives validation; the reader leaves streamMsg open
            // because CloseInput defaults to false, which lets the caller rewind and reuse it.
            using (XmlReader reader = XmlReader.Create(streamMsg, readerXSDSettings))
            {
                // Validation de l'instance du document.
                while (reader.Read());
            }

            return vErreurs;
        }
    }
}
