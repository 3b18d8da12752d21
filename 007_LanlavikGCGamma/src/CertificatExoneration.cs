using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données décrivant un certificat d'exonération
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class CertificatExoneration
    {
        /// <summary>
        /// Description du certificat
        /// </summary>
        [XmlElement(ElementName = "DocumentDescription", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string DescCert { get; set; }
        /// <summary>
        /// Référence du certificat
        /// </summary>
        [XmlElement(ElementName = "ReferenceOfDocument", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string RefCert { get; set; }
    }
}
