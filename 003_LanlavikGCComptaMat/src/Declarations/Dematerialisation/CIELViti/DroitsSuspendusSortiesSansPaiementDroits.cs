/*
 * Lists the sorties-sans-paiement-droits children of DroitsSuspendusSorties as five ordered
 * elements: sorties-definitives, consommation-familiale-degustation, mouvements-temporaires,
 * mouvements-internes and autres-sorties. The three decimals are gated by Specified flags, and the
 * two blocks are omitted when null.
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
    public class DroitsSuspendusSortiesSansPaiementDroits
    {

        [System.Xml.Serialization.XmlElementAttribute("sorties-definitives", Order = 1)]
        [DataMember]
        public decimal SortiesDefinitives { get; set; }
        /// <summary>
        /// Set this to true whenever SortiesDefinitives must appear, including when it is 0.
        /// Otherwise XmlSerializer skips the element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool SortiesDefinitivesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("consommation-familiale-degustation", Order = 2)]
        [DataMember]
        public decimal ConsommationFamilialeDegustation { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ConsommationFamilialeDegustationSpecified { get; set; }

        /// <summary>
        /// Uses the same MouvementsTemporaires type as the entry side, and here too it sits in
        /// third position.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mouvements-temporaires", Order = 3)]
        [DataMember]
        public MouvementsTemporaires MouvementsTemporaires { get; set; }

        /// <summary>
        /// Exit-side internal movements use their own type, whose children differ from
        /// DroitsSuspendusEntreesMouvementsInternes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("mouvements-internes", Order = 4)]
        [DataMember]
        public DroitsSuspendusSortiesSansPaiementDroitsMouvementsInternes MouvementsInternes { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-sorties", Order = 5)]
        [DataMember]
        public decimal AutresSorties { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresSortiesSpecified { get; set; }
    }
}
