/*
 * Holds the single taxable-shortfall record of EchangeBeaujolaisSuspSorties, which may be null
 * there. The quantity is written only when QuantiteManquantTaxableSpecified is true, and
 * observations only when the string is not null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesManquantsTaxables
    {
        [XmlElement("quantite-manquant-taxable", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteManquantTaxable { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteManquantTaxableSpecified { get; set; }

        [XmlElement("observations", Order = 2)]
        [DataMemberAttribute]
        public string Observations { get; set; }
    }
}
