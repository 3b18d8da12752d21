/*
 * Holds duty-paid exits as ventes, replacement-suspension and autres-sorties, written in that
 * order. Each value goes out only when its flag allows it. VentesSpecified and
 * AutresSortiesSpecified do this through the Specified naming rule, and
 * ReplacementsuspensionSpecified does it through ShouldSerializeReplacementSuspension.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class DroitsAcquittesSorties {
        [System.Xml.Serialization.XmlElementAttribute("ventes", Order=1)]
        [DataMember]
        public decimal Ventes { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VentesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("replacement-suspension", Order=2)]
        [DataMember]
        public decimal ReplacementSuspension { get; set; }

        /// <summary>
        /// The lower-case "s" does not match the property name ReplacementSuspension, because
        /// XmlSerializer compares member names ordinally; ShouldSerializeReplacementSuspension
        /// pairs this flag with the element instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ReplacementsuspensionSpecified { get; set; }

        /// <summary>
        /// XmlSerializer calls this before writing replacement-suspension and leaves the element
        /// out when it returns false, so on output the flag works like a Specified property.
        /// </summary>
        public bool ShouldSerializeReplacementSuspension()
        {
            return ReplacementsuspensionSpecified;
        }

        /// <summary>
        /// autres-sorties keeps Order 3 whichever flags are set, so leaving out an earlier element
        /// does not shift the ones after it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("autres-sorties", Order=3)]
        [DataMember]
        public decimal AutresSorties { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresSortiesSpecified { get; set; }
    }
}
