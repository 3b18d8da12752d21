/*
 * Maps XML in the CIEL dtiplus v1 namespace onto objects for XmlSerializer, with DataContract
 * markings alongside. MouvementsBalances is the root element. It holds a taxation period, the
 * payer identification and lists of paid-duty products, suspended-duty products, CRD accounts,
 * accompanying documents and non-clearance statements, written in a fixed Order sequence. Produit
 * carries the fields that both product kinds share and declares its two subclasses, so either
 * subclass can stand where a Produit is declared. Optional value elements are paired with a bool
 * ...Specified property that decides whether the element is written and records whether it was
 * read.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti {
    using System.Xml.Serialization;


    /// <summary>
    /// Root element mouvements-balances. The five list fields are created at construction and their
    /// setters are private, so callers and the serializer add to the existing lists instead of
    /// replacing them. A getter returns an empty list, not null, when nothing was added.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [System.Xml.Serialization.XmlRootAttribute("mouvements-balances", Namespace="http://douane.finances.gouv.fr/app/ciel/dtiplus/v1", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class MouvementsBalances
    {
        private System.Collections.Generic.List<ProduitDroitsAcquittes> _droitsAcquittes = new global::System.Collections.Generic.List<ProduitDroitsAcquittes>();
        private System.Collections.Generic.List<ProduitDroitsSuspendus> _droitsSuspendus = new global::System.Collections.Generic.List<ProduitDroitsSuspendus>();
        private System.Collections.Generic.List<CompteCRD> _compteCrd = new global::System.Collections.Generic.List<CompteCRD>();
        private System.Collections.Generic.List<DocumentAccompagnement> _documentAccompagnement = new global::System.Collections.Generic.List<DocumentAccompagnement>();
        private System.Collections.Generic.List<ReleveNonApurement> _releveNonApurement = new global::System.Collections.Generic.List<ReleveNonApurement>();

        /// <summary>
        /// Order runs from 1 to 7 across all seven element members and fixes the sequence in which
        /// they are written and expected. XmlSerializer rejects a type where only some elements
        /// have an Order, so a new element here needs one too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("periode-taxation", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PeriodeTaxation PeriodeTaxation {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("identification-redevable", Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentificationRedevable {
            get;
            set;
        }

        /// <summary>
        /// Both duty arrays use the same item name, produit. Only the wrapper, droits-acquittes or
        /// droits-suspendus, tells which product type an item is read as.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("droits-acquittes", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ProduitDroitsAcquittes> DroitsAcquittes {
            get {
                return this._droitsAcquittes;
            }
            private set {
                this._droitsAcquittes = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute("droits-suspendus", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ProduitDroitsSuspendus> DroitsSuspendus {
            get {
                return this._droitsSuspendus;
            }
            private set {
                this._droitsSuspendus = value;
            }
        }

        /// <summary>
        /// XmlElement on a list writes one compte-crd element per item directly under the root,
        /// with no wrapper, so an empty list writes nothing. The same holds for the next two lists.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("compte-crd", Order=5)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CompteCRD> CompteCrd {
            get {
                return this._compteCrd;
            }
            private set {
                this._compteCrd = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("document-accompagnement", Order=6)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<DocumentAccompagnement> DocumentAccompagnement {
            get {
                return this._documentAccompagnement;
            }
            private set {
                this._documentAccompagnement = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("releve-non-apurement", Order=7)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ReleveNonApurement> ReleveNonApurement {
            get {
                return this._releveNonApurement;
            }
            private set {
                this._releveNonApurement = value;
            }
        }
        
        #region ShouldSerialize
        #pragma warning disable 1591

        /// <summary>
        /// XmlSerializer calls ShouldSerialize plus a property name before writing that property.
        /// Without these two methods, an empty list would still produce an empty droits-suspendus
        /// or droits-acquittes wrapper. With them, a list with Count 0, or a null field, leaves the
        /// wrapper out entirely.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeDroitsSuspendus() {
            return this._droitsSuspendus != null && this._droitsSuspendus.Count > 0;
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeDroitsAcquittes() {
            return this._droitsAcquittes != null && this._droitsAcquittes.Count > 0;
        }

        #pragma warning restore 1591
        #endregion
    }

    /// <summary>
    /// Holds four optional decimal quantities. Each decimal is paired with a ...Specified flag
    /// because a decimal cannot be null to mark absence. XmlSerializer reads the flag before
    /// writing the element and sets it to true when the element is read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class MouvementsTemporaires
    {

        /// <summary>
        /// For example, Embouteillage = 0 with EmbouteillageSpecified false writes no embouteillage
        /// element, while the same 0 with the flag true writes one. Setting the value alone does
        /// not set the flag.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("embouteillage", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Embouteillage {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmbouteillageSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("relogement", Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Relogement {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RelogementSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("travail-a-facon", Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TravailAFacon {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TravailAFaconSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("distillation-a-facon", Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DistillationAFacon {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DistillationAFaconSpecified {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds the fields shared by paid-duty and suspended-duty products. The XmlInclude entries let
    /// the serializer write and read either subclass where a Produit is declared.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProduitDroitsSuspendus))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProduitDroitsAcquittes))]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Produit
    {

        [System.Xml.Serialization.XmlElementAttribute("libelle-fiscal", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LibelleFiscal {
            get;
            set;
        }

        /// <summary>
        /// The Specified pattern works for a string too: LibelleFiscal is written only when this
        /// flag is true, even if the string holds text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LibelleFiscalSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("code-inao", Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CodeINAO {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CodeINAOSpecified {
            get;
            set;
        }

        /// <summary>
        /// LibellePersonnalise has no flag, so it is written whenever it is not null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("libelle-personnalise", Order=3)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LibellePersonnalise {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("tav", Order=4)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Tav {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TavSpecified {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("observations", Order=5)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Observations {
            get;
            set;
        }

        /// <summary>
        /// TypeContenant and VinAlc are XmlIgnore but DataMember, so they travel through
        /// data-contract serialization and never appear in the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeContenant {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Parametre.VinAlc VinAlc {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds the balance-stock element to the inherited product fields. Its Order of 1 counts only
    /// among this class's own members.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ProduitDroitsAcquittes : Produit
    {

        [System.Xml.Serialization.XmlElementAttribute("balance-stock", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DroitsAcquittes BalanceStock {
            get;
            set;
        }
    }

    /// <summary>
    /// Carries none of the XmlType or DataContract attributes its neighbours have, and no Specified
    /// flags. Both volume and typeMvt are written whenever an instance is, and Volume is written
    /// even when it is 0.
    /// </summary>
    [System.SerializableAttribute()]
    public class RepliDeclaTransfChgtAppellationDetail {
        [System.Xml.Serialization.XmlElementAttribute("volume", Order=1)]
        public decimal Volume {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("typeMvt", Order=2)]
        public TypeMvtRepDecTraType TypeMvt {
            get;
            set;
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://douane.finances.gouv.fr/app/ciel/dtiplus/v1")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SortiesAnnualisees
    {

        [System.Xml.Serialization.XmlElementAttribute("annee-precedente", Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AnneePrecedente {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AnneePrecedenteSpecified {
            get;
            set;
        }

        /// <summary>
        /// Unlike AnneePrecedente, AnneeCourante has no Specified flag, so it is always written, as
        /// 0 when never set.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("annee-courante", Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AnneeCourante {
            get;
            set;
        }
    }
}
