/*
 * Reports one shipment document as its number, its shipment date and the consignee's excise
 * number, in that order.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class ReleveNonApurement {
        [System.Xml.Serialization.XmlElementAttribute("numero-daa-dac-dae", Order=1)]
        [DataMember]
        public string NumeroDAADACDAE { get; set; }
        
        /// <summary>
        /// DataType date makes XmlSerializer write only the date part, in yyyy-MM-dd form, dropping
        /// the time of day.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("date-expedition", DataType="date", Order=2)]
        [DataMember]
        public System.DateTime DateExpedition { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("numero-accise-destinataire", Order=3)]
        [DataMember]
        public string NumeroAcciseDestinataire { get; set; }
    }
}
