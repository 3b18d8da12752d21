/*
 * Holds one entry of EchangeBeaujolaisSuspSorties.SortieRelogement: a quantity emitted only under
 * QuantiteRelogementSpecified, followed by an accompanying document that is omitted when null.
 * DataContractSerializer also keeps the flag, so it survives that round trip.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesRelogement
    {
        [XmlElement("quantite-relogement", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteRelogement { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteRelogementSpecified { get; set; }

        [XmlElement("document-accompagnement", Order = 2)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
