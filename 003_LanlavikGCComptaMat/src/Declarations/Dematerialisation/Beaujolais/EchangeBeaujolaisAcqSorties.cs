/*
 * Maps the sortie-crd-acquittes, sortie-consommation-acquittes and sortie-replacement-suspension
 * amounts, plus a correction-inventaire-acquittes record, to XML elements in the
 * echange-beaujolais/1.0 namespace in Order 1 to 4. The same members are also exposed to data
 * contract serialization, and each amount is paired with a Specified flag that decides whether it
 * is written.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    public class EchangeBeaujolaisAcqSorties
    {
        [XmlElement("sortie-crd-acquittes", Order = 1)]
        [DataMember]
        public decimal SortieCRDAcquittes { get; set; }

        /// <summary>
        /// XmlSerializer writes sortie-crd-acquittes only while this is true, so a non-zero amount
        /// without the flag is still dropped.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool SortieCRDAcquittesSpecified { get; set; }

        [XmlElement("sortie-consommation-acquittes", Order = 2)]
        [DataMember]
        public decimal SortieConsommationAcquittes { get; set; }

        [XmlIgnore]
        [DataMember]
        public bool SortieConsommationAcquittesSpecified { get; set; }
        [XmlElement("sortie-replacement-suspension", Order = 3)]
        [DataMember]
        public decimal SortieReplacementSuspension { get; set; }
        [XmlIgnore]
        [DataMember]
        public bool SortieReplacementSuspensionSpecified { get; set; }

        /// <summary>
        /// A null value writes no correction-inventaire-acquittes element.
        /// </summary>
        [DataMember]
        [XmlElement("correction-inventaire-acquittes", Order = 4)]
        public CorrectionInventaire CorrectionInventaireAcquittes { get; set; }
    }
}
