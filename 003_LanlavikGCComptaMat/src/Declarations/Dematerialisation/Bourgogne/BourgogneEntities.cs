/*
 * Defines the object model for a declaration that both XmlSerializer and the data-contract
 * serializer turn into XML in the "HELIX" namespace. DRMDematVin is the root. It holds a version
 * string and a DRMDematVinDRM, which carries identification, caracteristiques, cautionnement, two
 * compte accounts, dox_accompagnement, releve_non_apurement and stock_crd. Each DRMDematVinCompte
 * holds lists of unit operations, binary operations and stock details. XmlElement Order values,
 * not declaration order, fix the sequence of child elements, and a bool ending in "Specified"
 * decides whether XmlSerializer writes the member whose name it extends.
 * DRMDematBourgogneListeIterations has no serialization attributes and only holds four working
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne
{

    /// <summary>
    /// Holds one row of integer counts for a given centilisation volume and conditionnement.
    /// Following the Order values, the XML sequence is volume_centilisation, conditionnement,
    /// stock_debut, achat, retour, excedent, utilisation, destruction, manquant, stock_fin, which
    /// is not the declaration order. None of the int members has a Specified partner, so a count
    /// left at zero is still written as an element with value 0.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "HELIX")]
    [DataContract]
    public class CentilisationCompteCrdType
    {
        [System.Xml.Serialization.XmlElement("achat", Order = 4)]
        [DataMember]
        public int Achat
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("conditionnement", Order = 2)]
        [DataMember]
        public TypeConditionnement Conditionnement
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("destruction", Order = 8)]
        [DataMember]
        public int Destruction
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("excedent", Order = 6)]
        [DataMember]
        public int Excedent
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("manquant", Order = 9)]
        [DataMember]
        public int Manquant
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("retour", Order = 5)]
        [DataMember]
        public int Retour
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("stock_debut", Order = 3)]
        [DataMember]
        public int StockDebut
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("stock_fin", Order = 10)]
        [DataMember]
        public int StockFin
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("utilisation", Order = 7)]
        [DataMember]
        public int Utilisation
        {
            get;
            set;
        }

        /// <summary>
        /// Declared last but carries Order 1, so volume_centilisation is the first child element
        /// written and the first one expected when reading.
        /// </summary>
        [System.Xml.Serialization.XmlElement("volume_centilisation", Order = 1)]
        [DataMember]
        public decimal VolumeCentilisation
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has no XmlType, DataContract or element attributes, so instances never appear in the XML
    /// output. Each list is created empty with its field and has a private setter. This class never
    /// calls those setters, so reading any of the four properties never returns null. Callers can
    /// add or remove items but cannot swap in another list instance.
    /// </summary>
    public class DRMDematBourgogneListeIterations
    {
        private List<DRMBalanceIterationBALAN> _listeIterationBalan = new List<DRMBalanceIterationBALAN>();
        public List<DRMBalanceIterationBALAN> ListeIterationBalan
        {
            get
            {
                return this._listeIterationBalan;
            }

            private set
            {
                this._listeIterationBalan = value;
            }
        }

        private List<DRMBalanceIterationCAPSUDemat> _listeIterationCapsuDemat = new List<DRMBalanceIterationCAPSUDemat>();
        public List<DRMBalanceIterationCAPSUDemat> ListeIterationCapsuDemat
        {
            get
            {
                return this._listeIterationCapsuDemat;
            }

            private set
            {
                this._listeIterationCapsuDemat = value;
            }
        }

        private List<DRMBalanceIterationNAPUR> _listeIterationNAPUR = new List<DRMBalanceIterationNAPUR>();
        public List<DRMBalanceIterationNAPUR> ListeIterationNAPUR
        {
            get
            {
                return this._listeIterationNAPUR;
            }

            private set
            {
                this._listeIterationNAPUR = value;
            }
        }

        private List<DRMListeTitreIterationTITREMVT> _listeIterationTitreMvt = new List<DRMListeTitreIterationTITREMVT>();
        public List<DRMListeTitreIterationTITREMVT> ListeIterationTitreMvt
        {
            get
            {
                return this._listeIterationTitreMvt;
            }

            private set
            {
                this._listeIterationTitreMvt = value;
            }
        }
    }

    /// <summary>
    /// One compte account, written as compte_type, stock_epuise, operations_unitaires,
    /// operations_binaires, stock, in Order sequence. OperationsUnitairesSpecified,
    /// OperationsBinairesSpecified and StockSpecified pair by name with the three lists and all
    /// default to false. A list is therefore left out of the XML, however many items it holds,
    /// until its flag is set to true.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinCompte
    {
        [System.Xml.Serialization.XmlElement("compte_type", Order = 1)]
        [DataMember]
        public TypeCompteType CompteType
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool OperationsBinairesSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool OperationsUnitairesSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("stock_epuise", Order = 2)]
        [DataMember]
        public int StockEpuise
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool StockSpecified
        {
            get;
            set;
        }

        private List<DRMDematVinDRMOperationBinaire> _operationsBinaires = new List<DRMDematVinDRMOperationBinaire>();

        [DataMember]
        [System.Xml.Serialization.XmlArray("operations_binaires", Order = 4)]
        [System.Xml.Serialization.XmlArrayItem("operation_binaire")]
        public List<DRMDematVinDRMOperationBinaire> OperationsBinaires
        {
            get { return this._operationsBinaires; }
            private set { this._operationsBinaires = value; }
        }

        private List<DRMDematVinDRMStockDetail> _stock = new List<DRMDematVinDRMStockDetail>();

        /// <summary>
        /// IsNullable = false means a null list would be omitted rather than written as nil.
        /// Because the list is created here and never replaced, a specified but empty list yields
        /// an empty stock element. With a private setter, XmlSerializer fills this existing list
        /// through the getter when reading.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlArray("stock", IsNullable = false, Order = 5)]
        [System.Xml.Serialization.XmlArrayItem("stock_detail")]
        public List<DRMDematVinDRMStockDetail> Stock
        {
            get { return this._stock; }
            private set { this._stock = value; }
        }

        private List<DRMDematVinDRMOperationUnitaire> _operationsUnitaires = new List<DRMDematVinDRMOperationUnitaire>();

        [DataMember]
        [System.Xml.Serialization.XmlArray("operations_unitaires", IsNullable = false, Order = 3)]
        [System.Xml.Serialization.XmlArrayItem("operation_unitaire")]
        public List<DRMDematVinDRMOperationUnitaire> OperationsUnitaires
        {
            get { return this._operationsUnitaires; }
            private set { this._operationsUnitaires = value; }
        }
    }

    /// <summary>
    /// Root element drm_dematvin in namespace "HELIX", with version first and drm second.
    /// IsNullable = false on drm means a null DRMDematVinDRM is simply left out, producing a root
    /// that holds only its version.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [System.Xml.Serialization.XmlRootAttribute("drm_dematvin", Namespace = "HELIX", IsNullable = false)]
    [DataContract]
    public class DRMDematVin
    {
        [System.Xml.Serialization.XmlElement("version", Order = 1)]
        [DataMember]
        public string Version
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("drm", IsNullable = false, Order = 2)]
        public DRMDematVinDRM DRMDematVinDRM
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Body of the declaration, written in Order sequence: identification, caracteristiques,
    /// cautionnement, the suspension compte, the acquitte compte, dox_accompagnement,
    /// releve_non_apurement, stock_crd. The five Specified flags start false, and each gates the
    /// member whose name it extends. Both accounts, the accompanying documents, the
    /// unsettled-document list and the CRD stock therefore stay out of the XML until a caller sets
    /// the matching flag.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRM
    {
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool DetentionEnAcquitteSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool DetentionEnSuspensionSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool DoxAccompagnementSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool ReleveNonApurementSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool StockCrdSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// DetentionEnSuspension and DetentionEnAcquitte share the element name "compte" and are
        /// told apart only by position: suspension at Order 4 comes before acquitte at Order 5.
        /// Changing either Order value swaps which account a reader of the XML takes to be which.
        /// </summary>
        [System.Xml.Serialization.XmlElement("compte", IsNullable = false, Order = 4)]
        [DataMember]
        public DRMDematVinCompte DetentionEnSuspension
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("compte", IsNullable = false, Order = 5)]
        [DataMember]
        public DRMDematVinCompte DetentionEnAcquitte
        {
            get;
            set;
        }

        /// <summary>
        /// Written as stock_crd with one stock_crd_detail per item, but only while
        /// StockCrdSpecified is true. The list is never null, so setting the flag with no items
        /// gives an empty stock_crd element.
        /// </summary>
        private List<DRMDematVinDRMStockCrdDetail> _stockCrd = new List<DRMDematVinDRMStockCrdDetail>();

        [DataMember]
        [System.Xml.Serialization.XmlArray("stock_crd", IsNullable = false, Order = 8)]
        [System.Xml.Serialization.XmlArrayItem("stock_crd_detail")]
        public List<DRMDematVinDRMStockCrdDetail> StockCrd
        {
            get { return this._stockCrd; }
            private set { this._stockCrd = value; }
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("identification", IsNullable = false, Order = 1)]
        public DRMDematVinDRMIdentification Identification
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("caracteristiques", IsNullable = false, Order = 2)]
        public DRMDematVinDRMCaracteristiques Caracteristiques
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("dox_accompagnement", Order = 6)]
        public DRMDematVinDRMDoxAccompagnement DoxAccompagnement
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("cautionnement", IsNullable = false, Order = 3)]
        public DRMDematVinDRMCautionnement Cautionnement
        {
            get;
            set;
        }

        private List<DRMDematVinDRMDocumentNonApure> _releveNonApurement = new List<DRMDematVinDRMDocumentNonApure>();

        [DataMember]
        [System.Xml.Serialization.XmlArray("releve_non_apurement", Order = 7)]
        [System.Xml.Serialization.XmlArrayItem("document_non_apure")]
        public List<DRMDematVinDRMDocumentNonApure> ReleveNonApurement
        {
            get { return this._releveNonApurement; }
            private set { this._releveNonApurement = value; }
        }
    }

    /// <summary>
    /// Carries only the neant int. It has no Specified partner, so it is always written, 0
    /// included.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMCaracteristiques
    {
        [System.Xml.Serialization.XmlElement("neant", Order = 1)]
        [DataMember]
        public int Neant
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Writes type_caution before caution_a, following their Order values. CautionA is a string, so
    /// leaving it null drops its element.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMCautionnement
    {
        [System.Xml.Serialization.XmlElement("caution_a", Order = 2)]
        [DataMember]
        public string CautionA
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("type_caution", Order = 1)]
        [DataMember]
        public TypeCautionType TypeCaution
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One document_non_apure entry, written as type_justificatif, numero_document,
    /// date_expedition, accise_acheteur. AcciseAcheteurSpecified defaults to false and gates
    /// AcciseAcheteur, so a filled value is still dropped until the flag is set to true.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMDocumentNonApure
    {
        [System.Xml.Serialization.XmlElement("accise_acheteur", Order = 4)]
        [DataMember]
        public string AcciseAcheteur
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool AcciseAcheteurSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// DataType "date" makes XmlSerializer write only the calendar date of DateExpedition,
        /// without the time of day. A DateTime left at its default is written as 0001-01-01.
        /// </summary>
        [System.Xml.Serialization.XmlElement("date_expedition", DataType = "date", Order = 3)]
        [DataMember]
        public DateTime DateExpedition
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("numero_document", Order = 2)]
        [DataMember]
        public string NumeroDocument
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("type_justificatif", Order = 1)]
        [DataMember]
        public TypeJustificatifNonApurement TypeJustificatif
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Three document ranges, each written as a first value, last value and count, in the order
    /// daadac, dsadsac, empreinte. The bounds are strings, so null bounds are omitted. The three
    /// counts are ints with no Specified partner and are always written, 0 included.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMDoxAccompagnement
    {
        [System.Xml.Serialization.XmlElement("daadac_debut", Order = 1)]
        [DataMember]
        public string DaadacDebut
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("daadac_fin", Order = 2)]
        [DataMember]
        public string DaadacFin
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("daadac_nb", Order = 3)]
        [DataMember]
        public int DaadacNb
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("dsadsac_debut", Order = 4)]
        [DataMember]
        public string DsadsacDebut
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("dsadsac_fin", Order = 5)]
        [DataMember]
        public string DsadsacFin
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("dsadsac_nb", Order = 6)]
        [DataMember]
        public int DsadsacNb
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("empreinte_debut", Order = 7)]
        [DataMember]
        public string EmpreinteDebut
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("empreinte_fin", Order = 8)]
        [DataMember]
        public string EmpreinteFin
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("empreinte_nb", Order = 9)]
        [DataMember]
        public int EmpreinteNb
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Written as id_partenaire, cvi, num_ea, nom, prenom, email, mois, annee by Order value, not
    /// in declaration order. String members left null are omitted. Mois and Annee are plain ints
    /// with no Specified partner, so an unset period still appears with the value 0.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMIdentification
    {
        [System.Xml.Serialization.XmlElement("annee", Order = 8)]
        [DataMember]
        public int Annee
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("cvi", Order = 2)]
        [DataMember]
        public string Cvi
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("email", Order = 6)]
        [DataMember]
        public string Email
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("id_partenaire", Order = 1)]
        [DataMember]
        public string IdPartenaire
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("mois", Order = 7)]
        [DataMember]
        public int Mois
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("nom", Order = 4)]
        [DataMember]
        public string Nom
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("num_ea", Order = 3)]
        [DataMember]
        public string NumEa
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("prenom", Order = 5)]
        [DataMember]
        public string Prenom
        {
            get;
            set;
        }


    }

    /// <summary>
    /// One operation_binaire, written as type_operation, date_operation, produit_source,
    /// produit_destination, volume. No member has a Specified partner, so the date, written
    /// date-only, and the decimal volume always appear.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMOperationBinaire
    {
        [System.Xml.Serialization.XmlElement("date_operation", DataType = "date", Order = 2)]
        [DataMember]
        public DateTime DateOperation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("type_operation", Order = 1)]
        [DataMember]
        public TypeOperationBinaire TypeOperation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("volume", Order = 5)]
        [DataMember]
        public decimal Volume
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("produit_source", Order = 3)]
        public ProduitType ProduitSource
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("produit_destination", Order = 4)]
        public ProduitType ProduitDestination
        {
            get;
            set;
        }

    }

    /// <summary>
    /// One operation_unitaire with 21 ordered child elements, from categorie_operation (Order 1) to
    /// nb_capsules_fournies (Order 21). Nine Specified flags gate optional members and all start
    /// false. Members without a flag, such as categorie_operation, type_operation, conditionnement,
    /// quantite and volume, are always written. Unflagged strings such as pays, contrat,
    /// reference_interne and observation disappear only when null.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "HELIX")]
    [DataContract]
    public class DRMDematVinDRMOperationUnitaire
    {
        [System.Xml.Serialization.XmlElement("avec_ses_propres_crd", IsNullable = false, Order = 20)]
        [DataMember]
        public int AvecSesPropresCrd
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool AvecSesPropresCrdSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("capsule_crd", IsNullable = false, Order = 11)]
        [DataMember]
        public int CapsuleCrd
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool CapsuleCrdSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("categorie_operation", Order = 1)]
        [DataMember]
        public CategorieOperation CategorieOperation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("centilisation", IsNullable = false, Order = 15)]
        [DataMember]
        public decimal Centilisation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool CentilisationSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("conditionnement", Order = 14)]
        [DataMember]
        public Conditionnement Conditionnement
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("contrat", IsNullable = false, Order = 13)]
        [DataMember]
        public string Contrat
        {
            get;
            set;
        }


        [System.Xml.Serialization.XmlElement("date_operation", DataType = "date", Order = 2)]
        [DataMember]
        public DateTime DateOperation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("destination_vente", IsNullable = false, Order = 9)]
        [DataMember]
        public DestinationVente DestinationVente
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("pays", IsNullable = false, Order = 10)]
        [DataMember]
        public string Pays
        {
            get;
            set;
        }

        /// <summary>
        /// Declared after Pays but gates DestinationVente. Pays has no flag of its own and is
        /// written whenever it is non-null, even while this flag is false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool DestinationVenteSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("mois_annee_depart_acquitte", IsNullable = false, Order = 18)]
        [DataMember]
        public string MoisAnneeDepartAcquitte
        {
            get;
            set;
        }

        /// <summary>
        /// XmlIgnore with DataMember means this list travels through data-contract serialization
        /// but is never written to the XML. Unlike the list properties elsewhere in this model, it
        /// has a public setter and no initializer, so it stays null until assigned.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public List<DRMBalanceIterationBALAN> MvtsBalance
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("nb_capsules_fournies", IsNullable = false, Order = 21)]
        [DataMember]
        public int NbCapsulesFournies
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool NbCapsulesFourniesSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("observation", IsNullable = false, Order = 19)]
        [DataMember]
        public string Observation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("quantite", IsNullable = false, Order = 16)]
        [DataMember]
        public int Quantite
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("reference_interne", IsNullable = false, Order = 8)]
        [DataMember]
        public string ReferenceInterne
        {
            get;
            set;
        }

        /// <summary>
        /// Although a string, ReferenceJustificatif also has a Specified flag. Its element is
        /// written only when the flag is true and the value is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("reference_justificatif", IsNullable = false, Order = 7)]
        [DataMember]
        public string ReferenceJustificatif
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool ReferenceJustificatifSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("regles_circulation", IsNullable = false, Order = 6)]
        [DataMember]
        public ReglesCirculation ReglesCirculation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool ReglesCirculationSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("type_capsule_crd", IsNullable = false, Order = 12)]
        [DataMember]
        public TypeCapsuleCrd TypeCapsuleCrd
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool TypeCapsuleCrdSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("type_justificatif", IsNullable = false, Order = 5)]
        [DataMember]
        public TypeJustificatif TypeJustificatif
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        [DataMember]
        public bool TypeJustificatifSpecified
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("type_operation", Order = 4)]
        [DataMember]
        public TypeOperation TypeOperation
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElement("volume", IsNullable = false, Order = 17)]
        [DataMember]
        public decimal Volume
        {
            get;
            set;
        }

        [DataMember]
        [System.Xml.Serialization.XmlElement("produit", IsNullable = false, Order = 3)]
        public ProduitType Produit
        {
            get;
            set;
        }

    }
}
