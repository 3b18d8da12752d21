/*
 * Groups three document ranges, each a DebutFinDocument, under numero-empreintes, daa-dca and
 * dsa-dsac in that order. A range left null is not written, so only the kinds of document that
 * were set appear in the XML.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class DocumentAccompagnement {
        [System.Xml.Serialization.XmlElementAttribute("numero-empreintes", Order=1)]
        [DataMember]
        public DebutFinDocument NumeroEmpreintes { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("daa-dca", Order=2)]
        [DataMember]
        public DebutFinDocument DAADCA { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("dsa-dsac", Order=3)]
        [DataMember]
        public DebutFinDocument DSADSAC { get; set; }
    }
}
