/*
 * Holds the replacements block of DroitsSuspendusEntrees as a list of Replacement items.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti
{

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [DataContract]
    public class DroitsSuspendusEntreesReplacements
    {
        private List<Replacement> _replacements = new List<Replacement>();

        /// <summary>
        /// XmlElement on a list writes each item as a sibling replacement-suspension element, with
        /// no extra wrapper. XmlSerializer fills the list through the getter, so reading XML does
        /// not need the private setter.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replacement-suspension", Order = 1)]
        [DataMember]
        public List<Replacement> Replacements { get { return _replacements; } private set { _replacements = value; } }
    }
}
