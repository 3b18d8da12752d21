/*
 * Describes the header of a DAA for release for consumption: destination type, journey time and
 * transport organiser. Destination type and organiser are each held as a nullable enum paired with
 * a string code, and the setter on each side updates the other. Only the string forms are
 * serialized, at Orders 0 and 2 with DureeTraj between them. Each string names its reference
 * table, TAB_M05 and TAB_M11. The two pairs are independent, and setting one never affects the
 * other.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données décrivant l'entête du DAA de mise à la consommation
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class EnteteDAAEmis
    {
        /// <summary>
        /// Null until TypeDest or TypeDestStr is set. When it is not null, TypeDestStr reads from
        /// it.
        /// </summary>
        private TypeDestinationEnum? _typeDest = null;

        /// <summary>
        /// XmlIgnore and no DataMember keep this property out of both serializers.
        /// </summary>
        [XmlIgnore]
        public TypeDestinationEnum? TypeDest
        {
            get { return this._typeDest; }
            set
            {
                this._typeDest = value;
                // A value yields its GetDataValue code, and null yields "", which XmlSerializer
                // writes as an empty element rather than omitting it.
                if (value != null)
                    this._typeDestStr = EnumHelper.GetDataValue<TypeDestinationEnum>((TypeDestinationEnum)this._typeDest);
                else
                    this._typeDestStr = "";
            }
        }

        /// <summary>
        /// Holds raw text only when a code did not parse or the enum was cleared. Otherwise the
        /// getter does not read it.
        /// </summary>
        string _typeDestStr = null;

        /// <summary>
        /// Type de destination
        /// </summary>
        [XmlElement(ElementName = "DestinationTypeCode", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        [DonneeRefGamma("TAB_M05")]
        public string TypeDestStr
        {
            get
            {
                // Recomputes the code from the enum on each read, so the written text follows the
                // enum rather than the last string that was set.
                if (this._typeDest != null)
                    return EnumHelper.GetDataValue<TypeDestinationEnum>((TypeDestinationEnum)this._typeDest);
                else
                    return _typeDestStr;
            }
            set
            {
                this._typeDestStr = value;
                TypeDestinationEnum resultat;
                // A code that parses sets TypeDest; any other text is kept as is and clears
                // TypeDest.
                if (EnumHelper.Parse<TypeDestinationEnum>(value, out resultat))
                    this._typeDest = resultat;
                else
                    this._typeDest = null;
            }
        }
        /// <summary>
        /// Durée du trajet
        /// </summary>
        [XmlElement(ElementName = "JourneyTime", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string DureeTraj { get; set; }

        /// <summary>
        /// Uses TypeOrganisateurTransportsEnum, not the DSA variant used by the DSA class, so codes
        /// valid there may not parse here.
        /// </summary>
        private TypeOrganisateurTransportsEnum? _orgTransp = null;

        [XmlIgnore]
        public TypeOrganisateurTransportsEnum? OrgTransp
        {
            get { return this._orgTransp; }
            set
            {
                this._orgTransp = value;
                // The cast is reached only when value is not null. Clearing the enum leaves "" in
                // the string field.
                if (value != null)
                    this._orgTranspStr = EnumHelper.GetDataValue<TypeOrganisateurTransportsEnum>((TypeOrganisateurTransportsEnum)this._orgTransp);
                else
                    this._orgTranspStr = "";
            }
        }

        /// <summary>
        /// Starts as null, so the organiser is omitted from XML until something is set.
        /// </summary>
        string _orgTranspStr = null;

        /// <summary>
        /// Organisateur de transports
        /// </summary>
        [XmlElement(ElementName = "TransportArrangement", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        [DonneeRefGamma("TAB_M11")]
        public string OrgTranspStr
        {
            get
            {
                // The enum wins over the stored text whenever it is set.
                if (this._orgTransp != null)
                    return EnumHelper.GetDataValue<TypeOrganisateurTransportsEnum>((TypeOrganisateurTransportsEnum)this._orgTransp);
                else
                    return _orgTranspStr;
            }
            set
            {
                this._orgTranspStr = value;
                TypeOrganisateurTransportsEnum resultat;
                // Parse failure clears OrgTransp and leaves the unparsed text to be written back.
                if (EnumHelper.Parse<TypeOrganisateurTransportsEnum>(value, out resultat))
                    this._orgTransp = resultat;
                else
                    this._orgTransp = null;
            }
        }
    }
}
