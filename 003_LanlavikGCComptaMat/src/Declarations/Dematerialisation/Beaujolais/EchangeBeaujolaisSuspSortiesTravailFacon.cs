/*
 * Holds one entry of EchangeBeaujolaisSuspSorties.SortieTAF. QuantiteTravailFacon reaches the XML
 * only when QuantiteTravailFaconSpecified is true, so a caller setting the quantity must also set
 * the flag. A null DocumentAccompagnement is left out.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisSuspSortiesTravailFacon
    {
        [XmlElement("quantite-travail-facon", Order = 1)]
        [DataMemberAttribute]
        public decimal QuantiteTravailFacon { get; set; }

        [XmlIgnore]
        [DataMemberAttribute]
        public bool QuantiteTravailFaconSpecified { get; set; }

        [XmlElement("document-accompagnement", Order = 2)]
        [DataMemberAttribute]
        public DocAccompagnement DocumentAccompagnement { get; set; }
    }
}
