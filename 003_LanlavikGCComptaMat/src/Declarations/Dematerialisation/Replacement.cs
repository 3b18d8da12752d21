/*
 * Gives one replacement-suspension entry: a month, a year and a volume. Mois and Annee are strings
 * written exactly as set, so any padding such as 03 rather than 3 comes from the caller. A null
 * one is omitted, while Volume is always written.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute]
    [DataContract]
    public class Replacement {
        [System.Xml.Serialization.XmlElementAttribute("mois", Order=1)]
        [DataMember]
        public string Mois { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("annee", Order=2)]
        [DataMember]
        public string Annee { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("volume", Order=3)]
        [DataMember]
        public decimal Volume { get; set; }
    }
}
