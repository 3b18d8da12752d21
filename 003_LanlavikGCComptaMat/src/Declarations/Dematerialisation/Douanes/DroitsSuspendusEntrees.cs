/*
 * Holds duty-suspended entries: four decimal amounts, each written only when its Specified flag is
 * true, then a replacements block. Elements follow Order 1 to 5. Any new element needs an Order
 * too, because XmlSerializer rejects a class where only some elements carry one.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Douanes
{
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    public class DroitsSuspendusEntrees {
        [System.Xml.Serialization.XmlElementAttribute("volume-produit", Order=1)]
        [DataMember]
        public decimal VolumeProduit { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VolumeProduitSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entree-droits-suspendus", Order=2)]
        [DataMember]
        public decimal EntreeDroitsSuspendus { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool EntreeDroitsSuspendusSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("travail-a-facon", Order=3)]
        [DataMember]
        public decimal TravailAFacon { get; set; }

        /// <summary>
        /// For example, TravailAFacon 12.5 with TravailAFaconSpecified false writes no
        /// travail-a-facon element, and reading XML that contains the element sets the flag to
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool TravailAFaconSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-entrees", Order=4)]
        [DataMember]
        public decimal AutresEntrees { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresEntreesSpecified { get; set; }
        
        /// <summary>
        /// Has no flag: a null Replacements writes nothing, while a non-null one writes the
        /// replacements element even when its list is empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replacements", Order=5)]
        [DataMember]
        public DroitsSuspendusEntreesReplacements Replacements { get; set; }
    }
}
