/*
 * Lists the sorties-periode children of DroitsAcquittes in the order ventes,
 * replacement-suspension, autres-sorties. Each decimal is written only when its matching Specified
 * flag is true.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [DataContract]
    public class DroitsAcquittesSorties
    {

        [System.Xml.Serialization.XmlElementAttribute("ventes", Order = 1)]
        [DataMember]
        public decimal Ventes { get; set; }
        /// <summary>
        /// Example: Ventes = 12.5 with VentesSpecified false writes no ventes element, while
        /// setting the flag to true writes it. The flag also travels as a DataContract member.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VentesSpecified { get; set; }

        /// <summary>
        /// This uses the same element name as the list items in DroitsSuspendusEntreesReplacements,
        /// but here it holds a single decimal.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replacement-suspension", Order = 2)]
        [DataMember]
        public decimal ReplacementSuspension { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ReplacementSuspensionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-sorties", Order = 3)]
        [DataMember]
        public decimal AutresSorties { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresSortiesSpecified { get; set; }
    }
}
