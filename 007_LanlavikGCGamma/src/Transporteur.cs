/*
 * Holds the first transporter as optional strings: VAT number, name and postal address. Each
 * property carries matching XmlElement and DataMember orders, so XmlSerializer and
 * DataContractSerializer emit the same element sequence.
 */
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// The element names are the same as on the other trader types, so the parent element,
    /// FirstTransporterTrader, is what identifies this party. Null strings are left out of the
    /// XmlSerializer output.
    /// </summary>
    [DataContract]
    public class Transporteur
    {
        /// <summary>
        /// (B52)
        /// </summary>
        [XmlElement(ElementName = "VatNumber", Order = 0), DataMember(Order = 0)]
        public string NumTvaTransp { get; set; }
        /// <summary>
        /// (B52)
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1), DataMember(Order = 1)]
        public string NomTransp { get; set; }
        /// <summary>
        /// (B64)
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2), DataMember(Order = 2)]
        public string AdrTransp { get; set; }
        /// <summary>
        /// (B66)
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3), DataMember(Order = 3)]
        public string AdrTranspCompl { get; set; }
        /// <summary>
        /// (B68)
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 4), DataMember(Order = 4)]
        public string CPTransp { get; set; }
        /// <summary>
        /// (B69)
        /// </summary>
        [XmlElement(ElementName = "City", Order = 5), DataMember(Order = 5)]
        public string VilleTransp { get; set; }
    }
}
