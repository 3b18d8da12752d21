/*
 * Holds a transport mode as a code plus free complementary information. The code is exposed both
 * as a nullable enum for program use and as a string for serialization, and setting either one
 * keeps the other consistent. A string that fails to parse is kept as text while the enum becomes
 * null.
 */
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    [DataContract]
    public class ModeTransport
    {
        /// <summary>
        /// Only the string side is serialized, so after deserialization this field is filled solely
        /// by the ModeTranspStr setter.
        /// </summary>
        private ModeTransportEnum? _modeTransp;
        /// <summary>
        /// (B92)
        /// </summary>
        [XmlIgnore]
        public ModeTransportEnum? ModeTransp
        {
            get { return _modeTransp; }
            set
            {
                _modeTransp = value;
                // Clearing the enum leaves an empty string rather than null, so the code then
                // reads as empty.
                if (value.HasValue)
                    _modeTranspStr = _modeTransp.Value.GetDataValue<ModeTransportEnum>();
                else
                    _modeTranspStr = "";
            }
        }
        
        private string _modeTranspStr;
        /// <summary>
        /// (B92)
        /// </summary>
        [XmlElement(ElementName = "TransportModeCode", Order = 0), DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M10")]
        public string ModeTranspStr
        {
            get
            {
                if (_modeTransp.HasValue)
                    return _modeTransp.Value.GetDataValue<ModeTransportEnum>();
                else
                    return _modeTranspStr;
            }
            set
            {
                // Keeping the raw string before parsing lets unknown codes round-trip unchanged.
                _modeTranspStr = value;
                ModeTransportEnum modeTransp;
                if (value.Parse(out modeTransp))
                    _modeTransp = modeTransp;
                else
                    _modeTransp = null;
            }
        }
        /// <summary>
        /// (B99)
        /// </summary>
        [XmlElement(ElementName = "ComplementaryInformation", Order = 1), DataMember(Order = 1)]
        public string InfoCompl { get; set; }
    }
}
