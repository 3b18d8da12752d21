/*
 * Describes the wine product details of a body line: category, growing zone, third countries of
 * origin and destination, other information and a list of wine operation codes. Category and zone
 * each pair a nullable enum with a serialized string code, and setting either side updates the
 * other. A string that fails to parse is kept as text while its enum becomes null. The remaining
 * fields are plain strings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// OperationVinicole is written as one WineOperationCode element per list item, with no
    /// wrapper. For example, two codes produce two sibling elements, and a null list produces none.
    /// </summary>
    [DataContract]
    public class ProduitVinicole
    {
        /// <summary>
        /// Typed category. It is not serialized, so after reading it is set only through
        /// CategProduitViniStr.
        /// </summary>
        private CategProduitVinicoleEnum? _categProduitVini;
        /// <summary>
        /// (C68)
        /// </summary>
        [XmlIgnore]
        public CategProduitVinicoleEnum? CategProduitVini
        {
            get { return _categProduitVini; }
            set
            {
                _categProduitVini = value;
                // Clearing the category stores an empty string rather than null, so the code then
                // reads as empty.
                if (value.HasValue)
                    _categProduitViniStr = _categProduitVini.Value.GetDataValue<CategProduitVinicoleEnum>();
                else
                    _categProduitViniStr = "";
            }
        }
        
        private string _categProduitViniStr;
        /// <summary>
        /// (C68)
        /// </summary>
        [XmlElement(ElementName = "WineProductCategory", Order = 0), DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M07")]
        public string CategProduitViniStr
        {
            get
            {
                if (_categProduitVini.HasValue)
                    return _categProduitVini.Value.GetDataValue<CategProduitVinicoleEnum>();
                else
                    return _categProduitViniStr;
            }
            set
            {
                // The raw text is stored before parsing, so an unknown category code round-trips
                // while the enum stays null.
                _categProduitViniStr = value;
                CategProduitVinicoleEnum categProduitVini;
                if (value.Parse(out categProduitVini))
                    _categProduitVini = categProduitVini;
                else
                    _categProduitVini = null;
            }
        }
        /// <summary>
        /// The growing zone follows the same pairing rules as the category, with its own pair of
        /// backing fields.
        /// </summary>
        private ZoneElevageEnum? _zoneElevage;
        /// <summary>
        /// (C70)
        /// </summary>
        [XmlIgnore]
        public ZoneElevageEnum? ZoneElevage
        {
            get { return _zoneElevage; }
            set
            {
                _zoneElevage = value;
                if (value.HasValue)
                    _zoneElevageStr = _zoneElevage.Value.GetDataValue<ZoneElevageEnum>();
                else
                    _zoneElevageStr = "";
            }
        }
        
        private string _zoneElevageStr;
        /// <summary>
        /// (C70)
        /// </summary>
        [XmlElement(ElementName = "WineGrowingZoneCode", Order = 1), DataMember(Order = 1)]
        [DonneeRefGamma("TAB_M08")]
        public string ZoneElevageStr
        {
            get
            {
                // The enum's code takes priority. The stored string is returned only when the enum
                // is null.
                if (_zoneElevage.HasValue)
                    return _zoneElevage.Value.GetDataValue<ZoneElevageEnum>();
                else
                    return _zoneElevageStr;
            }
            set
            {
                // For example, a recognized zone code sets ZoneElevage, while an unrecognized one
                // leaves it null but keeps the text for output.
                _zoneElevageStr = value;
                ZoneElevageEnum zoneElevage;
                if (value.Parse(out zoneElevage))
                    _zoneElevage = zoneElevage;
                else
                    _zoneElevage = null;
            }
        }
        /// <summary>
        /// (C72)
        /// </summary>
        [XmlElement(ElementName = "ThirdCountryOfOrigin", Order = 2), DataMember(Order = 2)]
        [DonneeRefGamma("TAB_M02")]
        public string PaysT { get; set; }
        /// <summary>
        /// (F360)
        /// </summary>
        [XmlElement(ElementName = "ThirdCountryOfDestination", Order = 3), DataMember(Order = 3)]
        [DonneeRefGamma("TAB_M02")]
        public string PaysTDest { get; set; }
        /// <summary>
        /// (C74)
        /// </summary>
        [XmlElement(ElementName = "OtherInformation", Order = 4), DataMember(Order = 4)]
        public string AutreInfo { get; set; }
        /// <summary>
        /// (C78)
        /// </summary>
        [XmlElement(ElementName = "WineOperationCode", Order = 5), DataMember(Order = 5)]
        [DonneeRefGamma("TAB_M09")]
        public List<string> OperationVinicole { get; set; }
    }
}
