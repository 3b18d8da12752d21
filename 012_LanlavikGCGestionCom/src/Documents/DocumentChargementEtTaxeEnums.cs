using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.EDI;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Définition des chargements des documents expédition inter
    /// </summary>
    [Flags]
    public enum DocumentChargementEnum
    {
        /// <summary>
        /// Flags: each load request is a separate bit, so requests combine. For example,
        /// DocumentBase | DocumentLivraison = 129. None (0) asks for nothing.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Demande du chargement d'un document de base sans tiers
        /// </summary>
        [EnumMember]
        DocumentBase = 1,

        /// <summary>
        /// Demande du chargement sans informations concernant le document de base et le tiers
        /// </summary>
        [EnumMember]
        DocumentTiers = 2,

        /// <summary>
        /// Demande du chargement des informations concernant le mouvement de stock d'un document
        /// </summary>
        [EnumMember]
        DocumentStockComptaMat = 4,

        /// <summary>
        /// Demande du chargement de synthèse d'un document
        /// </summary>
        [EnumMember]
        DocumentSynthese = 8,

        /// <summary>
        /// Demande du chargement des informations d'un document
        /// </summary>
        [EnumMember]
        DocumentInformations = 16,

        /// <summary>
        /// Demande du chargement de l'adresse de facturation du client associé au document
        /// </summary>
        [EnumMember]
        DocumentAdresseFacturation = 32,

        /// <summary>
        /// Demande du chargement de l'adresse de livraison du client associé au document
        /// </summary>
        [EnumMember]
        DocumentAdresseLivraison = 64,

        /// <summary>
        /// Demande du chargement des informations de livraison du document
        /// </summary>
        [EnumMember]
        DocumentLivraison = 128,

        /// <summary>
        /// Demande du chargement des informations EDI du document
        /// </summary>
        [EnumMember]
        DocumentInformationEDI = 256,

        /// <summary>
        /// Demande du chargement de toutes les informations du document
        /// </summary>
        [EnumMember]
        Tout = DocumentBase | DocumentTiers | DocumentStockComptaMat | DocumentSynthese | DocumentInformations |
            DocumentAdresseFacturation | DocumentAdresseLivraison | DocumentLivraison | DocumentInformationEDI,

        // No file shows its code: the document's lines.
        [EnumMember]
        DocumentDetails = 512,
        // named by callers; no file shows its code
        AdresseLivraison = 1024,
        AdresseTiers = 2048,
        BanqueCompteBancaire = 4096,
        CiviliteTiers = 8192,
        Clients = 16384,
        CompteBancaire = 32768,
        DocumentDetailEntities = 65536,
        DocumentHistorique = 131072,
        DocumentInformation = 262144,
        EnteteEtTotaux = 524288,
        EnteteSupprimees = 1048576,
        INFOS_DOCUMENT_EN_ENTETE = 2097152,
        INFOS_ENTETE_AVEC_INFOS_COMPLEMENTAIRES = 4194304,
        LIENS_COMMANDES = 8388608,
        LignesSansDetailPrestation = 16777216,
        ModeReglement = 33554432,
        Personne = 67108864,
        Principal = 134217728,
        expedition = 268435456,
        DocumentEntier = 536870912,
        // named by callers (SelectionDocumentIdView): the same loads under other names (no bit is left for new ones)
        DonneesEntete = DocumentBase,
        Tiers = DocumentTiers,
        Detail = DocumentDetails,
        // named by callers (the SSCC traceability): the billing and delivery addresses under other names
        AdressesFact = DocumentAdresseFacturation,
        AdressesLivr = DocumentAdresseLivraison,
        // named by callers (the pallet transformation): the header and the third party under other names
        Base = DocumentBase,
        AvecTiers = DocumentTiers,
        // named by callers (the campaign statistics' documents: with each document, its linked documents and the
        // documents grouped with it); no file shows their codes: the two bits left
        BaseDocumentLie = 1073741824,
        BaseDocumentEnsemble = int.MinValue,
        // named by the shipment's screens (the quantity-discount and carriage-cost spreading, the items recap); no file shows
        // their codes: chosen, the header, the summary and the information under other names, the recap's load the header with the lines
        Entetes = DocumentBase,
        AvecDocumentSynthese = DocumentSynthese,
        AvecDocumentInformation = DocumentInformations,
        ChargerDetailsSeulementLignesSuivantesHeader = DocumentBase | DocumentDetails,
        // name the associated-articles print gives no load
        AUCUN = None,
        // named by the shipment entry, its dialogs and the document interop manager; no file shows their codes and no bit is
        // left: chosen, the loads they name under other names (header, third party, lines, stock, summary, information, delivery)
        Aucun = None,
        AlimentationDonnees = DocumentBase, ChargementSimple = DocumentBase, DocParId = DocumentBase, Entete = DocumentBase,
        UserCreation = DocumentBase, ME = DocumentBase | DocumentTiers,
        Client = DocumentTiers, DocTiers = DocumentTiers,
        DocumentTieres = DocumentBase | DocumentTiers | DocumentLivraison,
        Standard = DocumentBase | DocumentTiers,
        DocInformations = DocumentInformations, Caracteristique = DocumentInformations,
        Stock = DocumentStockComptaMat, SyntheseStock = DocumentSynthese | DocumentStockComptaMat,
        TransporteExpedition = DocumentLivraison, TransporteurExpedition = DocumentLivraison,
        Ligne = DocumentDetails, Lignes = DocumentDetails, LignesDocumentLigneSimple = DocumentDetails, LignesKits = DocumentDetails,
        LignesRapport = DocumentDetails, LignesSousDetails = DocumentDetails,
        EnteteLignes = DocumentBase | DocumentDetails,
        RecapitulatifInitialisationEtiquetteArticles = DocumentBase | DocumentDetails,
        WEM_MEMU_ME = DocumentBase | DocumentTiers | DocumentInformations | DocumentDetails,
        DetailsEtAjoutExpedition = DocumentBase | DocumentDetails | DocumentLivraison,
        ToutColisage = DocumentBase | DocumentDetails | DocumentLivraison,
        ChargeDocumentEdition = DocumentBase | DocumentTiers | DocumentAdresseLivraison | DocumentLivraison,
        EnteteTiers = DocumentTiers, EnteteLivraison = DocumentLivraison, EnteteInformation = DocumentInformations, EnteteFinancier = DocumentSynthese,
    }

    /// <summary>
    /// Définition des chargements des documents expédition pour interopérabilité
    /// </summary>
    public enum DocumentChargementInteropEnum
    {
        /// <summary>
        /// Sequential, not flags: only one load kind fits in a value. The same number means
        /// something different here than in DocumentChargementEnum. Here 3 is
        /// DocumentStockComptaMat, while in the flags enum 3 is DocumentBase | DocumentTiers.
        /// Convert between the two by name, never by number.
        /// </summary>
        [EnumMember]
        DocumentNone = 0,

        /// <summary>
        /// Demande du chargement d'un document de base sans tiers
        /// </summary>
        [EnumMember]
        DocumentBase = 1,

        /// <summary>
        /// Demande du chargement sans informations concernant le document de base et le tiers
        /// </summary>
        [EnumMember]
        DocumentTiers = 2,

        /// <summary>
        /// Demande du chargement des informations concernant le mouvement de stock d'un document
        /// </summary>
        [EnumMember]
        DocumentStockComptaMat = 3,

        /// <summary>
        /// Demande du chargement de synthèse d'un document
        /// </summary>
        [EnumMember]
        DocumentSynthese = 4,

        /// <summary>
        /// Demande du chargement des informations d'un document
        /// </summary>
        [EnumMember]
        DocumentInformations = 5,

        /// <summary>
        /// Demande du chargement de l'adresse de facturation du client associé au document
        /// </summary>
        [EnumMember]
        DocumentAdresseFacturation = 6,

        /// <summary>
        /// Demande du chargement de l'adresse de livraison du client associé au document
        /// </summary>
        [EnumMember]
        DocumentAdresseLivraison = 7,

        /// <summary>
        /// Demande du chargement des informations de livraison du document
        /// </summary>
        [EnumMember]
        DocumentLivraison = 8,

        /// <summary>
        /// Demande du chargement des informations EDI du document
        /// </summary>
        [EnumMember]
        DocumentInformationEDI = 9,

        // No file shows its code: the document's lines.
        [EnumMember]
        DocumentDetails = 10,
    }

    /// <summary>
    /// Définition du chargement d'un document détail.
    /// </summary>
    [Flags]
    public enum DocumentDetailChargementEnum
    {
        /// <summary>
        /// Flags: the bits combine. For example, DocumentDetailBase | DocumentProduit = 65.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Demande du chargement d'un document détail de base
        /// </summary>
        [EnumMember]
        DocumentDetailBase = 1,

        /// <summary>
        /// Demande du chargement de l'historique du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailHistorique = 2,

        /// <summary>
        /// Demande du chargement d'informations du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailInformation = 4,

        /// <summary>
        /// Demande du chargement d'articles associés du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailArticlesAssocies = 8,

        /// <summary>
        /// Demande du chargement d'information de synthèse du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailSynthese = 16,

        /// <summary>
        /// Demande du chargement d'information de mouvements de stock du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailStockComptaMat = 32,

        /// <summary>
        /// Demande du chargement d'information sur le produit du document détail
        /// </summary>
        [EnumMember]
        DocumentProduit = 64,

        /// <summary>
        /// Demande du chargement de toutes les informations du document détail
        /// </summary>
        [EnumMember]
        Tout = DocumentDetailBase | DocumentDetailHistorique | DocumentDetailInformation | DocumentDetailArticlesAssocies |
            DocumentDetailSynthese | DocumentDetailStockComptaMat | DocumentProduit,
        // named by callers; no file shows its code
        AUCUN,
        AucunDetail,
        DocumentDetailEntities,
        Historique,
        Information,
        Livraison,
        Produit,
        DocDetailEtPrix,
        // named by callers (the pallet transformation: the pallet lines, the SSCC with the composition); no file shows their code
        Palettisation = 256,
        RTSSCCAvecComposition = 512,
        // named by callers (the campaign statistics' document lines); no file shows their codes: the line's base and
        // its product under other names, its quantity, discount, real sale price, delivery date and net amount the next free bits
        Base = DocumentDetailBase,
        ProduitId = DocumentProduit,
        Quantite = 1024,
        RemiseMontant = 2048,
        PrixVenteReel = 4096,
        DateLivraison = 8192,
        MontantHTApresRemise = 16384,
        // named by the shipment's screens (the quantity-discount and carriage-cost spreading, the items recap); no file shows
        // their codes: chosen, the line's base, its summary (totals) and the line with its product under other names
        EnteteDetail = DocumentDetailBase,
        AvecCalculTotaux = DocumentDetailSynthese,
        ChargerLigneACatButVentAConsigne = DocumentDetailBase | DocumentProduit,
        // names the associated-articles print gives: the line's information and product, and its ids (chosen: the line's base)
        DOCUMENT_DETAIL_INFORMATION = DocumentDetailInformation, PRODUIT = DocumentProduit, ID = DocumentDetailBase,
        // named by the shipment entry, its dialogs and the document interop manager; no file shows their codes: chosen, the
        // line loads they name under other names (base, information, product, summary), the pallet lines with the line's product
        Aucun = None, E_00000 = None,
        All = Tout, Toutes = Tout,
        LignesDocument = DocumentDetailBase, LignesAffaire = DocumentDetailBase, Liste = DocumentDetailBase, ListeLigne = DocumentDetailBase,
        LigneCommentaire = DocumentDetailBase, ListeColisageExpedition = DocumentDetailBase, ChargementActivationColisage = DocumentDetailBase,
        Tiers = DocumentDetailBase, TiersLigneDocument = DocumentDetailBase,
        AdresseLivraison = DocumentDetailInformation, Caracteristique = DocumentDetailInformation, LigneDescriptifLigne = DocumentDetailInformation,
        ChargementDetailArticle = DocumentProduit, LignesProduitTaxe = DocumentProduit, UniteRendue = DocumentProduit,
        ChargementInfosTVA = DocumentDetailSynthese, Synthese = DocumentDetailSynthese,
        ME_001E_00E0_002I_000X = DocumentDetailBase | DocumentDetailInformation | DocumentProduit,
        RecapitulatifInitialisationEtiquetteArticles = DocumentDetailBase | DocumentProduit,
        PourPalettisation = Palettisation | DocumentDetailBase | DocumentProduit,
    }

    /// <summary>
    /// Définition du chargement d'un document détail final
    /// </summary>
    public enum DocumentDetailChargementInteropEnum
    {
        /// <summary>
        /// This is the sequential counterpart of DocumentDetailChargementEnum. The product member
        /// is named DocumentDetailProduit here but DocumentProduit in the flags enum, so a
        /// name-based mapping must pair the two explicitly.
        /// </summary>
        [EnumMember]
        DocumentDetailNone = 0,

        /// <summary>
        /// Demande du chargement d'un document détail de base
        /// </summary>
        [EnumMember]
        DocumentDetailBase = 1,

        /// <summary>
        /// Demande du chargement de l'historique du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailHistorique = 2,

        /// <summary>
        /// Demande du chargement d'informations du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailInformation = 3,

        /// <summary>
        /// Demande du chargement d'articles associés du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailArticlesAssocies = 4,

        /// <summary>
        /// Demande du chargement d'information de synthèse du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailSynthese = 5,

        /// <summary>
        /// Demande du chargement d'information de mouvements de stock du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailStockComptaMat = 6,

        /// <summary>
        /// Demande du chargement d'information sur le produit du document détail
        /// </summary>
        [EnumMember]
        DocumentDetailProduit = 7,
    }

    /// <summary>
    /// The bits combine: Achat | Vente = 3 selects both purchase and sale documents. A value of 0
    /// selects neither.
    /// </summary>
    [Flags]
    public enum TypeDocumentTaxeEnum
    {
        Achat = 1,
        Vente = 2,
        // No file shows its code.
        MouvementStock = 4,
        // named by callers; no file shows its code
        Complement = 8,
        // named by the customer/supplier record (015): a customer's invoice (sale) and a supplier's purchase, under other names
        ClientFacture = Vente,
        FournisseurAchat = Achat,
        // named by the customer/supplier import wizard (015): the taxes of the till's documents; no file shows its code: the next free bit
        TPV = 16,
        // named by the third-party families' entry (015) and the grouped update of customers/suppliers (015): a family's or
        // a third party's taxes (those of its sales and purchases), a customer's (sales) and a supplier's (purchases)
        FamilleTiers = Achat | Vente,
        Tiers = Achat | Vente,
        Client = Vente,
        Fournisseur = Achat,
    }
}
