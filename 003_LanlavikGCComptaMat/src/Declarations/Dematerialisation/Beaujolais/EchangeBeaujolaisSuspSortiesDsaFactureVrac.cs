/*
 * Holds one entry of EchangeBeaujolaisSuspSorties.SortieDSAFactureVrac, which that class emits at
 * Order 16. The quantity is written only when QuantiteDSAFactureVracSpecified is true, followed by
 * an optional accompanying document.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesDsaFactureVrac
    {
        [XmlElement("quantite-dsa-facture-vrac", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteDSAFactureVrac { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteDSAFactureVracSpecified { get; set; }

        [XmlElement("document-accompagnement", Order = 2)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
