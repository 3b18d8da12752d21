/*
 * Describes a registered DAA. Reference, invoice and dispatch fields are plain strings with no
 * parsing. The origin type is held both as a nullable OrigineTypeEnum and as its string code, and
 * setting either side updates the other. Only the string side is serialized. Unlike the coded
 * properties in the sibling groups, OriginTypeCodeStr names no reference table through
 * DonneeRefGamma.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données décrivant un DAA consigné
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DAA
    {
        /// <summary>
        /// Référence du DAA
        /// </summary>
        [XmlElement(ElementName = "LocalReferenceNumber", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string NRefLoc { get; set; }
        /// <summary>
        /// Numéro de facture
        /// </summary>
        [XmlElement(ElementName = "InvoiceNumber", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string NFact { get; set; }
        /// <summary>
        /// Date de facture
        /// </summary>
        [XmlElement(ElementName = "InvoiceDate", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string DateFact { get; set; }

        private OrigineTypeEnum? _originTypeCode = null;

        /// <summary>
        /// XmlIgnore, together with the absence of DataMember, keeps this typed property out of
        /// both serializers. It exists only for code that works with the enum.
        /// </summary>
        [XmlIgnore]
        public OrigineTypeEnum? OriginTypeCode
        {
            get { return this._originTypeCode; }
            set
            {
                this._originTypeCode = value;
                // Keeps the string side in step: a value gives its GetDataValue code, and null
                // gives "".
                if (value != null)
                    this._originTypeCodeStr = EnumHelper.GetDataValue<OrigineTypeEnum>((OrigineTypeEnum)this._originTypeCode);
                else
                    this._originTypeCodeStr = "";
            }
        }

        /// <summary>
        /// Starts as null, so XmlSerializer omits OriginTypeCode while nothing has been set. After
        /// the enum is cleared, "" produces an empty element instead.
        /// </summary>
        string _originTypeCodeStr = null;

        /// <summary>
        /// Code du type d'origine
        /// </summary>
        [XmlElement(ElementName = "OriginTypeCode", Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string OriginTypeCodeStr
        {
            get
            {
                // The enum takes precedence whenever it is set, and _originTypeCodeStr is
                // consulted only when it is null.
                if (this._originTypeCode != null)
                    return EnumHelper.GetDataValue<OrigineTypeEnum>((OrigineTypeEnum)this._originTypeCode);
                else
                    return _originTypeCodeStr;
            }
            set
            {
                this._originTypeCodeStr = value;
                OrigineTypeEnum resultat;
                // Values read from XML arrive through this setter. A code that parses sets the
                // enum; any other code keeps only its text and clears the enum.
                if (EnumHelper.Parse<OrigineTypeEnum>(value, out resultat))
                    this._originTypeCode = resultat;
                else
                    this._originTypeCode = null;
            }
        }
        /// <summary>
        /// Date d'expédition
        /// </summary>
        [XmlElement(ElementName = "DateOfDispatch", Order = 4)]
        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string DateExp { get; set; }
        /// <summary>
        /// Heure d'expédition
        /// </summary>
        [XmlElement(ElementName = "TimeOfDispatch", Order = 5)]
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string HeureExp { get; set; }
    }
}
