/*
 * Describes one capsule account for XML and data contract serialization: a fiscal category and a
 * capsule type, followed by one repeated centilisation element per list entry. XmlSerializer
 * writes the three elements by their Order values, and an empty list writes no centilisation
 * element at all.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Collections.Generic;

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class CompteCRD {
        [System.Xml.Serialization.XmlElementAttribute("categorie-fiscale-capsules", Order=1)]
        [DataMember]
        public CategorieFiscaleCapsuleEnum CategorieFiscaleCapsules { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("type-capsule", Order=2)]
        [DataMember]
        public TypeCapsuleEnum TypeCapsule { get; set; }

        /// <summary>
        /// Created with the object so callers can add entries without a null check; on reading,
        /// XmlSerializer adds the read items to this instance through the getter.
        /// </summary>
        private List<CompteCRDCentilisation> _centilisation = new List<CompteCRDCentilisation>();
        [System.Xml.Serialization.XmlElementAttribute("centilisation", Order=3)]
        [DataMember]
        public List<CompteCRDCentilisation> Centilisation 
        {
            get
            {
                return this._centilisation;
            }
            private set
            {
                this._centilisation = value;
            }
        }
    }
}
