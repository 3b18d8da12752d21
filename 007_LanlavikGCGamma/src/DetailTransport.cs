/*
 * Describes one transport unit: its unit type, identity, seals and extra information. The unit
 * type is held both as a nullable UnitesTransportEnum and as its string code, and the setter on
 * each side updates the other. Only the string form, tagged with reference table TAB_M13, is
 * serialized. The remaining fields are plain strings passed through as given.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Détail transport
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DetailTransport
    {
        /// <summary>
        /// Null until TransportUnitCode or TransportUnitCodeStr is set.
        /// </summary>
        private UnitesTransportEnum? _transportUnitCode = null;
        /// <summary>
        /// Kept out of XML, and without DataMember it is also outside the data contract, so the
        /// enum value travels only through TransportUnitCodeStr.
        /// </summary>
        [XmlIgnore]
        public UnitesTransportEnum? TransportUnitCode
        {
            get { return this._transportUnitCode; }
            set {
                this._transportUnitCode = value;
                // Setting a value refreshes the string code from the enum, and setting null leaves
                // "". The string property's getter prefers the enum anyway, so the field matters
                // mainly after a clear.
                if (value != null)
                    this._transportUnitCodeStr = EnumHelper.GetDataValue<UnitesTransportEnum>((UnitesTransportEnum)this._transportUnitCode);
                else
                    this._transportUnitCodeStr = "";
            }
        }

        /// <summary>
        /// Starts as null, so an untouched unit type is left out by XmlSerializer. An explicit
        /// clear turns it into "", which is written as an empty element.
        /// </summary>
        string _transportUnitCodeStr = null;

        /// <summary>
        /// Type d’unité de transport
        /// </summary>
        [XmlElement(ElementName = "TransportUnitCode", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M13")]
        public string TransportUnitCodeStr
        {
            get
            {
                // Returns the enum's code when there is one, otherwise whatever raw text was last
                // stored.
                if (this._transportUnitCode != null)
                    return EnumHelper.GetDataValue<UnitesTransportEnum>((UnitesTransportEnum)this._transportUnitCode);
                else
                    return _transportUnitCodeStr;
            }
            set
            {
                this._transportUnitCodeStr = value;
                UnitesTransportEnum resultat;
                // Deserialization goes through here. A code that parses fills TransportUnitCode,
                // while other text is kept only as a string and leaves the enum null.
                if (EnumHelper.Parse<UnitesTransportEnum>(value, out resultat))
                    this._transportUnitCode = resultat;
                else
                    this._transportUnitCode = null;
            }
        }
        /// <summary>
        /// Numérotation de l’unité de transport
        /// </summary>
        [XmlElement(ElementName = "IdentityOfTransportUnits", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string IDUnitTransp { get; set; }
        /// <summary>
        /// Identification des scellés commerciaux
        /// </summary>
        [XmlElement(ElementName = "CommercialSealIdentification", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string IDScelles { get; set; }
        /// <summary>
        /// Information complémentaire
        /// </summary>
        [XmlElement(ElementName = "ComplementaryInformation", Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string InfoComplTransp { get; set; }
        /// <summary>
        /// Information scellé
        /// </summary>
        [XmlElement(ElementName = "SealInformation", Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string InfoScelles { get; set; }
    }
}
