/*
 * Holds the delivery place trader as optional strings: identifier, name and postal address.
 * Matching XmlElement and DataMember orders make both serializers emit the fields in the same
 * sequence, identifier first and city last.
 */
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// XmlSerializer leaves null strings out of its output, while DataContractSerializer by default
    /// writes a null member as a nil element.
    /// </summary>
    [DataContract]
    public class LieuLivraison
    {
        /// <summary>
        /// (B34)
        /// </summary>
        [XmlElement(ElementName = "Traderid", Order = 0), DataMember(Order = 0)]
        public string IDOpeLiv { get; set; }
        /// <summary>
        /// (B36)
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1), DataMember(Order = 1)]
        public string NomOpeLiv { get; set; }
        /// <summary>
        /// (B42)
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2), DataMember(Order = 2)]
        public string AdrOpeLiv { get; set; }
        /// <summary>
        /// (B44)
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3), DataMember(Order = 3)]
        public string AdrOpeLivCompl { get; set; }
        /// <summary>
        /// (B46)
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 4), DataMember(Order = 4)]
        public string CPOpeLiv { get; set; }
        /// <summary>
        /// (B47)
        /// </summary>
        [XmlElement(ElementName = "City", Order = 5), DataMember(Order = 5)]
        public string VilleOpeLiv { get; set; }
    }
}
