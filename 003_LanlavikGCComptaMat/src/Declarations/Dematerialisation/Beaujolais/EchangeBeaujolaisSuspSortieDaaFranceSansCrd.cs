/*
 * Maps one DAA entry for France without CRD: quantite-daa-france-sans-crd, written only while
 * QuantiteDAAFranceSansCRDSpecified is true, then an optional accompanying document.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspSortieDaaFranceSansCrd
    {
        [XmlElement("quantite-daa-france-sans-crd", Order = 1)]
        [DataMember]
        public decimal QuantiteDAAFranceSansCRD { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteDAAFranceSansCRDSpecified { get; set; }

        /// <summary>
        /// Null leaves out document-accompagnement.
        /// </summary>
        [DataMember]
        [XmlElement("document-accompagnement", Order = 2)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
