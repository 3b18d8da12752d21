/*
 * Carries one entry of EchangeBeaujolaisSuspSorties.SortieDistillation. The quantity is written
 * only while QuantiteDistillationSpecified is true, followed by an optional accompanying document
 * that is left out of the XML when null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesDistillation
    {
        [XmlElement("quantite-distillation", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteDistillation { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteDistillationSpecified { get; set; }

        [XmlElement("document-accompagnement", Order = 2)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
