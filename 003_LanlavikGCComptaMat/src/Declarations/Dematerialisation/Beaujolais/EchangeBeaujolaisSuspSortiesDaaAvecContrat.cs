/*
 * Describes one entry of EchangeBeaujolaisSuspSorties.SortieDAAAvecContrat: a quantity, a country,
 * a visa number and an accompanying document, written by XmlSerializer in that order.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesDaaAvecContrat
    {
        /// <summary>
        /// The quantity appears only when QuantiteDAAAvecContratSpecified is true. A null Pays,
        /// NumeroVisa or DocumentAccompagnement simply drops its element.
        /// </summary>
        [XmlElement("quantite-daa-avec-contrat", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteDAAAvecContrat { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteDAAAvecContratSpecified { get; set; }

        [XmlElement("pays", Order = 2)]
        [DataMemberAttribute]
        public string Pays { get; set; }

        [XmlElement("numero-visa", Order = 3)]
        [DataMemberAttribute]
        public string NumeroVisa { get; set; }

        [XmlElement("document-accompagnement", Order = 4)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
