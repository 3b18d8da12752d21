/*
 * Represents one sortie-crd entry collected in EchangeBeaujolaisSuspSorties.SortieCRD. Its
 * quantity is written only when QuantiteSortieCRDSpecified is true, and the fiscalite-crd element
 * is omitted when the string is null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesCrd
    {
        [XmlElement("quantite-sortie-crd", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteSortieCRD { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteSortieCRDSpecified { get; set; }

        [XmlElement("fiscalite-crd", Order = 2)]
        [DataMemberAttribute]
        public string FiscaliteCRD { get; set; }
    }
}
