/*
 * Models the DroitsSuspendus section with the same product-and-balance layout as DroitsAcquittes,
 * but with finer entries and exits. Entries split into produced volume, purchases, temporary and
 * internal movements, other entries and replacements. Exits split into annualised sales with
 * per-movement detail lines, another sales figure, and exits without payment. Optional decimals
 * and bools follow the XmlIgnore XSpecified convention, and lists are pre-allocated and filled
 * through their getters. Every XmlElement carries an Order except the lone member of
 * DroitsSuspendusReplacements.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bordeaux
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;



    [Serializable()]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendus
    {

        /// <summary>
        /// Written as repeated produit siblings. An empty list writes none, which leaves
        /// stockEpuise as the only child.
        /// </summary>
        [DataMember]
        [XmlElement("produit", Order = 1)]
        public List<DroitsSuspendusProduit> Produit
        {
            get
            {
                return _produit;
            }
            private set
            {
                _produit = value;
            }
        }
        [DataMember]
        [XmlElement("stockEpuise", Order = 2)]
        public bool StockEpuise
        {
            get;
            set;
        }
        #region Variables
        private List<DroitsSuspendusProduit> _produit = new List<DroitsSuspendusProduit>();
        #endregion
    }

    /// <summary>
    /// Has the same elements and order as DroitsAcquittesProduit; only the type behind
    /// balance-stocks differs.
    /// </summary>
    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendusProduit
    {

        [DataMember]
        [XmlElement("libelle-fiscal", Order = 1)]
        public string LibelleFiscal
        {
            get;
            set;
        }

        /// <summary>
        /// When false, LibelleFiscal is omitted even if it is set. Reading a document that contains
        /// libelle-fiscal sets this flag to true.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool LibelleFiscalSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("code-inao", Order = 2)]
        public string CodeInao
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool CodeInaoSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("libelle-personnalise", Order = 3)]
        public string LibellePersonnalise
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("tav", Order = 4)]
        public decimal TAV
        {
            get;
            set;
        }

        /// <summary>
        /// TAVSpecified false leaves tav out whatever TAV holds, which lets a real 0 be told apart
        /// from an absent value.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool TAVSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("premix", Order = 5)]
        public bool Premix
        {
            get;
            set;
        }

        /// <summary>
        /// Allows the bool premix element to be absent; without this flag, false and missing could
        /// not be told apart.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool PremixSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("observations", Order = 6)]
        public string Observations
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("balance-stocks", Order = 7)]
        public DroitsSuspendusBalanceStocks BalanceStocks
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendusBalanceStocks
    {

        /// <summary>
        /// Opening and closing stock are plain decimals with no flags, so they are always written;
        /// for example, 0 gives &lt;stock-debut-periode&gt;0&lt;/stock-debut-periode&gt;.
        /// </summary>
        [DataMember]
        [XmlElement("stock-debut-periode", Order = 1)]
        public decimal StockDebutPeriode
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("entrees-periode", Order = 2)]
        public DroitsSuspendusEntreesPeriode EntreesPeriode
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("sorties-periode", Order = 3)]
        public DroitsSuspendusSortiesPeriode SortiesPeriode
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("stock-fin-periode", Order = 4)]
        public decimal StockFinPeriode
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendusEntreesPeriode
    {

        /// <summary>
        /// Has six children in fixed order. Each decimal has its own Specified flag, while
        /// MouvementsTemporaires, MouvementsInternes and Replacements are left out when null.
        /// </summary>
        [DataMember]
        [XmlElement("volume-produit", Order = 1)]
        public decimal VolumeProduit
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool VolumeProduitSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("achats-reintegrations", Order = 2)]
        public decimal AchatsReintegrations
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool AchatsReintegrationsSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("mouvements-temporaires", Order = 3)]
        public MouvementsTemporaires MouvementsTemporaires
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("mouvements-internes", Order = 4)]
        public DroitsSuspendusMouvementsInternes MouvementsInternes
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("autres-entrees", Order = 5)]
        public decimal AutresEntrees
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool AutresEntreesSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// A non-null object writes one replacements element holding its items, so an empty but
        /// non-null object still writes an empty replacements element.
        /// </summary>
        [DataMember]
        [XmlElement("replacements", Order = 6)]
        public DroitsSuspendusReplacements Replacements
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups internal movements. Order 1 holds a total for the replis element, and Order 2 holds
    /// one repeated detail element per RepliDeclaTransfChgtAppellationDetail item. Manipulations
    /// and integration-vci-agree follow.
    /// </summary>
    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendusMouvementsInternes
    {

        [DataMember]
        [XmlElement("replis-declassement-transfert-changement-appellation", Order = 1)]
        public decimal ReplisDeclassementTransfertChangementAppellation
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool ReplisDeclassementTransfertChangementAppellationSpecified
        {
            get;
            set;
        }


        /// <summary>
        /// Pre-allocated so detail lines can be added at once; XmlSerializer also adds the items it
        /// reads to this list.
        /// </summary>
        private List<RepliDeclaTransfChgtAppellationDetail> _repliDeclaTransfChgtAppellationDetail = new List<RepliDeclaTransfChgtAppellationDetail>();
        [DataMember]
        [XmlElement("replis-declassement-transfert-changement-appellation-detail", Order = 2)]
        public List<RepliDeclaTransfChgtAppellationDetail> RepliDeclaTransfChgtAppellationDetail
        {
            get
            {
                return _repliDeclaTransfChgtAppellationDetail;
            }
            private set { _repliDeclaTransfChgtAppellationDetail = value; }
        }

        /// <summary>
        /// Hidden from XML by XmlIgnore but still a DataMember, so it round-trips only through
        /// DataContractSerializer.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public bool RepliDeclaTransfChgtAppellationDetailSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Manipulations and IntegrationVCIAgree are independent optional figures, each gated by
        /// its own Specified flag.
        /// </summary>
        [DataMember]
        [XmlElement("manipulations", Order = 3)]
        public decimal Manipulations
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool ManipulationsSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("integration-vci-agree", Order = 4)]
        public decimal IntegrationVCIAgree
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool IntegrationVCIAgreeSpecified
        {
            get;
            set;
        }
    }

    /// <summary>
    /// For exits, ventes-france-crd-suspendus holds a SortiesAnnualisees object and is dropped when
    /// null. Its detail lines follow as repeated siblings, then an optional decimal and an optional
    /// SortiesSansPaiementDroits block.
    /// </summary>
    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendusSortiesPeriode
    {
        /// <summary>
        /// Fields may sit anywhere in the class; element order comes only from the Order values,
        /// not from where fields are declared.
        /// </summary>
        private List<VentesFranceCRDSuspendusDetail> _ventesFranceCRDSuspendusDetail = new List<VentesFranceCRDSuspendusDetail>();
        [DataMember]
        [XmlElement("ventes-france-crd-suspendus", Order = 1)]
        public SortiesAnnualisees VentesFranceCRDSuspendus
        {
            get;
            set;
        }


        /// <summary>
        /// Each VentesFranceCRDSuspendusDetail item becomes one ventes-france-crd-suspendus-detail
        /// element right after the annualised total; for example, three items give three sibling
        /// elements at Order 2.
        /// </summary>
        [DataMember]
        [XmlElement("ventes-france-crd-suspendus-detail", Order = 2)]
        public List<VentesFranceCRDSuspendusDetail> VentesFranceCRDSuspendusDetail
        {
            get
            {
                return _ventesFranceCRDSuspendusDetail;
            }
            private set
            {
                _ventesFranceCRDSuspendusDetail = value;
            }
        }

        [DataMember]
        [XmlElement("ventes-france-crd-acquittes", Order = 3)]
        public decimal VentesFranceCRDAcquittes
        {
            get;
            set;
        }

        [DataMember]
        [XmlIgnore]
        public bool VentesFranceCRDAcquittesSpecified
        {
            get;
            set;
        }

        [DataMember]
        [XmlElement("sorties-sans-paiement-droits", Order = 4)]
        public DroitsSuspendusSortiesSansPaiementDroits SortiesSansPaiementDroits
        {
            get;
            set;
        }
    }

    [Serializable]
    [DataContract]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class DroitsSuspendusReplacements
    {
        /// <summary>
        /// This is the only serialized member, so it needs no Order. XmlSerializer requires Order
        /// on all sequenced members of a class or on none, so adding a member here means giving
        /// both an Order.
        /// </summary>
        [DataMember]
        [XmlElement("replacement-suspension")]
        public List<Replacement> ReplacementSuspension
        {
            get
            {
                return _replacementSuspension;
            }
            private set
            {
                _replacementSuspension = value;
            }
        }
        #region Variables
        /// <summary>
        /// Each Replacement becomes one replacement-suspension element inside replacements, and an
        /// empty list writes none of them.
        /// </summary>
        private List<Replacement> _replacementSuspension = new List<Replacement>();
        #endregion
    }
}
