/*
 * Lists the mouvements-internes entries of DroitsSuspendusEntrees: three decimals, each written
 * only when its Specified flag is true, plus a RepliDeclaTransfChgtAppellationDetail list that
 * travels in DataContract payloads but never in the XML.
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
    public class DroitsSuspendusEntreesMouvementsInternes
    {
        /// <summary>
        /// Initialized so callers can add details at once. DataContract deserialization bypasses
        /// this initializer.
        /// </summary>
        private List<RepliDeclaTransfChgtAppellationDetail> _repliDeclaTransfChgtAppellationDetail = new List<RepliDeclaTransfChgtAppellationDetail>();

        [System.Xml.Serialization.XmlElementAttribute("replis-declassement-transfert-changement-appellation", Order = 1)]
        [DataMember]
        public decimal RepliDeclassementTransfertChangementAppellation { get; set; }
        /// <summary>
        /// Gates the replis-declassement-transfert-changement-appellation element, which carries a
        /// single decimal alongside the detail list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool RepliDeclassementTransfertChangementAppellationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("manipulations", Order = 2)]
        [DataMember]
        public decimal Manipulations { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ManipulationsSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("integration-vci-agree", Order = 3)]
        [DataMember]
        public decimal IntegrationVCIAgree { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool IntegrationVCIAgreeSpecified { get; set; }

        /// <summary>
        /// XmlIgnore keeps this list out of the XML, so only the decimal above reaches it. Every
        /// other XML member here has an Order, and XmlSerializer rejects a type that mixes ordered
        /// and unordered members, so this member must stay ignored or receive an Order.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public List<RepliDeclaTransfChgtAppellationDetail> RepliDeclaTransfChgtAppellationDetail { get { return _repliDeclaTransfChgtAppellationDetail; } private set { _repliDeclaTransfChgtAppellationDetail = value; } }
    }
}
