/*
 * Holds the transport arranger as optional strings, VAT number first, then name and postal
 * address. Each property carries matching XmlElement and DataMember orders, so both serializers
 * produce the same element sequence.
 */
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// The element names are the same as on the other trader types, so the parent element name,
    /// TransportArrangerTrader, is what identifies this party in the XML.
    /// </summary>
    [DataContract]
    public class OrganisateurTransport
    {
        /// <summary>
        /// (B18)
        /// </summary>
        [XmlElement(ElementName = "VatNumber", Order = 0), DataMember(Order = 0)]
        public string NumTvaOrgTransp { get; set; }
        /// <summary>
        /// (B30)
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1), DataMember(Order = 1)]
        public string NomOrgTransp { get; set; }
        /// <summary>
        /// (B36)
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2), DataMember(Order = 2)]
        public string AdrOrgTransp { get; set; }
        /// <summary>
        /// (B38)
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3), DataMember(Order = 3)]
        public string AdrOrgTranspCompl { get; set; }
        /// <summary>
        /// (B40)
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 4), DataMember(Order = 4)]
        public string CPOrgTransp { get; set; }
        /// <summary>
        /// (B41)
        /// </summary>
        [XmlElement(ElementName = "City", Order = 5), DataMember(Order = 5)]
        public string VilleOrgTransp { get; set; }
    }
}
