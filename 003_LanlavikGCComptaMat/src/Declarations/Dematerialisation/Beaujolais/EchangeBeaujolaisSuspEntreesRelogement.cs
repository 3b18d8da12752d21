/*
 * Maps one retour-relogement entry: quantite-relogement, written only when
 * QuantiteRelogementSpecified is true, followed by an optional document-accompagnement.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntreesRelogement
    {
        [XmlElement("quantite-relogement", Order = 1)]
        [DataMember]
        public decimal QuantiteRelogement { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteRelogementSpecified { get; set; }

        /// <summary>
        /// Null leaves the document element out. The quantity can still be written on its own.
        /// </summary>
        [DataMember]
        [XmlElement("document-accompagnement", Order = 2)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
