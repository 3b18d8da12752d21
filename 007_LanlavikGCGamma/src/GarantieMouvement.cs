/*
 * Holds a movement guarantee: a guarantor type code and a list of guarantor traders. The type is
 * kept twice, as a nullable enum for code and as a string for serialization. Each property updates
 * the other, so either side can be set first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    [DataContract]
    public class GarantieMouvement
    {
        private TypeGarantEnum? _typeGarant;
        /// <summary>
        /// (B101)
        /// </summary>
        [XmlIgnore]
        public TypeGarantEnum? TypeGarant
        {
            get { return _typeGarant; }
            set
            {
                _typeGarant = value;
                // Clearing the enum stores an empty string rather than null, so the serialized
                // code then reads as empty.
                if (value.HasValue)
                    _typeGarantStr = _typeGarant.Value.GetDataValue<TypeGarantEnum>();
                else
                    _typeGarantStr = "";
            }
        }
        
        private string _typeGarantStr;
        /// <summary>
        /// (B101)
        /// </summary>
        [XmlElement(ElementName = "GuarantorTypeCode", Order = 0), DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M04")]
        public string TypeGarantStr
        {
            get
            {
                // When the enum is set, it supplies the code. The cached string is returned only
                // while the enum is null, which is the case after a code failed to parse.
                if (_typeGarant.HasValue)
                    return _typeGarant.Value.GetDataValue<TypeGarantEnum>();
                else
                    return _typeGarantStr;
            }
            set
            {
                // The raw text is stored before parsing, so an unknown code read from input is
                // written back unchanged while TypeGarant stays null.
                _typeGarantStr = value;
                TypeGarantEnum typeGarant;
                if (value.Parse(out typeGarant))
                    _typeGarant = typeGarant;
                else
                    _typeGarant = null;
            }
        }
        /// <summary>
        /// (B102)
        /// </summary>
        [XmlElement(ElementName = "GuarantorTrader", Order = 1), DataMember(Order = 1)]
        public List<Garant> Garants { get; set; }
    }
}
