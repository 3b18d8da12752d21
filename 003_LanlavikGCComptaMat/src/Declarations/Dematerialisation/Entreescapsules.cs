/*
 * Counts capsule entries for one centilisation as achats, retours and excedents, in that order.
 * The counts are plain ints with no Specified flags, so all three elements are always written, 0
 * included, and the type accepts any int value.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class Entreescapsules {
        [System.Xml.Serialization.XmlElementAttribute("achats", Order=1)]
        [DataMember]
        public int Achats { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("retours", Order=2)]
        [DataMember]
        public int Retours { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("excedents", Order=3)]
        [DataMember]
        public int Excedents { get; set; }
    }
}
