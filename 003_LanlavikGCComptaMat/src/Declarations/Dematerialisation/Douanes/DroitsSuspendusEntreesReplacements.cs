/*
 * Wraps the replacement entries: each Replacement in the list becomes one replacement-suspension
 * element directly inside replacements, with no further wrapper element.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class DroitsSuspendusEntreesReplacements
    {
        /// <summary>
        /// Created up front so entries can be added without a null check; XmlSerializer adds the
        /// items it reads to this instance through the getter.
        /// </summary>
        private List<Replacement> _replacementSuspension = new List<Replacement>();
        [System.Xml.Serialization.XmlElementAttribute("replacement-suspension", Order=1)]
        [DataMember]
        public List<Replacement> ReplacementSuspension 
        {
            get
            {
                return this._replacementSuspension;
            }
            private set
            {
                this._replacementSuspension = value;
            }
        }
    }
}
