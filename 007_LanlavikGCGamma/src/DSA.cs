/*
 * Describes a DSA document: a local reference, an optional invoice number and an optional invoice
 * date as strings, plus the transport organiser. The organiser is held as a nullable
 * TypeOrganisateurTransportsDSAEnum paired with its string code. The string is serialized at Order
 * 1, between the reference and the invoice fields. It names table TAB_M11DSA, which differs from
 * the TAB_M11 table and the enum that EnteteDAAEmis uses for its own organiser.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma
{
    /// <summary>
    /// Groupe des données relatives au document DSA
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DSA
    {
        /// <summary>
        /// Référence du document DSA
        /// </summary>
        [XmlElement(ElementName = "LocalReferenceNumber", Order = 0)]
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public string NRefLoc { get; set; }

        /// <summary>
        /// When this is not null, it decides what OrgTranspStr returns.
        /// </summary>
        private TypeOrganisateurTransportsDSAEnum? _orgTransp = null;

        /// <summary>
        /// Hidden from XML and carrying no DataMember, so neither serializer reads or writes it.
        /// </summary>
        [XmlIgnore]
        public TypeOrganisateurTransportsDSAEnum? OrgTransp
        {
            get { return this._orgTransp; }
            set
            {
                this._orgTransp = value;
                // Writes the matching code into the string field, or "" when the enum is cleared.
                if (value != null)
                    this._orgTranspStr = EnumHelper.GetDataValue<TypeOrganisateurTransportsDSAEnum>((TypeOrganisateurTransportsDSAEnum)this._orgTransp);
                else
                    this._orgTranspStr = "";
            }
        }

        /// <summary>
        /// Null until first set. It holds raw text only when that text did not parse or the enum
        /// was cleared.
        /// </summary>
        string _orgTranspStr = null;

        /// <summary>
        /// Organisateur de transports
        /// </summary>
        [XmlElement(ElementName = "TransportArrangement", Order = 1)]
        [System.Runtime.Serialization.DataMember(Order = 1)]
        [DonneeRefGamma("TAB_M11DSA")]
        public string OrgTranspStr
        {
            get
            {
                // Example: after OrgTransp is set, this returns GetDataValue of it. After
                // OrgTranspStr receives text that does not parse, it returns that text as given.
                if (this._orgTransp != null)
                    return EnumHelper.GetDataValue<TypeOrganisateurTransportsDSAEnum>((TypeOrganisateurTransportsDSAEnum)this._orgTransp);
                else
                    return _orgTranspStr;
            }
            set
            {
                this._orgTranspStr = value;
                TypeOrganisateurTransportsDSAEnum resultat;
                // The enum is reset to null when parsing fails, so a previously valid value cannot
                // outlive unparseable input.
                if (EnumHelper.Parse<TypeOrganisateurTransportsDSAEnum>(value, out resultat))
                    this._orgTransp = resultat;
                else
                    this._orgTransp = null;
            }
        }
        /// <summary>
        /// Numéro de facture éventuel
        /// </summary>
        [XmlElement(ElementName = "InvoiceNumber", Order = 2)]
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string NFact { get; set; }
        /// <summary>
        /// Date de facture éventuelle
        /// </summary>
        [XmlElement(ElementName = "InvoiceDate", Order = 3)]
        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string DateFact { get; set; }
    }
}
