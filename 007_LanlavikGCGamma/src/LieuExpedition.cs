/*
 * Holds the place of dispatch as optional strings: the tax warehouse reference, trader name and
 * postal address. Each property is mapped twice, to an XML element name and order and to a data
 * contract order, so XmlSerializer and DataContractSerializer produce the same sequence.
 */
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Only DataMember members take part in data contract serialization. An unset string stays
    /// null, and XmlSerializer leaves it out of the output.
    /// </summary>
    [DataContract]
    public class LieuExpedition
    {
        /// <summary>
        /// (B14)
        /// </summary>
        [XmlElement(ElementName = "ReferenceOfTaxWarehouse", Order = 0), DataMember(Order = 0)]
        public string NRefEntrFis { get; set; }
        /// <summary>
        /// (B14)
        /// </summary>
        [XmlElement(ElementName = "TraderName", Order = 1), DataMember(Order = 1)]
        public string NomEntrFis { get; set; }
        /// <summary>
        /// (B18)
        /// </summary>
        [XmlElement(ElementName = "StreetName", Order = 2), DataMember(Order = 2)]
        public string AdrEntrFis { get; set; }
        /// <summary>
        /// (B20)
        /// </summary>
        [XmlElement(ElementName = "StreetNumber", Order = 3), DataMember(Order = 3)]
        public string AdrEntrFisCompl { get; set; }
        /// <summary>
        /// (B22)
        /// </summary>
        [XmlElement(ElementName = "Postcode", Order = 4), DataMember(Order = 4)]
        public string CPEntrFis { get; set; }
        /// <summary>
        /// (B23)
        /// </summary>
        [XmlElement(ElementName = "City", Order = 5), DataMember(Order = 5)]
        public string VilleEntrFis { get; set; }
    }
}
