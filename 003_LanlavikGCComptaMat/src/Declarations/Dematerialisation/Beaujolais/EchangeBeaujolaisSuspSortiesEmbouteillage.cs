/*
 * Holds one entry of EchangeBeaujolaisSuspSorties.SortieEmbouteillage. The quantity is written
 * only when QuantiteEmbouteillageSpecified is true, so a value of 0 with the flag true still
 * produces an element. A null document produces none.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesEmbouteillage
    {
        [XmlElement("quantite-embouteillage", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteEmbouteillage { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteEmbouteillageSpecified { get; set; }

        [XmlElement("document-accompagnement", Order = 2)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
