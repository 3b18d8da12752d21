/*
 * Maps one export DAA entry: quantite-daa-export, gated by QuantiteDAAExportSpecified, then a pays
 * string and an optional document-accompagnement, in Order 1 to 3.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspSortieDaaExport
    {
        [XmlElement("quantite-daa-export", Order = 1)]
        [DataMember]
        public decimal QuantiteDAAExport { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteDAAExportSpecified { get; set; }

        /// <summary>
        /// A null Pays writes no pays element, and the quantity and document remain independent of
        /// it.
        /// </summary>
        [XmlElement("pays", Order = 2)]
        [DataMember]
        public string Pays { get; set; }

        [DataMember]
        [XmlElement("document-accompagnement", Order = 3)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
