/*
 * Gives a range of document numbers for the period plus a count, as debut-periode, fin-periode and
 * nombre-document-empreinte in that order; the bounds are strings written as given, and a null
 * bound writes no element.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DataContract]
    public class DebutFinDocument {
        [System.Xml.Serialization.XmlElementAttribute("debut-periode", Order=1)]
        [DataMember]
        public string DebutPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("fin-periode", Order=2)]
        [DataMember]
        public string FinPeriode { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("nombre-document-empreinte", Order=3)]
        [DataMember]
        public int NombreDocumentEmpreinte { get; set; }

        /// <summary>
        /// nombre-document-empreinte is written only when this is true, so a count of 0 can be sent
        /// or left out on purpose.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool NombreDocumentEmpreinteSpecified { get; set; }
    }
}
