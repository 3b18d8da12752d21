/*
 * Holds duty-paid entries as achats and autres-entrees, each paired with a Specified flag that
 * XmlSerializer reads. With AchatsSpecified false, Achats is left out even if it is set; with the
 * flag true and Achats 0, the element achats is written with the value 0.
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
    public class DroitsAcquittesEntrees {
        [System.Xml.Serialization.XmlElementAttribute("achats", Order=1)]
        [DataMember]
        public decimal Achats { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AchatsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-entrees", Order=2)]
        [DataMember]
        public decimal AutresEntrees { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresEntreesSpecified { get; set; }
    }
}
