/*
 * Maps one entree-replacement-suspension entry as four ordered elements: a quantity, a crd-apposee
 * flag and a period, each gated by a Specified property, then free-text observations.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntreesReplacementSuspension
    {
        [XmlElement("quantite-entree-replacement", Order = 1)]
        [DataMember]
        public decimal QuantiteEntreeReplacement { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteEntreeReplacementSpecified { get; set; }

        [XmlElement("crd-apposee", Order = 2)]
        [DataMember]
        public bool CRDApposee { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool CRDApposeeSpecified { get; set; }

        /// <summary>
        /// An int defaults to 0, so without PeriodeReplacementSpecified a period of 0 is not
        /// written and looks the same as a missing period once read back.
        /// </summary>
        [XmlElement("periode-replacement", Order = 3)]
        [DataMember]
        public int PeriodeReplacement { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool PeriodeReplacementSpecified { get; set; }

        /// <summary>
        /// Null omits observations. There is no flag because a reference already shows absence.
        /// </summary>
        [XmlElement("observations", Order = 4)]
        [DataMember]
        public string Observations { get; set; }
    }
}
