using System;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données relatives aux informations complémentaires concernant le destinataire.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class ComplementDestinataire
    {
        /// <summary>
        /// Holds a member state code checked against reference table TAB_M01. It is a plain string
        /// with no enum counterpart.
        /// </summary>
        [XmlElement(ElementName = "MemberStateCode", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M01")]
        public string ISOEM { get; set; }
    }
}
