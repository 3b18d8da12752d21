/*
 * Lists the exit-side mouvements-internes children:
 * replis-declassement-transfert-changement-appellation, fabrication-autre-produit,
 * revendication-vci and autres-mouvements-internes. Each is a decimal written only when its
 * Specified flag is true, and DataContract serializes each value together with its flag.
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
    public class DroitsSuspendusSortiesSansPaiementDroitsMouvementsInternes
    {

        /// <summary>
        /// The property name is plural here but singular
        /// (RepliDeclassementTransfertChangementAppellation) on the entry side, although both map
        /// to the same XML element name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("replis-declassement-transfert-changement-appellation", Order = 1)]
        [DataMember]
        public decimal ReplisDeclassementTransfertChangementAppellation { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ReplisDeclassementTransfertChangementAppellationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("fabrication-autre-produit", Order = 2)]
        [DataMember]
        public decimal FabricationAutreProduit { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool FabricationAutreProduitSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("revendication-vci", Order = 3)]
        [DataMember]
        public decimal RevendicationVCI { get; set; }
        /// <summary>
        /// Example: with only RevendicationVCISpecified and AutresMouvementsInternesSpecified true,
        /// the output holds revendication-vci and then autres-mouvements-internes. Order 3 stays
        /// before Order 4, and the first two elements are skipped.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool RevendicationVCISpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("autres-mouvements-internes", Order = 4)]
        [DataMember]
        public decimal AutresMouvementsInternes { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AutresMouvementsInternesSpecified { get; set; }
    }
}
