/*
 * Models the echange-interloire exchange as XML-serializable classes, all in the namespace
 * echange-interloire/1.0. The root carries the declarant, the software identity, the period, a
 * nil-declaration flag, and lists of suspended-duty products, duty-paid products, CRD capsule
 * accounts and uncleared documents. A duty-paid product breaks down into entry and exit movement
 * blocks, and a capsule account breaks down into per-size entries and exits. A decimal quantity
 * paired with a Specified flag is emitted only when that flag is true. XmlIgnore members, such as
 * the balise dictionaries and VinAlcId, travel only through DataContractSerializer.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Interloire
{
    #region Racines

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [System.Xml.Serialization.XmlRootAttribute("echange-interloire", Namespace = "echange-interloire/1.0", IsNullable = false)]
    [DataContract]
    public class EchangeInterloire
    {
        /// <summary>
        /// Each list is created empty here and can be replaced only through its private setter,
        /// which DataContractSerializer can use. The public getters therefore hand out the same
        /// instance that callers add to.
        /// </summary>
        private List<EchangeInterloireSuspProduit> _droitsSuspendus = new List<EchangeInterloireSuspProduit>();
        private List<EchangeInterloireAcqProduit> _droitsAcquittes = new List<EchangeInterloireAcqProduit>();
        private List<EchangeInterloireCompteCrd> _compteCRD = new List<EchangeInterloireCompteCrd>();
        private List<EchangeInterloireRnaDocumentNonApure> _releveDeNonApurement = new List<EchangeInterloireRnaDocumentNonApure>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("identification-declarant", Order = 1)]
        [DataMember]
        public EchangeInterloireIdentification IdentificationDeclarant { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("identification-logiciel", Order = 2)]
        [DataMember]
        public String IdentificationLogiciel { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("periode", Order = 3)]
        [DataMember]
        public EchangeInterloirePeriode Periode { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("declaration-neant", Order = 4)]
        [DataMember]
        public bool DeclarationNeant { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("droits-suspendus", Order = 5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit", IsNullable = false)]
        [DataMember]
        public List<EchangeInterloireSuspProduit> DroitsSuspendus
        {
            // Suspended-duty products are written as produit elements inside one droits-suspendus
            // wrapper. Deserialization adds the parsed items into the list this getter returns.
            get { return _droitsSuspendus; }
            private set { _droitsSuspendus = value; }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("droits-acquittes", Order = 6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit", IsNullable = false)]
        [DataMember]
        public List<EchangeInterloireAcqProduit> DroitsAcquittes
        {
            // Duty-paid products use the same item name, produit. Within this root, the enclosing
            // droits-acquittes or droits-suspendus wrapper is what tells the two product types
            // apart.
            get { return _droitsAcquittes; }
            private set { _droitsAcquittes = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("compte-crd", Order = 7)]
        [DataMember]
        public List<EchangeInterloireCompteCrd> CompteCRD
        {
            // Unlike the two product lists, CompteCRD is an XmlElement list. Two accounts
            // therefore produce two sibling compte-crd elements directly under echange-interloire,
            // placed between droits-acquittes (Order 6) and releve-de-non-apurement (Order 8).
            get { return _compteCRD; }
            private set { _compteCRD = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("releve-de-non-apurement", Order = 8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("document-non-apure", IsNullable = false)]
        [DataMember]
        public List<EchangeInterloireRnaDocumentNonApure> ReleveDeNonApurement
        {
            // Each uncleared document is written as a document-non-apure item inside a single
            // releve-de-non-apurement wrapper, which is the last element of the root.
            get { return _releveDeNonApurement; }
            private set { _releveDeNonApurement = value; }
        }
    }

    #endregion Racines

    #region Noeuds

    #region Acquittes

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireAcqEntrees
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("achat-vin-acquittes", Order = 1)]
        [DataMember]
        public decimal AchatVinAcquittes { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AchatVinAcquittesSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autres-entrees-acquittes", Order = 2)]
        [DataMember]
        public EchangeInterloireMouvementObservation AutresEntreesAcquittes { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireAcqProduit
    {
        /// <summary>
        /// These are the centilisation breakdowns of one duty-paid product. Each becomes a repeated
        /// produit-acquittes element inside its produit. Premix, TAV, StockDebutPeriode and
        /// StockFinPeriode have no Specified companion, so XmlSerializer always writes them, as
        /// false or 0 when never set.
        /// </summary>
        private List<EchangeInterloireAcqProduitCentilisation> _produitAcquittes = new List<EchangeInterloireAcqProduitCentilisation>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("code-inao", Order = 1)]
        [DataMember]
        public string CodeINAO { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("libelle-personnalise", Order = 2)]
        [DataMember]
        public string LibellePersonnalise { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("premix", Order = 3)]
        [DataMember]
        public bool Premix { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("libelle-fiscal", Order = 4)]
        [DataMember]
        public string LibelleFiscal { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tav", Order = 5)]
        [DataMember]
        public decimal TAV { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order = 6)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order = 7)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("produit-acquittes", Order = 8)]
        [DataMember]
        public List<EchangeInterloireAcqProduitCentilisation> ProduitAcquittes
        {
            // Once one member of a class has an Order, XmlSerializer requires an Order on every
            // serialized element member of that class. That is why Order 8 here places
            // produit-acquittes after stock-fin-periode, and why each element above carries a
            // number.
            get { return _produitAcquittes; }
            private set { _produitAcquittes = value; }
        }

        /// <summary>
        /// Because VinAlcId is XmlIgnore, it never appears in the echange-interloire XML and needs
        /// no Order. It is kept only for DataContract transfer and is null when no identifier has
        /// been set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public Guid? VinAlcId { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireAcqProduitCentilisation
    {
        /// <summary>
        /// Groups DRMBalanceIterationBALAN lists by CodeBaliseEnum? key. Dictionary rejects a null
        /// key, so every added entry needs a non-null code even though the key type is nullable.
        /// </summary>
        private Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> _dicBalisesIterationsBALAN = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("entrees-vin-acquittes", Order = 1)]
        [DataMember]
        public EchangeInterloireAcqEntrees EntreesVinAcquittes { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sorties-vin-acquittes", Order = 2)]
        [DataMember]
        public EchangeInterloireAcqSorties SortiesVinAcquittes { get; set; }

        /// <summary>
        /// XmlSerializer cannot handle Dictionary members, so XmlIgnore keeps this one out of the
        /// XML, while DataMember lets DataContractSerializer carry it.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationBALAN>> DicBalisesIterationsBALAN
        {
            // Callers read and add entries on the instance created by the initializer; the private
            // setter does not allow swapping in another dictionary from outside.
            get { return _dicBalisesIterationsBALAN; }
            private set { _dicBalisesIterationsBALAN = value; }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireAcqSorties
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sortie-replacement-suspension", Order = 1)]
        [DataMember]
        public decimal SortieReplacementSuspension { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool SortieReplacementSuspensionSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sortie-ventes-acquittes", Order = 2)]
        [DataMember]
        public decimal SortieVentesAcquittes { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool SortieVentesAcquittesSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("autres-sorties-acquittes", Order = 3)]
        [DataMember]
        public EchangeInterloireMouvementObservation AutresSortiesAcquittes { get; set; }
    }

    #endregion Acquittes

    #region Suspendu

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireCompteCrd
    {
        /// <summary>
        /// These are the per-size capsule lines for one fiscal capsule category. Each is written as
        /// its own conditionnement-capsules element after categorie-fiscale-capsules.
        /// </summary>
        private List<EchangeInterloireCompteCrdCentilisation> _conditionnementCapsules = new List<EchangeInterloireCompteCrdCentilisation>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("categorie-fiscale-capsules", Order = 1)]
        [DataMember]
        public FiscaliteCapsule CategorieFiscaleCapsules { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("conditionnement-capsules", Order = 2)]
        [DataMember]
        public List<EchangeInterloireCompteCrdCentilisation> ConditionnementCapsules
        {
            // Inside each line, a quantity such as Achats = 12 is written as <achats>12</achats>
            // only when AchatsSpecified is true. With the flag false, the element is left out even
            // though the value is 12. Reading an achats element back sets the flag to true.
            get { return _conditionnementCapsules; }
            private set { _conditionnementCapsules = value; }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireCompteCrdCentilisation
    {
        /// <summary>
        /// Per-code iteration lists for this capsule size, kept out of the XML like the BALAN
        /// dictionary and subject to the same non-null key rule.
        /// </summary>
        private Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> _dicBalisesIterationsCAPSUDemat = new Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>>();

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("type-capsule", Order = 1)]
        [DataMember]
        public TypeCapsule TypeCapsule { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volume-capsule", Order = 2)]
        [DataMember]
        public Centilisation VolumeCapsule { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode", Order = 3)]
        [DataMember]
        public decimal StockDebutPeriode { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode", Order = 4)]
        [DataMember]
        public decimal StockFinPeriode { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("entrees-capsules", Order = 5)]
        [DataMember]
        public EchangeInterloireCompteCrdCentilisationEntreescapsules EntreesCapsules { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sorties-capsules", Order = 6)]
        [DataMember]
        public EchangeInterloireCompteCrdCentilisationSortiescapsules SortiesCapsules { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public string LibelleCapsule { get; set; }

        /// <summary>
        /// LibelleCapsule and this dictionary are both XmlIgnore. The XML for a capsule line
        /// therefore holds only type, volume, opening stock, closing stock, entries and exits, in
        /// that order.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dictionary<CodeBaliseEnum?, List<DRMBalanceIterationCAPSUDemat>> DicBalisesIterationsCAPSUDemat
        {
            get { return _dicBalisesIterationsCAPSUDemat; }
            private set { _dicBalisesIterationsCAPSUDemat = value; }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireCompteCrdCentilisationEntreescapsules
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("achats", Order = 1)]
        [DataMember]
        public decimal Achats { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool AchatsSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("retours", Order = 2)]
        [DataMember]
        public decimal Retours { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool RetoursSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("excedents", Order = 3)]
        [DataMember]
        public decimal Excedents { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ExcedentsSpecified { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "echange-interloire/1.0")]
    [DataContract]
    public class EchangeInterloireCompteCrdCentilisationSortiescapsules
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sortie", Order = 1)]
        [DataMember]
        public decimal Sortie { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool SortieSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("destruction", Order = 2)]
        [DataMember]
        public decimal Destruction { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool DestructionSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("manquant", Order = 3)]
        [DataMember]
        public decimal Manquant { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [DataMember]
        public bool ManquantSpecified { get; set; }

    }

    #endregion Suspendu

    #endregion Noeuds
}
