/*
 * Counts capsule exits for one centilisation as utilisations, destructions and manquants, in that
 * order. The counts are plain ints with no Specified flags, so all three are always written, and 0
 * is written as 0 rather than left out.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class Sortiescapsules {
        [System.Xml.Serialization.XmlElementAttribute("utilisations", Order=1)]
        [DataMember]
        public int Utilisations { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("destructions", Order=2)]
        [DataMember]
        public int Destructions { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("manquants", Order=3)]
        [DataMember]
        public int Manquants { get; set; }
    }
}
