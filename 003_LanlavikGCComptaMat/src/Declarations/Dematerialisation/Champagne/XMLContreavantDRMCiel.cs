/*
 * Describes the XML of a Champagne DRM import for XmlSerializer and keeps the codes used for
 * Champagne declarations. IMPORTDRM is the root, holding software details, the declaration and a
 * versionXSD attribute. The declaration holds the declarant, the period, Champagne products,
 * ventilations and other products, and other products split into suspended-duty, paid-duty and
 * CRD-account lists. DRMDematChampagneCst gathers string and decimal constants for product,
 * container, colour and capsule codes. It also holds a table built on first use that sends each
 * listed product code to one of two collective-CRD exit codes, and two enums whose members carry
 * values through EnumValueDescription attributes.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.Data;

    /// <summary>
    /// The root element takes the name IMPORTDRM from the class and has no namespace. Logiciel and
    /// DRM carry no XmlElement attribute, so their elements are named after the properties. Only
    /// VersionXSD becomes an attribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class IMPORTDRM {
    #region Properties
        [System.Runtime.Serialization.DataMemberAttribute()]
        public IMPORTDRMLogiciel Logiciel {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DRMChampagne DRM {
            get;
            set;
        }

        /// <summary>
        /// Written as the versionXSD attribute of the root; a null string leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("versionXSD")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionXSD {
            get;
            set;
        }
    #endregion
    }


    /// <summary>
    /// Unlike the CIEL types, no member here has an Order, so no attribute pins the element
    /// sequence.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DRMChampagne {
    #region Properties
        [System.Xml.Serialization.XmlElementAttribute("identification-declarant")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DRMIdentificationDeclarant IdentificationDeclarant {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("periode")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DRMPeriode Periode {
            get;
            set;
        }

        /// <summary>
        /// The list has no initializer, so it is null until assigned. A null list writes no
        /// produits-Champagne element, while an empty list writes an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("produits-Champagne")]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit-champagne", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<DRMProduitChampagne> ProduitsChampagne {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("ventilations")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DRMVentilations Ventilations {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("autres-produits")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DRMAutresProduits AutresProduits {
            get;
            set;
        }
    #endregion
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DRMAutresProduits {
    #region Properties
        /// <summary>
        /// The suspended-duty and paid-duty lists wrap items named produit-droits-suspendus and
        /// produit-droits-acquittes. Neither list is initialized, so each behaves like
        /// ProduitsChampagne: null writes nothing and empty writes an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("droits-suspendus")]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit-droits-suspendus", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<DRMAutresProduitsSuspendus> DroitsSuspendus {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArrayAttribute("droits-acquittes")]
        [System.Xml.Serialization.XmlArrayItemAttribute("produit-droits-acquittes", IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<DRMAutresProduitsAcquittes> DroitsAcquittes {
            get;
            set;
        }

        /// <summary>
        /// Writes one compte-crd element per item directly under autres-produits, with no wrapper;
        /// a null or empty list writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("compte-crd")]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<DRMAutresProduitsCompteCRD> CompteCrd {
            get;
            set;
        }
    #endregion
    }

    #region Constantes
    /// <summary>
    /// A static catalogue of code parts for Champagne declarations: a lookup table, nested classes
    /// of string or decimal constants, and two enums. The nested members are static readonly
    /// fields, not const, so they cannot serve as switch case labels or attribute arguments.
    /// Compare them with == or Equals instead.
    /// </summary>
    public static class DRMDematChampagneCst
    {
        #region Constantes Mouvements
        /// <summary>
        /// Backing field for the lookup table; it stays null until the property is first read.
        /// </summary>
        private static Dictionary<string, OperationSuffixe> _dicoProduitCodeOperationSortieCRDCollectives;
        /// <summary>
        /// Maps each of twenty product codes to a collective-CRD exit suffix. Each key is 'AUTAP_'
        /// followed by a ContenantAutresAppellation letter, a CouleurAutresAppellation pair and a
        /// SuffixeAutresAppellationsVinAlcool pair. For example, B + BL + CO gives AUTAP_BBLCO,
        /// which maps to SortieSousCRDCollectivesA and so to the code SCRDC. Twelve keys map to A
        /// and eight to B, and no key uses the Cercle container C.
        /// </summary>
        public static Dictionary<string, OperationSuffixe> DicoProduitCodeOperationSortieCRDCollectives
        {
            get {
                // The table is built on the first read and kept in the static field. Every later
                // read returns that same dictionary instance, so an entry a caller adds or removes
                // is seen by all later callers.
                if (_dicoProduitCodeOperationSortieCRDCollectives == null) {
                    // The collection initializer calls Add for each pair, so a repeated key would
                    // throw ArgumentException on the first read of the property.
                    _dicoProduitCodeOperationSortieCRDCollectives = new Dictionary<string, OperationSuffixe> {
                    //SCRDC
                    { "AUTAP_BBLCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_BROCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_MROCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_BRGCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_MRGCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_BRORI", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_MRORI", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_QRORI", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_DBLCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_QROCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_QRGCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    { "AUTAP_QBLCO", OperationSuffixe.SortieSousCRDCollectivesA},
                    //SOCRD
                    { "AUTAP_MBLCO", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_ABLCO", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_DROCO", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_AROCO", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_DRGCO", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_ARGCO", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_DRORI", OperationSuffixe.SortieSousCRDCollectivesB},
                    { "AUTAP_ARORI", OperationSuffixe.SortieSousCRDCollectivesB},
                };

                }
                // Keys compare ordinally and case-sensitively, so 'autap_bblco' is not found. The
                // indexer throws KeyNotFoundException for a missing code, while TryGetValue
                // returns false.
                return _dicoProduitCodeOperationSortieCRDCollectives;
            }
        }

        #region Prefixe des codes produits
        /// <summary>
        /// The four Champagne prefixes are six characters long and end in an underscore.
        /// AutresAppellationsChampenoises is only 'AUTA', with no underscore, which is the first
        /// four characters of codes such as AUTAP_BRGCO and of every key in the table above.
        /// </summary>
        public static class PrefixeCodeProduitVinAlcool
        {
            /// <summary>
            /// Code produit champagne type "CRCLE_ROSAP"
            /// </summary>
            public static readonly string Cercle = "CRCLE_";
            /// <summary>
            /// Code produit champagne type FLM15_ROSAP
            /// </summary>
            public static readonly string ChampagneLogeMoins15Mois = "FLM15_";
            /// <summary>
            /// Code produit champagne type FLP15_ROSAP
            /// </summary>
            public static readonly string ChampagneLogePlus15MoisSuspendu = "FLP15_";
            /// <summary>
            /// Code produit champagne type FP15A_BLANP
            /// </summary>
            public static readonly string ChampagneLogePlus15MoisAcquitte = "FP15A_";
            /// <summary>
            /// Code produit autres appellations type AUTAP_BRGCO
            /// </summary>
            public static readonly string AutresAppellationsChampenoises = "AUTA";
        }
        #endregion

        /// <summary>
        /// Each cercle suffix is five characters long, the same length as the tail 'ROSAP' in the
        /// CRCLE_ROSAP example above.
        /// </summary>
        public static class SuffixeCodeCercle
        {
            public static readonly string Blanc = "BLANC";
            public static readonly string Rose = "CROSE";
            public static readonly string Rouge = "ROUGE";
            public static readonly string Reserve = "RESER";
            public static readonly string CollectivesReserve = "COLRS";
        }
        public static class SuffixeDetentionDroit
        {
            public static readonly string Acquittes = "A";
            public static readonly string Suspendus = "P";
        }
        /// <summary>
        /// Three-letter container codes. Bouteille, Demie, Magnum and Quart have the same values as
        /// the members of ContenantCapsule with the same names.
        /// </summary>
        public static class ContenantChampagneLoge
        {
            public static readonly string Bouteille = "BOU";
            public static readonly string Demie = "DEM";
            public static readonly string Magnum = "MAG";
            public static readonly string Quart = "QUA";
            public static readonly string AutreContenant = "AUT";
        }
        /// <summary>
        /// Two-letter colour codes. RO and BL equal the matching members of
        /// CouleurAutresAppellation, which also has Rouge.
        /// </summary>
        public static class CouleurChampagneLoge
        {
            public static readonly string Blanc = "BL";
            public static readonly string Rose = "RO";
        }
        /// <summary>
        /// One-letter container codes. B, M, D, Q and A lead the table keys after 'AUTAP_', as M
        /// does in AUTAP_MROCO.
        /// </summary>
        public static class ContenantAutresAppellation
        {
            public static readonly string Cercle = "C";
            public static readonly string Bouteilles = "B";
            public static readonly string Magnum = "M";
            public static readonly string Demies = "D";
            public static readonly string Quart = "Q";
            public static readonly string AutresContenants = "A";
        }
        public static class CouleurAutresAppellation
        {
            public static readonly string Rouge = "RG";
            public static readonly string Rose = "RO";
            public static readonly string Blanc = "BL";
        }
        /// <summary>
        /// These are the last two characters of every table key; AUTAP_BRORI, for example, ends in
        /// RoseRiceys.
        /// </summary>
        public static class SuffixeAutresAppellationsVinAlcool
        {
            public static readonly string RoseRiceys = "RI";
            public static readonly string CoteauxChamp = "CO";
        }
        /// <summary>
        /// Container sizes in which Litre is 1, so the other values read as fractions and multiples
        /// of a litre. The 19 members line up by name and order with ContenantCapsule, so Magnum
        /// pairs 1.5 with 'MAG' and C187 pairs 0.187 with '187'.
        /// </summary>
        public static class ContenantCentilisation
        {
            public static readonly decimal Bouteille = 0.75m;
            public static readonly decimal Quart = 0.20m;
            public static readonly decimal Demie = 0.375m;
            public static readonly decimal Magnum = 1.5m;
            public static readonly decimal Jeroboam = 3;
            public static readonly decimal Rehoboam = 4.5m;
            public static readonly decimal Mathusalem = 6;
            public static readonly decimal Salmanazar = 9;
            public static readonly decimal Balthazar = 12;
            public static readonly decimal Nabuchodonozor = 15;
            public static readonly decimal Salomon = 18;
            public static readonly decimal Souverain = 26.25m;
            public static readonly decimal Primat = 27;
            public static readonly decimal MelchizedecMidas = 30;
            public static readonly decimal Litre = 1;
            /// <summary>
            /// Decimal equality ignores trailing zeros, so C50 (0.50m) equals 0.5m. ToString keeps
            /// the scale, though, giving '0.50' under the invariant culture, and the separator
            /// follows the current culture.
            /// </summary>
            public static readonly decimal C50 = 0.50m;
            public static readonly decimal C25 = 0.25m;
            public static readonly decimal C187 = 0.187m;
            public static readonly decimal C10 = 0.1m;
        }
        /// <summary>
        /// Capsule prefixes, six characters ending in an underscore like the Champagne product
        /// prefixes.
        /// </summary>
        public static class PrefixeCapsules
        {
            public static readonly string Collective = "CRDCO_";
            public static readonly string Personnalise = "CRDPE_";
        }
        public static class TypeVinCapsule
        {
            public static readonly string Mousseux = "MO";
            public static readonly string Tranquille = "TR";
        }
        /// <summary>
        /// Every code is three characters, and digits count: C187 is '187' with no letter, and C50
        /// is '50C'.
        /// </summary>
        public static class ContenantCapsule
        {
            public static readonly string Bouteille = "BOU";
            public static readonly string Quart = "QUA";
            public static readonly string Demie = "DEM";
            public static readonly string Magnum = "MAG";
            public static readonly string Jeroboam = "JER";
            public static readonly string Rehoboam = "REH";
            public static readonly string Mathusalem = "MAT";
            public static readonly string Salmanazar = "SAL";
            public static readonly string Balthazar = "BAL";
            public static readonly string Nabuchodonozor = "NAB";
            public static readonly string Salomon = "SON";
            public static readonly string Souverain = "SOU";
            public static readonly string Primat = "PRI";
            public static readonly string MelchizedecMidas = "MEL";
            public static readonly string Litre = "LIT";
            public static readonly string C50 = "50C";
            public static readonly string C25 = "25C";
            public static readonly string C187 = "187";
            public static readonly string C10 = "10C";
        }

        public static class CodesProduitsDerives
        {
            /// <summary>
            /// Pour trouver le produit dérivé rouge : produitCiel.Code = ProduitDerivePrefixe + ProduitDeleguate.Libelle.ToUpper().Replace(' ', '_').Replace('-', '_') + '_' + "DPLCH"
            /// </summary>
            public static readonly string ProduitDerivePrefixe = "SSPRD_";
            /// <summary>
            /// Following the formula in the summary, a Libelle of 'Pinot noir-rose' gives SSPRD_ +
            /// PINOT_NOIR_ROSE + _ + DPLCH, that is SSPRD_PINOT_NOIR_ROSE_DPLCH, since spaces and
            /// hyphens both become underscores.
            /// </summary>
            public static readonly string SuffixeDepassementRendement = "DPLCH";
            public static readonly string SuffixeLies = "LIESH";
            public static readonly string SuffixeBVD = "BVDHE";
            public static readonly string SuffixeRebeches = "REBEC";
            public static readonly string SuffixeLiqueur = "LIQUE";
        }

        /// <summary>
        /// Destinations for ventilations. Each attribute passes null and the member's own number.
        /// Aucune is 0, which is also the value of an unset field or of
        /// default(DestinationVentilationEnum).
        /// </summary>
        public enum DestinationVentilationEnum
        {
            [EnumValueDescription((string)null, 0)]
            Aucune = 0,
            [EnumValueDescription((string)null, 1)]
            France = 1,
            [EnumValueDescription((string)null, 2)]
            UE = 2,
            [EnumValueDescription((string)null, 3)]
            HorsUE = 3,
            [EnumValueDescription((string)null, 4)]
            Autres = 4,
        }

        #region Code Mouvement
        /// <summary>
        /// Movement kinds, each tagged with a code string as the second argument of
        /// EnumValueDescription. Values are explicit and run without gaps from 0 to 180, so
        /// reordering the declarations changes no number; stored or cast integers depend on these
        /// numbers. Members 0 to 63 carry five-character codes, and from 64 on, each code is the
        /// member's own name. An unset field reads as 0, EntreeAutre, not Inconnu, None or Unknown.
        /// </summary>
        public enum OperationSuffixe
        {
            [EnumValueDescription((string)null, "AUTEN")]
            EntreeAutre = 0,
            [EnumValueDescription((string)null, "ENLOG")]
            EntreeRelogement = 1,
            [EnumValueDescription((string)null, "ENSEN")]
            EntreeEncapsulage = 2,
            [EnumValueDescription((string)null, "RETMA")]
            EntreeRetourMarchandise = 3,
            [EnumValueDescription((string)null, "AUTSO")]
            SortieAutre = 4,
            [EnumValueDescription((string)null, "PERTE")]
            SortiePertes = 5,
            [EnumValueDescription((string)null, "CONFA")]
            SortieConsoFamilialeDegustation = 6,
            [EnumValueDescription((string)null, "REPLS")]
            SortieReplacementSuspension = 7,
            [EnumValueDescription((string)null, "SORLO")]
            SortieLogement = 8,
            [EnumValueDescription((string)null, "SOLOG")]
            SortieLogementCercle = 9,
            [EnumValueDescription((string)null, "SCRDP")]
            SortieSousCRDPerso = 10,
            [EnumValueDescription((string)null, "ENCAP")]
            SortieEncapsulage = 11,
            [EnumValueDescription((string)null, "REDCA")]
            SortieReplisDeclassementChangementAppellation = 12,
            [EnumValueDescription((string)null, "SORRC")]
            SortieRemiseEnCercle = 13,
            [EnumValueDescription((string)null, "SOTIR")]
            SortieTirage = 14,
            [EnumValueDescription((string)null, "SORTR")]
            SortieTransvasageSurSite = 15,
            [EnumValueDescription((string)null, "SOASR")]
            SortieAssemblagePourRose = 16,
            [EnumValueDescription((string)null, "SCDLL")]
            SortieChangementLieuDeLogement = 17,
            [EnumValueDescription((string)null, "LIESO")]
            SortieLiesSoutirage = 18,
            [EnumValueDescription((string)null, "SLSOU")]
            SortieLiesSoutirageCercleReserve = 19,
            [EnumValueDescription((string)null, "SOLIQ")]
            SortiePourLiqueur = 20,
            /// <summary>
            /// These two members are the only values the lookup table above returns.
            /// </summary>
            [EnumValueDescription((string)null, "SCRDC")]
            SortieSousCRDCollectivesA = 21,
            [EnumValueDescription((string)null, "SOCRD")]
            SortieSousCRDCollectivesB = 22,
            [EnumValueDescription((string)null, "SODAE")]
            SortieSousDAA = 23,
            [EnumValueDescription((string)null, "SOTAF")]
            SortieTravailAFacon = 24,
            [EnumValueDescription((string)null, "SOUTI")]
            SortieUtilisationLiqueur = 25,
            [EnumValueDescription((string)null, "SOVCD")]
            SortieVersCercleDisponible = 26,
            [EnumValueDescription((string)null, "SDSAN")]
            SortieSousDSAFlaconsSansCRD = 27,
            [EnumValueDescription((string)null, "SDSAR")]
            SortieSousDSAFlaconsAvecCRD = 28,
            [EnumValueDescription((string)null, "SDSAP")]
            SortieSousDSAFlaconsAvecCRDPerso = 29,
            [EnumValueDescription((string)null, "SOP15")]
            SortieVersComptePlus15Mois = 30,
            [EnumValueDescription((string)null, "VENNG")]
            SortieVenteAuNegoce = 31,
            [EnumValueDescription((string)null, "VENVC")]
            SortieVenteVinsClairsCercleChampagne = 32,
            [EnumValueDescription((string)null, "VEVIC")]
            SortieVenteVinsClairsCercleAutresAppellations = 33,

            [EnumValueDescription((string)null, "ENTRE")]
            EntreeSousProduit = 34,
            [EnumValueDescription((string)null, "SORTI")]
            SortieSousProduit = 35,
            [EnumValueDescription((string)null, "SORAT")]
            SortieSousProduitRatafia = 36,

            [EnumValueDescription((string)null, "ACHAT")]
            EntreeAchat = 37,

            /// <summary>
            /// Members 38 to 42 concern capsules and are named neither Entree nor Sortie; entries
            /// resume at 43.
            /// </summary>
            [EnumValueDescription((string)null, "RETOU")]
            CapsuleRetour = 38,
            [EnumValueDescription((string)null, "EXCED")]
            CapsuleExcedent = 39,
            [EnumValueDescription((string)null, "DESTR")]
            CapsuleDestruction = 40,
            [EnumValueDescription((string)null, "UTILI")]
            CapsuleUtilisation = 41,
            [EnumValueDescription((string)null, "MANQU")]
            CapsuleManquant = 42,

            [EnumValueDescription((string)null, "ENSDE")]
            EntreeSuiteDeblocage = 43,
            [EnumValueDescription((string)null, "ENTIR")]
            EntreeTirage = 44,
            [EnumValueDescription((string)null, "ECDLL")]
            EntreeChangementLieuDeLogement = 45,
            [EnumValueDescription((string)null, "ENRDO")]
            EntreeRetourDoseuse = 46,
            [EnumValueDescription((string)null, "ENTCA")]
            EntreeChangementAppellation = 47,
            [EnumValueDescription((string)null, "ENTDR")]
            EntreeDeclarationRecolte = 48,
            [EnumValueDescription((string)null, "RECAF")]
            EntreeReintegrationTAF = 49,
            [EnumValueDescription((string)null, "REMCE")]
            EntreeRemiseEnCercle = 50,
            /// <summary>
            /// Entree d'augmentation de volume du CRC
            /// </summary>
            [EnumValueDescription((string)null, "AUVOL")]
            EntreeAugmentationVolumeCercleReserve = 51,
            [EnumValueDescription((string)null, "AUGVO")]
            EntreeAugmentationVolumeCercleChampagne = 52,
            [EnumValueDescription((string)null, "ENTTR")]
            EntreeTransvasageSurSite = 53,
            [EnumValueDescription((string)null, "ENTPC")]
            EntreePassageVersPlus15Mois = 54,
            [EnumValueDescription((string)null, "ENAPR")]
            EntreeAssemblagePourRose = 55,
            /// <summary>
            /// ENA5% is the only code from 0 to 63 that holds a character other than a letter or
            /// digit.
            /// </summary>
            [EnumValueDescription((string)null, "ENA5%")]
            EntreeAchat5PourCent = 56,
            [EnumValueDescription((string)null, "ENTMB")]
            EntreeMiseBouteille = 57,
            [EnumValueDescription((string)null, "RETAF")]
            EntreeReintegrationAutreAOPTAF = 58,
            [EnumValueDescription((string)null, "REPSU")]

            EntreeReplacementSuspension = 59,
            [EnumValueDescription((string)null, "ENFAB")]

            EntreeFabricationLiqueur = 60,

            [EnumValueDescription((string)null, "RECOO")]
            EntreeReintegrationCooperative = 61,

            [EnumValueDescription((string)null, "SSFAC")]
            SortieNonCRDSansTitreMvt = 62,
            /// <summary>
            /// Inconnu, at 63, is the last member with a five-character code.
            /// </summary>
            [EnumValueDescription((string)null, "INCON")]
            Inconnu = 63,
            // No file shows these members' codes: their names stand as their codes.
            [EnumValueDescription((string)null, "AucunSuffixe")]
            AucunSuffixe = 64,
            /// <summary>
            /// None (65), AucunSuffixe (64), Unknown (76) and PasDeSuffixe (79) are values separate
            /// from Inconnu, so a test against one of them does not match the others.
            /// </summary>
            [EnumValueDescription((string)null, "None")]
            None = 65,
            [EnumValueDescription((string)null, "AcquisitionControleRammanageAutreContenant")]
            AcquisitionControleRammanageAutreContenant = 66,
            [EnumValueDescription((string)null, "CercleReserveVinAutre")]
            CercleReserveVinAutre = 67,
            [EnumValueDescription((string)null, "InventaireManquantEntree")]
            InventaireManquantEntree = 68,
            [EnumValueDescription((string)null, "InventaireManquantSortie")]
            InventaireManquantSortie = 69,
            [EnumValueDescription((string)null, "AutresCommentaires")]
            AutresCommentaires = 70,
            [EnumValueDescription((string)null, "AutresObservations")]
            AutresObservations = 71,
            [EnumValueDescription((string)null, "SortieCercleBouteillePerte")]
            SortieCercleBouteillePerte = 72,
            [EnumValueDescription((string)null, "SorCRDSusAutAppChaCH")]
            SorCRDSusAutAppChaCH = 73,
            [EnumValueDescription((string)null, "SousProduitAchatsAutre")]
            SousProduitAchatsAutre = 74,
            [EnumValueDescription((string)null, "CercleLiqueurNonConformeAutre")]
            CercleLiqueurNonConformeAutre = 75,
            [EnumValueDescription((string)null, "Unknown")]
            Unknown = 76,
            [EnumValueDescription((string)null, "SousProduitUtilisationProducteurAutre")]
            SousProduitUtilisationProducteurAutre = 77,
            [EnumValueDescription((string)null, "CercleLiqueurEntretienProdactuAutre")]
            CercleLiqueurEntretienProdactuAutre = 78,
            [EnumValueDescription((string)null, "PasDeSuffixe")]
            PasDeSuffixe = 79,
            [EnumValueDescription((string)null, "EcartFinitionCollage")]
            EcartFinitionCollage = 80,
            [EnumValueDescription((string)null, "InventaireReserveEntree")]
            InventaireReserveEntree = 81,
            [EnumValueDescription((string)null, "CapsuleInventaire")]
            CapsuleInventaire = 82,
            [EnumValueDescription((string)null, "CapsuleDestock")]
            CapsuleDestock = 83,
            [EnumValueDescription((string)null, "ExpedientCircuitGeneCercleChampagne")]
            ExpedientCircuitGeneCercleChampagne = 84,
            [EnumValueDescription((string)null, "MiseExpositionControle")]
            MiseExpositionControle = 85,
            [EnumValueDescription((string)null, "EntreeCercleReglustrage")]
            EntreeCercleReglustrage = 86,
            [EnumValueDescription((string)null, "EntreeCerclesReintegrationCooperative")]
            EntreeCerclesReintegrationCooperative = 87,
            [EnumValueDescription((string)null, "EntreeCercleRetourTravailFacon")]
            EntreeCercleRetourTravailFacon = 88,
            /// <summary>
            /// SortieTravailFacon (89) is a different member from SortieTravailAFacon (24, code
            /// SOTAF); the two names differ only by the A.
            /// </summary>
            [EnumValueDescription((string)null, "SortieTravailFacon")]
            SortieTravailFacon = 89,
            [EnumValueDescription((string)null, "PerCasAutAppChaCH")]
            PerCasAutAppChaCH = 90,
            [EnumValueDescription((string)null, "ConFamDegAutAppChaCH")]
            ConFamDegAutAppChaCH = 91,
            [EnumValueDescription((string)null, "RepSusAutAppChaCH")]
            RepSusAutAppChaCH = 92,
            [EnumValueDescription((string)null, "RelSerSeuAutAppChaCH")]
            RelSerSeuAutAppChaCH = 93,
            [EnumValueDescription((string)null, "AutreMvtAutAppChaCH")]
            AutreMvtAutAppChaCH = 94,
            [EnumValueDescription((string)null, "ReleEntSAutAppChaCH")]
            ReleEntSAutAppChaCH = 95,
            [EnumValueDescription((string)null, "RetMarAutAppChaCH")]
            RetMarAutAppChaCH = 96,
            [EnumValueDescription((string)null, "AcqEncAutAppChaCH")]
            AcqEncAutAppChaCH = 97,
            [EnumValueDescription((string)null, "AcqAutAppChaCH")]
            AcqAutAppChaCH = 98,
            [EnumValueDescription((string)null, "SorSusEncAutAppChaCH")]
            SorSusEncAutAppChaCH = 99,
            [EnumValueDescription((string)null, "SorEnCerAutAppChaCH")]
            SorEnCerAutAppChaCH = 100,
            [EnumValueDescription((string)null, "SorTirVraAutAppChaCH")]
            SorTirVraAutAppChaCH = 101,
            [EnumValueDescription((string)null, "SorDeDAeDAAAutAppChaCH")]
            SorDeDAeDAAAutAppChaCH = 102,
            [EnumValueDescription((string)null, "SorDeDSAAutAppChaCH")]
            SorDeDSAAutAppChaCH = 103,
            [EnumValueDescription((string)null, "SorDSACRDAutAppChaCH")]
            SorDSACRDAutAppChaCH = 104,
            [EnumValueDescription((string)null, "VTNTsSeTitreMvtAutAppChaCH")]
            VTNTsSeTitreMvtAutAppChaCH = 105,
            [EnumValueDescription((string)null, "VteVracAutAppChaCH")]
            VteVracAutAppChaCH = 106,
            [EnumValueDescription((string)null, "SorLiesSouAutAppChaCH")]
            SorLiesSouAutAppChaCH = 107,
            [EnumValueDescription((string)null, "CapsulesAchatsAutre")]
            CapsulesAchatsAutre = 108,
            [EnumValueDescription((string)null, "CercleReserveImpropreAutre")]
            CercleReserveImpropreAutre = 109,
            [EnumValueDescription((string)null, "CapsulesUtilisationAutre")]
            CapsulesUtilisationAutre = 110,
            [EnumValueDescription((string)null, "CercleVinPetillantAutre")]
            CercleVinPetillantAutre = 111,
            [EnumValueDescription((string)null, "CapsulesExcedentAutre")]
            CapsulesExcedentAutre = 112,
            [EnumValueDescription((string)null, "CapsulesManquantAutre")]
            CapsulesManquantAutre = 113,
            [EnumValueDescription((string)null, "CercleReserveExcedentAutre")]
            CercleReserveExcedentAutre = 114,
            [EnumValueDescription((string)null, "AlcoolisationAvecAcquittement")]
            AlcoolisationAvecAcquittement = 115,
            [EnumValueDescription((string)null, "CapsuleAchat")]
            CapsuleAchat = 116,
            [EnumValueDescription((string)null, "InventaireNonRepertorieSortie")]
            InventaireNonRepertorieSortie = 117,
            [EnumValueDescription((string)null, "InventaireSupCEE")]
            InventaireSupCEE = 118,
            [EnumValueDescription((string)null, "InventaireSupHUE")]
            InventaireSupHUE = 119,
            [EnumValueDescription((string)null, "InventaireReservePartielle")]
            InventaireReservePartielle = 120,
            [EnumValueDescription((string)null, "CapsuleReintegration")]
            CapsuleReintegration = 121,
            [EnumValueDescription((string)null, "IncorporationVinliqueur")]
            IncorporationVinliqueur = 122,
            [EnumValueDescription((string)null, "PAMAcquitte")]
            PAMAcquitte = 123,
            [EnumValueDescription((string)null, "Alcoolisation")]
            Alcoolisation = 124,
            [EnumValueDescription((string)null, "IncorporationCreme")]
            IncorporationCreme = 125,
            [EnumValueDescription((string)null, "IncorporationJus")]
            IncorporationJus = 126,
            [EnumValueDescription((string)null, "IncorporationMarc")]
            IncorporationMarc = 127,
            [EnumValueDescription((string)null, "IncorporationMistelle")]
            IncorporationMistelle = 128,
            [EnumValueDescription((string)null, "VolumeUG")]
            VolumeUG = 129,
            [EnumValueDescription((string)null, "ExpedientCircuitGeneBouteilleChampagne")]
            ExpedientCircuitGeneBouteilleChampagne = 130,
            [EnumValueDescription((string)null, "ExpedientCircuitGeneMagnumChampagne")]
            ExpedientCircuitGeneMagnumChampagne = 131,
            [EnumValueDescription((string)null, "ExpedientCircuitGeneAutreContenantChampagne")]
            ExpedientCircuitGeneAutreContenantChampagne = 132,
            [EnumValueDescription((string)null, "SortieRebechesMutage")]
            SortieRebechesMutage = 133,
            [EnumValueDescription((string)null, "SortieRebechesVinification")]
            SortieRebechesVinification = 134,
            [EnumValueDescription((string)null, "Liqueur")]
            Liqueur = 135,
            [EnumValueDescription((string)null, "EntreeRebechesMutees")]
            EntreeRebechesMutees = 136,
            [EnumValueDescription((string)null, "FabricationLiqueur")]
            FabricationLiqueur = 137,
            [EnumValueDescription((string)null, "AchatParticulierCercle")]
            AchatParticulierCercle = 138,
            [EnumValueDescription((string)null, "ChangementAppellationCercle")]
            ChangementAppellationCercle = 139,
            [EnumValueDescription((string)null, "RecolteCercle")]
            RecolteCercle = 140,
            [EnumValueDescription((string)null, "RelogementAchatCercle")]
            RelogementAchatCercle = 141,
            [EnumValueDescription((string)null, "ReceptionCercle")]
            ReceptionCercle = 142,
            [EnumValueDescription((string)null, "Achat5Pourcent")]
            Achat5Pourcent = 143,
            [EnumValueDescription((string)null, "TravailFaionAACercle")]
            TravailFaionAACercle = 144,
            [EnumValueDescription((string)null, "ReintegrationCoop")]
            ReintegrationCoop = 145,
            [EnumValueDescription((string)null, "EntreesRetourDeMarchandise")]
            EntreesRetourDeMarchandise = 146,
            [EnumValueDescription((string)null, "EntreeLogeMiseATirageBouteillesTravail")]
            EntreeLogeMiseATirageBouteillesTravail = 147,
            [EnumValueDescription((string)null, "EntreeTransvasage")]
            EntreeTransvasage = 148,
            [EnumValueDescription((string)null, "EntreeVersComptePlus15Mois")]
            EntreeVersComptePlus15Mois = 149,
            [EnumValueDescription((string)null, "EntreeLogeMiseATirageBouteillesTravailAutreAppellation")]
            EntreeLogeMiseATirageBouteillesTravailAutreAppellation = 150,
            [EnumValueDescription((string)null, "EntreeLogeMiseEnBouteilles")]
            EntreeLogeMiseEnBouteilles = 151,
            [EnumValueDescription((string)null, "SortiesDeclassementChangementAppelation")]
            SortiesDeclassementChangementAppelation = 152,
            [EnumValueDescription((string)null, "EntreeCercleChaptalisationReserve")]
            EntreeCercleChaptalisationReserve = 153,
            [EnumValueDescription((string)null, "SortieRelogement")]
            SortieRelogement = 154,
            [EnumValueDescription((string)null, "SortieReglustrage")]
            SortieReglustrage = 155,
            [EnumValueDescription((string)null, "SortieLiesSoutiragePourReserve")]
            SortieLiesSoutiragePourReserve = 156,
            [EnumValueDescription((string)null, "SortieLiesSoutiragePourAssemblage")]
            SortieLiesSoutiragePourAssemblage = 157,
            [EnumValueDescription((string)null, "EntreeCercleChaptalisation")]
            EntreeCercleChaptalisation = 158,
            [EnumValueDescription((string)null, "SortieVersCerleDisponible")]
            SortieVersCerleDisponible = 159,
            [EnumValueDescription((string)null, "VenteEnVinsClairs")]
            VenteEnVinsClairs = 160,
            [EnumValueDescription((string)null, "SortieLogeConsoFamilialeVisiteOuDegustation")]
            SortieLogeConsoFamilialeVisiteOuDegustation = 161,
            [EnumValueDescription((string)null, "SortieLogeRelogement")]
            SortieLogeRelogement = 162,
            [EnumValueDescription((string)null, "EntreeCercleDegorgement")]
            EntreeCercleDegorgement = 163,
            [EnumValueDescription((string)null, "VenteColisEnBouteillesEnNegoce")]
            VenteColisEnBouteillesEnNegoce = 164,
            [EnumValueDescription((string)null, "SortieLogeMiseAttirage")]
            SortieLogeMiseAttirage = 165,
            [EnumValueDescription((string)null, "SortieLogeDegordordement")]
            SortieLogeDegordordement = 166,
            [EnumValueDescription((string)null, "SortieLogeTransvasage")]
            SortieLogeTransvasage = 167,
            [EnumValueDescription((string)null, "SortieLogeMiseCrdCollective")]
            SortieLogeMiseCrdCollective = 168,
            [EnumValueDescription((string)null, "SortieLogeMiseCrdPersoSuspendu")]
            SortieLogeMiseCrdPersoSuspendu = 169,
            [EnumValueDescription((string)null, "EntreeCercleChangementDeCompte")]
            EntreeCercleChangementDeCompte = 170,
            [EnumValueDescription((string)null, "SortieLogeMiseEnDAEDAA")]
            SortieLogeMiseEnDAEDAA = 171,
            [EnumValueDescription((string)null, "SortieLogeMiseEnDsaNonCrd")]
            SortieLogeMiseEnDsaNonCrd = 172,
            [EnumValueDescription((string)null, "SortieLogeMiseEnDsaCrd")]
            SortieLogeMiseEnDsaCrd = 173,
            [EnumValueDescription((string)null, "SortieLogeMiseEnDsaCrdSelonEnvoiAutre")]
            SortieLogeMiseEnDsaCrdSelonEnvoiAutre = 174,
            [EnumValueDescription((string)null, "SortieLogeVenteDirecteConsommateurEtSansCrdDsaOuMisenDaeDaa")]
            SortieLogeVenteDirecteConsommateurEtSansCrdDsaOuMisenDaeDaa = 175,
            [EnumValueDescription((string)null, "EntreeCercleRecolte")]
            EntreeCercleRecolte = 176,
            [EnumValueDescription((string)null, "EntreeCercleRemiseVrac")]
            EntreeCercleRemiseVrac = 177,
            [EnumValueDescription((string)null, "EntreeCercleRelogement")]
            EntreeCercleRelogement = 178,
            [EnumValueDescription((string)null, "EntreeCercleAssemblageChampagneRoseVrac")]
            EntreeCercleAssemblageChampagneRoseVrac = 179,
            /// <summary>
            /// 180 is the highest value in use, so the next free number is 181.
            /// </summary>
            [EnumValueDescription((string)null, "EntreeCercleAchat5Pourcent")]
            EntreeCercleAchat5Pourcent = 180,
        }

        #endregion

        #endregion

    }
    #endregion
}
