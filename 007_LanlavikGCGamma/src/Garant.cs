/*
 * Describes one guarantor trader with seven optional strings: excise number, name, street, street
 * number, city, postcode and VAT number. The same class is read and written by two serializers.
 * XmlSerializer uses the XmlElement names and orders, and DataContractSerializer uses the
 * DataMember orders, so the two attribute sets on each property have to stay in step.
 */
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// XmlSerializer writes elements in Order sequence. Once one member sets Order, every
    /// serialized member must set it too, so a new property needs its own Order on both attributes.
    /// </summary>
    [DataContract]
    public class Garant
    {
        /// <summary>
        /// (B5)
        /// </summary>
        [XmlElement(ElementName = "TraderExciseNumber", Order = 0), DataMember(Order = 0)]
        public string IdGar { get; set; }
        /// <summary>
        /// (B8)
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1), DataMember(Order = 1)]
        public string NomGar { get; set; }
        /// <summary>
        /// (B18)
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2), DataMember(Order = 2)]
        public string AdrGar { get; set; }
        /// <summary>
        /// (B20)
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3), DataMember(Order = 3)]
        public string AdrGarCompl { get; set; }
        /// <summary>
        /// (B23)
        /// </summary>
        [XmlElement(ElementName = "City", Order = 4), DataMember(Order = 4)]
        public string VilleGar { get; set; }
        /// <summary>
        /// (B22)
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 5), DataMember(Order = 5)]
        public string CPGar { get; set; }
        /// <summary>
        /// (B24)
        /// </summary>
        [XmlElement(ElementName = "VatNumber", Order = 6), DataMember(Order = 6)]
        public string NumTvaGar { get; set; }
    }
}
