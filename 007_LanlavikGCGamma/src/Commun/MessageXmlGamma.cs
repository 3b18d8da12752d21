/*
 * Holds a message body under the MessageOperateur XML root; message types such as MFR1004 subclass
 * the empty body class.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma.Commun
{
    [XmlRoot("MessageOperateur")]
    [DataContract]
    public class MessageXmlGamma
    {
        [DataMember]
        public MessageXmlGammaBody Body { get; set; }
    }

    [DataContract]
    public class MessageXmlGammaBody
    {
    }
}
