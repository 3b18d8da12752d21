#pragma warning disable 1591

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne
{
    
    /// <summary>
    /// Capsule counts for one pairing of fiscal category and capsule type. Neither enum has a
    /// Specified flag, so both are always written, even when left at their default.
    /// DataContractSerializer ignores the XML names below; with no Order given, it writes members
    /// under their property names in alphabetical order.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsCompteCRD
    {
        
        [System.Xml.Serialization.XmlElementAttribute("categorie-fiscale-capsules")]
        [System.Runtime.Serialization.DataMember()]
        public CategorieFiscaleCapsuleEnum CategorieFiscaleCapsules
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("type-capsule")]
        [System.Runtime.Serialization.DataMember()]
        public TypeCapsuleEnum TypeCapsule
        {
            get;
            set;
        }
        /// <summary>
        /// XmlElement on a list, rather than XmlArray, writes each item as its own repeated
        /// centilisation element directly inside the parent, with no wrapper. A null or empty list
        /// writes no centilisation element at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("centilisation")]
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<DRMAutresProduitsCompteCRDCentilisation> Centilisation
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One bottle size within a capsule account. The size travels as attributes of the
    /// centilisation element (volume, and optionally volumePersonnalise and bib), and the counts
    /// travel as child elements. The two stock figures are plain ints with no flag, so they are
    /// always written and show 0 when unset.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsCompteCRDCentilisation
    {
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode")]
        [System.Runtime.Serialization.DataMember()]
        public int StockDebutPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("entrees-capsules")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsCompteCRDCentilisationEntreescapsules EntreesCapsules
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("sorties-capsules")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsCompteCRDCentilisationSortiescapsules SortiesCapsules
        {
            get;
            set;
        }
        /// <summary>
        /// Not linked to StockDebutPeriode or the movements. For an opening stock of 100, 20 achats
        /// and 30 utilisations, a caller wanting 90 here must compute and set 90 itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode")]
        [System.Runtime.Serialization.DataMember()]
        public int StockFinPeriode
        {
            get;
            set;
        }
        /// <summary>
        /// Written as an attribute, not a child element. It has no Specified flag, so the attribute
        /// is always present, using the enum member's XML text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("volume")]
        [System.Runtime.Serialization.DataMember()]
        public CentilisationEnum Volume
        {
            get;
            set;
        }
        /// <summary>
        /// XmlSerializer pairs this flag with VolumePersonnalise by name. When it is false the
        /// attribute is left out whatever the decimal holds, and reading a file sets it to true
        /// when the attribute is present. Like the other Specified flags here it is a
        /// DataMember, so DataContractSerializer carries it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool VolumePersonnaliseSpecified
        {
            get;
            set;
        }
        /// <summary>
        /// Appears only while VolumePersonnaliseSpecified is true. XmlSerializer writes decimals in
        /// invariant form with a dot whatever the thread culture, so 0.375m becomes "0.375".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("volumePersonnalise")]
        [System.Runtime.Serialization.DataMember()]
        public decimal VolumePersonnalise
        {
            get;
            set;
        }
        /// <summary>
        /// Controls the "bib" attribute in the same way. It is a DataMember too.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool BibSpecified
        {
            get;
            set;
        }
        /// <summary>
        /// After reading a file without the bib attribute, both Bib and BibSpecified stay false. An
        /// absent attribute can be told from an explicit "false" only through the flag.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("bib")]
        [System.Runtime.Serialization.DataMember()]
        public bool Bib
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Capsule entries for one bottle size, each count paired with its flag. Setting Achats = 12
    /// alone writes nothing for it; setting AchatsSpecified = true as well writes
    /// &lt;achats&gt;12&lt;/achats&gt;, and reading that element back sets both. A non-null
    /// instance with all three flags false still writes an empty entrees-capsules element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsCompteCRDCentilisationEntreescapsules
    {
        /// <summary>
        /// Set together with Achats. A flag of true with a count of 0 writes
        /// &lt;achats&gt;0&lt;/achats&gt;, which a reader sees differently from a missing element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AchatsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("achats")]
        [System.Runtime.Serialization.DataMember()]
        public int Achats
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool RetoursSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("retours")]
        [System.Runtime.Serialization.DataMember()]
        public int Retours
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ExcedentsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("excedents")]
        [System.Runtime.Serialization.DataMember()]
        public int Excedents
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Capsule exits for one bottle size, with the same value-and-flag pairing as the entries. A
    /// null SortiesCapsules on the parent omits the sorties-capsules element entirely. A non-null
    /// instance with no flags set writes it empty.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsCompteCRDCentilisationSortiescapsules
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool UtilisationsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("utilisations")]
        [System.Runtime.Serialization.DataMember()]
        public int Utilisations
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool DestructionsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("destructions")]
        [System.Runtime.Serialization.DataMember()]
        public int Destructions
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ManquantsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("manquants")]
        [System.Runtime.Serialization.DataMember()]
        public int Manquants
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One line of other products in the acquittes section. Premix is a bool with no flag, so it is
    /// always written, as false when unset. LibellePersonnalise and Observations have no flag and
    /// are left out only when null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsAcquittes
    {
        /// <summary>
        /// Unlike the stock figures, the fiscal label enum is optional: with this flag false,
        /// libelle-fiscal is omitted whatever LibelleFiscal holds.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool LibelleFiscalSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("libelle-fiscal")]
        [System.Runtime.Serialization.DataMember()]
        public LibelleFiscalEnum LibelleFiscal
        {
            get;
            set;
        }
        /// <summary>
        /// XmlSerializer honours a Specified flag for reference types too. CodeInao is left out
        /// while this is false even if the string holds text, and a null CodeInao with the flag
        /// true is also left out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool CodeInaoSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("code-inao")]
        [System.Runtime.Serialization.DataMember()]
        public string CodeInao
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("libelle-personnalise")]
        [System.Runtime.Serialization.DataMember()]
        public string LibellePersonnalise
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool TavSpecified
        {
            get;
            set;
        }
        /// <summary>
        /// Written only with TavSpecified true. A Tav of 12.5m with the flag false produces no tav
        /// element, and reading a file without tav leaves it at 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tav")]
        [System.Runtime.Serialization.DataMember()]
        public decimal Tav
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("premix")]
        [System.Runtime.Serialization.DataMember()]
        public bool Premix
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("observations")]
        [System.Runtime.Serialization.DataMember()]
        public string Observations
        {
            get;
            set;
        }
        /// <summary>
        /// A null value omits balance-stocks. The nested entry and exit classes here are separate
        /// from the suspendus ones even where their element names match, so a change to one side
        /// does not carry over to the other.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("balance-stocks")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsAcquittesBalanceStocks BalanceStocks
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Opening and closing stock are always written as decimals and are never derived from the
    /// movements. With 50 at the start, 10 achats and 15 ventes, the caller must set
    /// StockFinPeriode to 45 itself.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsAcquittesBalanceStocks
    {
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode")]
        [System.Runtime.Serialization.DataMember()]
        public decimal StockDebutPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("entrees-periode")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsAcquittesBalanceStocksEntrees EntreesPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("sorties-periode")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsAcquittesBalanceStocksSorties SortiesPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode")]
        [System.Runtime.Serialization.DataMember()]
        public decimal StockFinPeriode
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Entries to acquittes stock. Both amounts are optional, and each appears only when its own
    /// flag is true.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsAcquittesBalanceStocksEntrees
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AchatsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("achats")]
        [System.Runtime.Serialization.DataMember()]
        public decimal Achats
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AutresEntreesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("autres-entrees")]
        [System.Runtime.Serialization.DataMember()]
        public decimal AutresEntrees
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Exits from acquittes stock, each optional through its flag. An amount of 0 with the flag
    /// true is still written as 0 rather than left out.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsAcquittesBalanceStocksSorties
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool VentesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("ventes")]
        [System.Runtime.Serialization.DataMember()]
        public decimal Ventes
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ReplacementSuspensionSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("replacement-suspension")]
        [System.Runtime.Serialization.DataMember()]
        public decimal ReplacementSuspension
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AutresSortiesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("autres-sorties")]
        [System.Runtime.Serialization.DataMember()]
        public decimal AutresSorties
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same shape and flag rules as DRMAutresProduitsAcquittes: CodeInao is gated by its flag,
    /// Premix is always written, and the strings are dropped when null. Its balance-stocks nests
    /// the larger suspendus breakdown of entries and exits.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendus
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool LibelleFiscalSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("libelle-fiscal")]
        [System.Runtime.Serialization.DataMember()]
        public LibelleFiscalEnum LibelleFiscal
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool CodeInaoSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("code-inao")]
        [System.Runtime.Serialization.DataMember()]
        public string CodeInao
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("libelle-personnalise")]
        [System.Runtime.Serialization.DataMember()]
        public string LibellePersonnalise
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool TavSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("tav")]
        [System.Runtime.Serialization.DataMember()]
        public decimal Tav
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("premix")]
        [System.Runtime.Serialization.DataMember()]
        public bool Premix
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("observations")]
        [System.Runtime.Serialization.DataMember()]
        public string Observations
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("balance-stocks")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocks BalanceStocks
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Like the acquittes balance: both stock figures are always written, and the closing figure is
    /// whatever the caller sets, with no sum computed here.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocks
    {
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode")]
        [System.Runtime.Serialization.DataMember()]
        public decimal StockDebutPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("entrees-periode")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocksEntrees EntreesPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("sorties-periode")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocksSorties SortiesPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode")]
        [System.Runtime.Serialization.DataMember()]
        public decimal StockFinPeriode
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Mixes flagged decimal entries with three nested objects: mouvements-temporaires,
    /// mouvements-internes and replacements. These three have no flag and are left out only when
    /// null. MouvementsTemporaires is the same type used under the exits, so changing that type
    /// affects both sides.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocksEntrees
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool VolumeProduitSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("volume-produit")]
        [System.Runtime.Serialization.DataMember()]
        public decimal VolumeProduit
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AchatsReintegrationsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("achats-reintegrations")]
        [System.Runtime.Serialization.DataMember()]
        public decimal AchatsReintegrations
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("mouvements-temporaires")]
        [System.Runtime.Serialization.DataMember()]
        public MouvementsTemporaires MouvementsTemporaires
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("mouvements-internes")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocksEntreesMouvementsInternes MouvementsInternes
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AutresEntreesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("autres-entrees")]
        [System.Runtime.Serialization.DataMember()]
        public decimal AutresEntrees
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("replacements")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocksEntreesReplacements Replacements
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Internal movements counted as entries, with each amount optional via its flag. The exit-side
    /// class has different members, so the two are not interchangeable.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocksEntreesMouvementsInternes
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ReplisDeclassementTransfertChangementAppellationSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("replis-declassement-transfert-changement-appellation")]
        [System.Runtime.Serialization.DataMember()]
        public decimal ReplisDeclassementTransfertChangementAppellation
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ManipulationsSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("manipulations")]
        [System.Runtime.Serialization.DataMember()]
        public decimal Manipulations
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool IntegrationVciAgreeSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("integration-vci-agree")]
        [System.Runtime.Serialization.DataMember()]
        public decimal IntegrationVciAgree
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Items are written as repeated replacement-suspension elements directly inside replacements,
    /// with no further wrapper. A non-null instance whose list is null or empty writes an empty
    /// replacements element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocksEntreesReplacements
    {
        [System.Xml.Serialization.XmlElementAttribute("replacement-suspension")]
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<Replacement> ReplacementSuspension
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Exits from suspendus stock. The two France sales amounts are flagged decimals, and the
    /// sorties-sans-paiement-droits breakdown is a nested object that is left out only when null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocksSorties
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool VentesFranceCrdSuspendusSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("ventes-france-crd-suspendus")]
        [System.Runtime.Serialization.DataMember()]
        public decimal VentesFranceCrdSuspendus
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool VentesFranceCrdAcquittesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("ventes-france-crd-acquittes")]
        [System.Runtime.Serialization.DataMember()]
        public decimal VentesFranceCrdAcquittes
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("sorties-sans-paiement-droits")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocksSortiesSansPaiementDroits SortiesSansPaiementDroits
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Exits without duty payment. Flagged decimals sit beside two nested objects, one of which
    /// reuses MouvementsTemporaires from the entry side.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocksSortiesSansPaiementDroits
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool SortiesDefinitivesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("sorties-definitives")]
        [System.Runtime.Serialization.DataMember()]
        public decimal SortiesDefinitives
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ConsommationFamilialeDegustationSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("consommation-familiale-degustation")]
        [System.Runtime.Serialization.DataMember()]
        public decimal ConsommationFamilialeDegustation
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("mouvements-temporaires")]
        [System.Runtime.Serialization.DataMember()]
        public MouvementsTemporaires MouvementsTemporaires
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("mouvements-internes")]
        [System.Runtime.Serialization.DataMember()]
        public DRMAutresProduitsSuspendusBalanceStocksSortiesSansPaiementDroitsMouvementsInternes MouvementsInternes
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AutresSortiesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("autres-sorties")]
        [System.Runtime.Serialization.DataMember()]
        public decimal AutresSorties
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Exit-side internal movements, with four amounts each optional through its own flag. With
    /// every flag false, a non-null instance writes an empty mouvements-internes element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMAutresProduitsSuspendusBalanceStocksSortiesSansPaiementDroitsMouvementsInternes
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool ReplisDeclassementTransfertChangementAppellationSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("replis-declassement-transfert-changement-appellation")]
        [System.Runtime.Serialization.DataMember()]
        public decimal ReplisDeclassementTransfertChangementAppellation
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool FabricationAutreProduitSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("fabrication-autre-produit")]
        [System.Runtime.Serialization.DataMember()]
        public decimal FabricationAutreProduit
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool RevendicationVciSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("revendication-vci")]
        [System.Runtime.Serialization.DataMember()]
        public decimal RevendicationVci
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public bool AutresMouvementsInternesSpecified
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("autres-mouvements-internes")]
        [System.Runtime.Serialization.DataMember()]
        public decimal AutresMouvementsInternes
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Identifies the declarant by three strings, each left out of the XML when null.
    /// DataContractSerializer uses the property name CodeadherentMandataire as written, not the XML
    /// element name.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMIdentificationDeclarant
    {
        [System.Xml.Serialization.XmlElementAttribute("numero-accise")]
        [System.Runtime.Serialization.DataMember()]
        public string NumeroAccise
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("code-adherent")]
        [System.Runtime.Serialization.DataMember()]
        public string CodeAdherent
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("code-adherent-mandataire")]
        [System.Runtime.Serialization.DataMember()]
        public string CodeadherentMandataire
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Month and year as ints, always written. No range check is made here, so a Mois of 0 or 13 is
    /// serialized as given.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMPeriode
    {
        
        [System.Xml.Serialization.XmlElementAttribute("mois")]
        [System.Runtime.Serialization.DataMember()]
        public int Mois
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("annee")]
        [System.Runtime.Serialization.DataMember()]
        public int Annee
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One Champagne product line; only code-champagne and balance-stocks reach the XML. The four
    /// XmlIgnore members below are skipped by XmlSerializer but remain DataMembers, so they travel
    /// through DataContractSerializer and the binary formatter with the rest of the object.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMProduitChampagne
    {
        
        [System.Xml.Serialization.XmlElementAttribute("code-champagne")]
        [System.Runtime.Serialization.DataMember()]
        public string CodeChampagne
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("balance-stocks")]
        [System.Runtime.Serialization.DataMember()]
        public DRMProduitChampagneBalanceStocks BalanceStocks
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public UniteStock UniteStock { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatType TypeMvtId { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeContenant TypeContenantId { get; set; }
        /// <summary>
        /// A decimal on the product, separate from the CentilisationEnum used in the capsule
        /// accounts. Nothing shown sets it, reads it or links it to those entries.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public decimal Centilisation { get; set; }
    }

    /// <summary>
    /// Stock balance for a Champagne product. Unlike the other products, its entries and exits are
    /// lists of DRMOperation rather than fixed named amounts.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMProduitChampagneBalanceStocks
    {
        [System.Xml.Serialization.XmlElementAttribute("stock-debut-periode")]
        [System.Runtime.Serialization.DataMember()]
        public decimal StockDebutPeriode
        {
            get;
            set;
        }
        /// <summary>
        /// XmlArray writes the entrees-periode wrapper and XmlArrayItem names each child operation;
        /// IsNullable=false means null items get no xsi:nil. A null list omits the wrapper, and an
        /// empty list writes an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("entrees-periode")]
        [System.Xml.Serialization.XmlArrayItemAttribute("operation", IsNullable=false)]
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<DRMOperation> EntreesPeriode
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlArrayAttribute("sorties-periode")]
        [System.Xml.Serialization.XmlArrayItemAttribute("operation", IsNullable=false)]
        [System.Runtime.Serialization.DataMember()]
        public System.Collections.Generic.List<DRMOperation> SortiesPeriode
        {
            get;
            set;
        }
        /// <summary>
        /// Always written. Nothing here checks it against the opening stock and the operation
        /// lists.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("stock-fin-periode")]
        [System.Runtime.Serialization.DataMember()]
        public decimal StockFinPeriode
        {
            get;
            set;
        }
        /// <summary>
        /// These four cumulative figures are excluded from the XML but carried as DataMembers. This
        /// class neither adds them up nor ties them to the stock figures.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public decimal CumulVolumeEffIsavigne { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public decimal CumulQuantiteIsavigne { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public decimal CumulEcartInventaire { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Runtime.Serialization.DataMember()]
        public string CumulEcartInventaireCommentaires { get; set; }
    }

    /// <summary>
    /// Four decimal amounts written as france, ue, paystiers and autres, always present and 0 when
    /// unset. No check is made that they add up to any total.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class DRMVentilations
    {
        [System.Xml.Serialization.XmlElementAttribute("france")]
        [System.Runtime.Serialization.DataMember()]
        public decimal France
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("ue")]
        [System.Runtime.Serialization.DataMember()]
        public decimal UE
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("paystiers")]
        [System.Runtime.Serialization.DataMember()]
        public decimal PaysTiers
        {
            get;
            set;
        }
        [System.Xml.Serialization.XmlElementAttribute("autres")]
        [System.Runtime.Serialization.DataMember()]
        public decimal Autres
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Three strings and a generation timestamp about the software that produced the file. Each
    /// string is left out when null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContract()]
    public class IMPORTDRMLogiciel
    {
        
        [System.Xml.Serialization.XmlElementAttribute("nom")]
        [System.Runtime.Serialization.DataMember()]
        public string Nom
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("version")]
        [System.Runtime.Serialization.DataMember()]
        public string Version
        {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("editeur")]
        [System.Runtime.Serialization.DataMember()]
        public string Editeur
        {
            get;
            set;
        }
        
        /// <summary>
        /// A DateTime is a value type with no flag, so it is always written, as DateTime.MinValue
        /// when unset. XmlSerializer writes it as xs:dateTime, adding Z for a UTC value, an offset
        /// for a local one and nothing for an unspecified kind.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("dateGeneration")]
        [System.Runtime.Serialization.DataMember()]
        public System.DateTime DateGeneration
        {
            get;
            set;
        }
    }
}
