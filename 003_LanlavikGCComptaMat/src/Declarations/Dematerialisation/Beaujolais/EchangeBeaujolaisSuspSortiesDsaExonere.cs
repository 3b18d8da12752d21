/*
 * Holds one sortie-dsa-exonere entry. Unlike the sibling entry types, its quantity has no
 * Specified flag, so XmlSerializer always writes quantite-dsa-exonere, as 0 when unset. A null
 * document is omitted.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesDsaExonere
    {
        [XmlElement("quantite-dsa-exonere", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteDSAExonere { get; set; }

        [XmlElement("document-accompagnement", Order = 2)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
