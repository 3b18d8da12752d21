/*
 * Describes one unreconciled movement document: its number, its send date and the recipient's
 * excise number, written by XmlSerializer in that order.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisRnaDocumentNonApure : IEchangeRnaDocumentNonApure
    {
        [XmlElement("numero-daa-dae", Order = 1)]
        [DataMemberAttribute]
        public string NumeroDaaDae { get; set; }

        /// <summary>
        /// DataType date makes XmlSerializer write only the calendar date, so any time of day in
        /// DateEnvoi is dropped and reads back as midnight.
        /// </summary>
        [XmlElement("date-envoi", DataType = "date", Order = 2)]
        [DataMemberAttribute]
        public DateTime DateEnvoi { get; set; }

        [XmlElement("numero-accise-destinataire", Order = 3)]
        [DataMemberAttribute]
        public string NumeroAcciseDestinataire { get; set; }
    }
}
