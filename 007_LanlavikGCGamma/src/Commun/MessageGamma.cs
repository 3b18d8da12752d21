/*
 * Pairs a message type with its content, raw as a stream and parsed as an object; only the type is
 * serialized.
 */
using System;
using System.Runtime.Serialization;
using System.IO;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma.Commun
{
    [DataContract]
    public class MessageGamma
    {
        [DataMember]
        public TypeMessageGamma TypeMessage { get; set; }

        [XmlIgnore]
        public Stream ContenuStream { get; set; }

        [XmlIgnore]
        public MessageXmlGamma Contenu { get; set; }
    }
}
