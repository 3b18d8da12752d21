/*
 * Maps the single reprise-activite record: a quantity written only when
 * QuantiteRepriseActiviteSpecified is true, followed by optional observations text.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntreesRepriseActivite
    {
        [XmlElement("quantite-reprise-activite", Order = 1)]
        [DataMember]
        public decimal QuantiteRepriseActivite { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteRepriseActiviteSpecified { get; set; }

        /// <summary>
        /// A null string writes no observations element.
        /// </summary>
        [XmlElement("observations", Order = 2)]
        [DataMember]
        public string Observations { get; set; }
    }
}
