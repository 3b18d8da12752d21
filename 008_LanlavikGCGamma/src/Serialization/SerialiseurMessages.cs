/*
 * Produces the serialized bytes of a Gamma envelope as a MemoryStream: MessageGammaManager builds
 * the XDocument, which an XmlWriter writes into memory. The stream is handed back open and
 * rewound, and the caller owns and disposes it.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.Messages;

namespace Lanlavik.GC.Gamma.Serialization
{
    /// <summary>
    /// Classe de sérialisation d'un message
    /// </summary>
    public static class SerialiseurMessages
    {
        /// <summary>
        /// Sérialiser un message Gamma
        /// </summary>
        /// <param name="msg">le message xml gamma</param>
        /// <returns>stream</returns>
        public static Stream SerialiseMessage(MessageXmlGamma msg)
        {
            MemoryStream ms = new MemoryStream();
            XmlSerializerNamespaces tns = new XmlSerializerNamespaces();
            tns.Add("", "");

            //On appelle le MessageGammaManager   qui est l'objet qui permet d'aller chercher les transformeurs en fonction du type de message outil
            // de sérialisation xml en dur pour une grosse série d'objets
            var xDoc = MessageGammaManager.SerialiserMessage(msg);

            XmlWriterSettings settings = new XmlWriterSettings();
            // Output is UTF-8 with no byte order mark.
            settings.Encoding = new UTF8Encoding(false);

            using (XmlWriter xmlWriter = XmlWriter.Create(ms, settings))
            {
                xDoc.Save(xmlWriter);
            }
            // Rewound so readers such as the XSD validation start at the first byte.
            ms.Position = 0;
            return ms;
        }
    }
}
