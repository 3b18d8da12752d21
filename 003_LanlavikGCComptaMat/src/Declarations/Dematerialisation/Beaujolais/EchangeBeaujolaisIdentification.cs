/*
 * Holds the three identifiers of a declarant as an XML and data-contract type. XmlSerializer
 * writes them in Order as numero-agrement, numero-cvi and numero-siret, and leaves out any element
 * whose string is null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Beaujolais
{
    [Serializable]
    [XmlType(Namespace = "echange-beaujolais/1.0")]
    [DataContractAttribute]
    public class EchangeBeaujolaisIdentification : IEchangeFranceLinkIdentification
    {
        [XmlElement("numero-agrement", Order = 1)]
        [DataMemberAttribute]
        public string NumeroAgrement { get; set; }

        [XmlElement("numero-cvi", Order = 2)]
        [DataMemberAttribute]
        public string NumeroCVI { get; set; }

        [XmlElement("numero-siret", Order = 3)]
        [DataMemberAttribute]
        public string NumeroSiret { get; set; }
    }
}
