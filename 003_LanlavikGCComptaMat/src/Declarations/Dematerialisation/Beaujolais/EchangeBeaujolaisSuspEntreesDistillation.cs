/*
 * Maps one retour-distillation entry: a quantity written only when QuantiteDistillationSpecified
 * is true, then a document-accompagnement element.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntreesDistillation
    {
        [XmlElement("quantite-distillation", Order = 1)]
        [DataMember]
        public decimal QuantiteDistillation { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteDistillationSpecified { get; set; }

        /// <summary>
        /// Without IsNullable on the attribute, null suppresses the element instead of writing an
        /// empty one.
        /// </summary>
        [DataMember]
        [XmlElement("document-accompagnement", Order = 2)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
