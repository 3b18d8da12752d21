using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{
    /// <summary>
    /// Mouvements du chai internes au chai
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [DataContract]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Serializable]
    public class DroitsSuspendusSortiesSansPaiementDroitsMouvementsinternes
    {
        /// <summary>
        /// Autres mouvements du chai internes au chai
        /// </summary>
        [XmlElement("autres-mouvements-internes", Order=5)]
        [DataMember]
        public decimal AutresMouvementsInternes
        {
            // Order 5 puts this last in mouvements-internes, after revendication-vci (4), whatever
            // its place in the class.
            get; set;
        }

        /// <summary>
        /// Specifié de AutresMouvementsInternes
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool AutresMouvementsInternesSpecified
        {
            // XmlSerializer writes autres-mouvements-internes only when this is true.
            get; set;
        }

        /// <summary>
        /// Fabrication d'un autre produit à partir d'un produit suspendu des droits sans conditionnement (G225)
        /// </summary>
        [XmlElement("fabrication-autre-produit", Order=3)]
        [DataMember]
        public decimal FabricationAutreProduit
        {
            // Written only when FabricationAutreProduitSpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de FabricationAutreProduit
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool FabricationAutreProduitSpecified
        {
            get; set;
        }

        /// <summary>
        /// Specifié de RepliDeclaTransfChgtAppellationDetail
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool RepliDeclaTransfChgtAppellationDetailSpecified
        {
            // XmlSerializer pairs this flag with the RepliDeclaTransfChgtAppellationDetail list,
            // so it reads true whenever that list holds items.
            get { return _repliDeclaTransfChgtAppellationDetailSpecified || (_repliDeclaTransfChgtAppellationDetail != null && _repliDeclaTransfChgtAppellationDetail.Count > 0); }
            set { _repliDeclaTransfChgtAppellationDetailSpecified = value; }
        }

        private bool _repliDeclaTransfChgtAppellationDetailSpecified;

        /// <summary>
        /// Replis déclassement transfert
        /// </summary>
        [XmlElement("replis-declassement-transfert-changement-appellation", Order=1)]
        [DataMember]
        public decimal ReplisDeclassementTransfertChangementAppellation
        {
            // Order 1: this total comes first, followed at once by its detail rows (Order 2).
            get; set;
        }

        /// <summary>
        /// Specifié de ReplisDeclassementTransfertChangementAppellation
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool ReplisDeclassementTransfertChangementAppellationSpecified
        {
            get; set;
        }

        /// <summary>
        /// Starts empty so items can be added at once; an empty list writes no detail element.
        /// </summary>
        private List<RepliDeclaTransfChgtAppellationDetail> _repliDeclaTransfChgtAppellationDetail = new List<RepliDeclaTransfChgtAppellationDetail>();

        /// <summary>
        /// Revendication VCI
        /// </summary>
        [XmlElement("revendication-vci", Order=4)]
        [DataMember]
        public decimal RevendicationVCI
        {
            // Written only when RevendicationVCISpecified is true.
            get; set;
        }

        /// <summary>
        /// Specifié de RevendicationVCI
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public bool RevendicationVCISpecified
        {
            get; set;
        }

        /// <summary>
        /// Données détaillées de RepliDeclaTransfChgtAppellationDetail
        /// </summary>
        [DataMember]
        [XmlElement("replis-declassement-transfert-changement-appellation-detail", Order=2)]
        public List<RepliDeclaTransfChgtAppellationDetail> RepliDeclaTransfChgtAppellationDetail
        {
            // Each item is written as a repeated
            // replis-declassement-transfert-changement-appellation-detail element with no wrapper.
            get { return _repliDeclaTransfChgtAppellationDetail; }
            private set { _repliDeclaTransfChgtAppellationDetail = value; }
        }

    }
}
