/*
 * Lists the entrees-periode children of DroitsSuspendus as six ordered elements. Three are
 * decimals (volume-produit, achats-reintegrations and autres-entrees), each gated by a Specified
 * flag. The other three are the nested blocks mouvements-temporaires, mouvements-internes and
 * replacements, each omitted when null.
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
    public class DroitsSuspendusEntrees
    {

        [System.Xml.Serialization.XmlElementAttribute("volume-produit", Order = 1)]
        [DataMember]
        public decimal VolumeProduit { get; set; }
        /// <summary>
        /// Leave this false to omit volume-produit. An explicit 0 is written only when the flag is
        /// true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool VolumeProduitSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("achats-reintegrations", Order = 2)]
        [DataMember]
        public decimal AchatsReintegrations { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AchatsReintegrationsSpecified { get; set; }

        /// <summary>
        /// The MouvementsTemporaires type is shared with DroitsSuspendusSortiesSansPaiementDroits,
        /// so changing it alters both the entry XML and the exit XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mouvements-temporaires", Order = 3)]
        [DataMember]
        public MouvementsTemporaires MouvementsTemporaires { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mouvements-internes", Order = 4)]
        [DataMember]
        public DroitsSuspendusEntreesMouvementsInternes MouvementsInternes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-entrees", Order = 5)]
        [DataMember]
        public decimal AutresEntrees { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresEntreesSpecified { get; set; }

        /// <summary>
        /// Wraps the repeated replacement-suspension items in a single replacements element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replacements", Order = 6)]
        [DataMember]
        public DroitsSuspendusEntreesReplacements Replacements { get; set; }
    }
}
