/*
 * Lists the entrees-periode children of DroitsAcquittes, achats then autres-entrees. Each is a
 * decimal paired with a Specified flag that XmlSerializer reads to decide whether to write it.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [DataContract]
    public class DroitsAcquittesEntrees
    {

        [System.Xml.Serialization.XmlElementAttribute("achats", Order = 1)]
        [DataMember]
        public decimal Achats { get; set; }
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. While the flag is false, achats is
        /// omitted even when Achats is non-zero. Deserializing sets the flag to true when the
        /// element is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AchatsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-entrees", Order = 2)]
        [DataMember]
        public decimal AutresEntrees { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute]
        [DataMember]
        public bool AutresEntreesSpecified { get; set; }
    }
}
