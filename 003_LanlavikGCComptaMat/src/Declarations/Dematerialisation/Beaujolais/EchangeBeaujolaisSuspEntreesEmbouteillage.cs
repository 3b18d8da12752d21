/*
 * Maps one retour-embouteillage entry as four ordered elements: a quantity and the
 * embouteillage-avec-crd flag, each gated by its own Specified property, then a FiscaliteCRD
 * string and an optional accompanying document.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisSuspEntreesEmbouteillage
    {
        [XmlElement("quantite-embouteillage", Order = 1)]
        [DataMember]
        public decimal QuantiteEmbouteillage { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool QuantiteEmbouteillageSpecified { get; set; }

        /// <summary>
        /// The bool is written only while EmbouteillageAvecCRDSpecified is set, so false and absent
        /// stay distinct after a round trip.
        /// </summary>
        [XmlElement("embouteillage-avec-crd", Order = 2)]
        [DataMember]
        public bool EmbouteillageAvecCRD { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool EmbouteillageAvecCRDSpecified { get; set; }

        /// <summary>
        /// This has no Specified twin: a null string is omitted and any other value produces
        /// fiscalite-crd.
        /// </summary>
        [XmlElement("fiscalite-crd", Order = 3)]
        [DataMember]
        public string FiscaliteCRD { get; set; }

        [DataMember]
        [XmlElement("document-accompagnement", Order = 4)]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
