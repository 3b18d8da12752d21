using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des références y afférentes
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class Bureau
    {
        /// <summary>
        /// Numéro de référence d'un bureau de douanes
        /// </summary>
        [XmlElement(ElementName = "ReferenceNumber", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string NRefBureau { get; set; }
    }
}
