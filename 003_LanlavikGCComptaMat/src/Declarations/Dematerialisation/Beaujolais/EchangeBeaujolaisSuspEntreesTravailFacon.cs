/*
 * Maps one retour-taf entry: quantite-travail-facon, gated by QuantiteTravailFaconSpecified,
 * followed by an optional document-accompagnement.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntreesTravailFacon
    {
        [XmlElement("quantite-travail-facon", Order = 1)]
        [DataMember]
        public decimal QuantiteTravailFacon { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteTravailFaconSpecified { get; set; }

        /// <summary>
        /// Null suppresses this element, and the quantity element is unaffected.
        /// </summary>
        [DataMember]
        [XmlElement("document-accompagnement", Order = 2)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
