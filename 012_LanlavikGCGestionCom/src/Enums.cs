using System;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Compta;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common.Utils;

namespace Lanlavik.GC.GestionCom
{
    /// <summary>
    /// Enumérateur sur les differents criteres de tri des tiers (client/fournisseur)
    /// </summary>
    public enum TriTiersEnum
    {
        /// <summary>
        /// Code is 0, so sorting defaults to the tier code.
        /// </summary>
        Code,
        Nom
    }

    /// <summary>
    /// Enumérateur sur les differents modes de saisie en mode supprime
    /// </summary>
    public enum ModeSaisieDocumentSupprimeEnum
    {
        /// <summary>
        /// Mode saisie documents supprimes TPV
        /// </summary>
        [EnumValueDescription("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.TPV", "TPV")]
        TPV = 0,

        /// <summary>
        /// Mode saisie documents supprimes Standard
        /// </summary>
        [EnumValueDescription("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.Standard", "STD")]
        STD = 1,

        // named by the till ticket: a ticket deleted while the tills synchronise (its journal entry); no file shows its code: chosen "SYNC"
        [EnumValueDescription("GestionCom.Documents.SaisieJournalDocumentAttenteSupprimeForm.Synchro", "SYNC")]
        Synchro = 2,
    }

    /// <summary>
    /// Enumeration des differents types de non visibilité de la gestion commercial
    /// </summary>
    [DataContract]
    public enum VisibiliteGestionComEnum
    {
        /// <summary>
        /// Visibilité des depots
        /// </summary>
        [EnumMember]
        Depot = 0,

        /// <summary>
        /// Visibilité des emplacements
        /// </summary>
        [EnumMember]
        Emplacement = 1,

        /// <summary>
        /// Visibilité des cuvées
        /// </summary>
        [EnumMember]
        Cuvee = 2,

        /// <summary>
        /// Visibilité de l'etat fiscal de la loge
        /// </summary>
        [EnumMember]
        EtatFiscalLoge = 3,

        /// <summary>
        /// Visibilité des nomenclatures de type habillage des depots
        /// </summary>
        [EnumMember]
        NomencMultipleHabillage = 4,

        /// <summary>
        /// Visibilité des nomenclatures de type mise en bouteille des depots
        /// </summary>
        [EnumMember]
        NomencMultipleMiseBt = 5,

        /// <summary>
        /// Visibilité des nomenclatures de type fabrication des depots
        /// </summary>
        [EnumMember]
        NomencMultipleFabrication = 6,

        /// <summary>
        /// Visibilité des nomenclatures de type livraison des depots
        /// </summary>
        [EnumMember]
        NomencMultipleLivraison = 7,

        /// <summary>
        /// Visibilité des nomenclatures de type habillage des clients
        /// </summary>
        [EnumMember]
        NomencMultipleHabillageClient = 8,

        /// <summary>
        /// Visibilité des nomenclatures de type mise en bouteille des clients
        /// </summary>
        [EnumMember]
        NomencMultipleMiseBtClient = 9,

        /// <summary>
        /// Visibilité des nomenclatures de type fabrication des clients
        /// </summary>
        [EnumMember]
        NomencMultipleFabricationClient = 10,

        /// <summary>
        /// Visibilité des nomenclatures de type livraison des clients
        /// </summary>
        [EnumMember]
        NomencMultipleLivraisonClient = 11,

        /// <summary>
        /// Visibilité des lots non lies
        /// </summary>
        [EnumMember]
        Lot = 12,

        /// <summary>
        /// Visibilité des types de droits
        /// </summary>
        [EnumMember]
        DetentionDroit = 13,

        /// <summary>
        /// Types de taxe (exemple : gazole)
        /// </summary>
        [EnumMember]
        TaxeGazole = 14,

        /// <summary>
        /// Visibilité des nomenclatures de type dégorgement des clients
        /// </summary>
        [EnumMember]
        NomencMultipleDegorgement = 15,

        /// <summary>
        /// Visibilité des nomenclatures de type dégorgement des dépôts
        /// </summary>
        [EnumMember]
        NomencMultipleDegorgementClient = 16,

        // The members below: no file shows their values (the multiple bill-of-materials settings per output kind).
        [EnumMember]
        NomenclatureMultipleFicheTiers = 17,
        [EnumMember]
        NomenclatureMultipleFicheTiersClient = 18,
        [EnumMember]
        NomenclatureMultipleMouvementStock = 19,
        [EnumMember]
        NomenclatureMultipleMouvementStockClient = 20,
        [EnumMember]
        NomenclatureMultiplePiece = 21,
        [EnumMember]
        NomenclatureMultiplePieceClient = 22,
        [EnumMember]
        NomenclatureMultipleTiersPG = 23,
        [EnumMember]
        NomenclatureMultipleTiersPGClient = 24,
        [EnumMember]
        NomenclatureMultipleMyPlanning = 25,
        [EnumMember]
        NomenclatureMultipleMyPlanningClient = 26,
        // named by callers; no file shows its code
        ClientTiersBanalisation = 27,
        EMPLACEMENT = 28,
        FabricationNiveau4 = 29,
        FabricationNiveau5 = 30,
        Lots = 31,
        ResultatComptable = 32,
        RuptureDepotVisible = 33,
        RupturedepotDansEditionFichesDeStock = 34,
        SAISIE_ENTREE_SORTIE_LABO_OPERATION = 35,
        // named by callers (VisibiliteGestionComService, which reads them with RenvoyerVisibiliteLot and
        // RenvoyerVisibiliteDetentionDroit): Lot and DetentionDroit under other names
        LotNonSoumisADroitsSpeciaux = Lot,
        DetentionDroitCuverie = DetentionDroit,
        // named by callers (the stock consultation); no file shows their codes
        MultiDepot = 57,
        StockFiscalisation = 58,
        // named by callers (VisibiliteGestionComUIService); no file shows its code
        PointDeVente = 36,
        TraceTracRaisin = 37,
        RegistreDeCavePrivé = 38,
        DossierVinificationBourseMoût = 39,
        Fabrication = 40,
        Transformation = 41,
        TypeAssemblage = 42,
        Assemblage = 43,
        NomenclaturesDeProduitsFinis = 44,
        TypesTablesDeConsommationsDeProduitsFinis = 45,
        NomenclaturesDeProduitsOeno = 46,
        TypesTablesDeConsommationsDeProduitsOeno = 47,
        AssemblageMonoVariete = 48,
        Monovariete = 49,
        ChargementVolantCadencier = 50,
        ChargementVolantLivraison = 51,
        // named by callers (the stock print generator); no file shows its code
        GestionDesLotsDansArticles = 55,
        // named by callers; no file shows its code
        PourCaveau = 52,
        GestionGazoleActive = 53,
        // named by callers (the shipping-cost optimisation view); no file shows its code
        DemandeOptimisationFraisPortDateRecherche = 54,
        // named by the product-in-stock view (015); no file shows its code
        VisibCuvee = 56,
        // named by the unbottling and loss entries (015); no file shows their codes
        AlcoolModeDegre = 59,
        AlcoolModeDegreType = 60,
        VolumeListeFouretteSurVoletMouvement = 61,
        EtatFiscal = 62,
        // named by the inventory entry and its rules; no file shows their codes (the next free numbers)
        Quotas = 68,
        Alcool = 69,
        Depots = 63,
        CINLot = 64,
        CINEtatFiscalLogeAdditionel = 65,
        CINEmplacement = 66,
        CINDepot = 67,
        // named by the start-up inventory wizard (with EtatFiscal above); no file shows their codes (the next free numbers)
        DynamiqueLotIdentifiant = 70,
        DynamiqueEmplacementIdentifiant = 71,
        // named by the declassification entry (its taxation right); no file shows its code (the next free number)
        Fiscalisation = 72,
        // named by the re-entry (015: the fiscal state of saleable products); no file shows its code (the next free number)
        GestionEtatFiscalCsg = 73,
        // named by the wine and alcohol family entry (the wine product list, the wine cuvées); no file shows their codes (free numbers)
        ListeArticleVin = 74,
        CuveeVin = 75,
        // named by the family tasting entry (015); no file shows their codes: the next free value
        EtatFisc = 76,
        // Appended: named by the bottling and consumption screens (015); no file shows their values: the next free numbers.
        DepotStock = 77,
        VinAlcCuvee = 78,
        NrNomenclatureObtenu = 79,
        NomenclatureGestionNomenclature = 80,
        Nomenclature = 81,
        Emplacements = 82,
        EmplacementStockCave = 83,
        DepotProduitMouvementStockVisible = 84,
        CuveeUtilise = 85,
        ClientObtenu = 86,
        // named by the article interop manager (015: the native article screen tells which settings changed: the bill-of-materials
        // object per document kind, the stock entries' unit price, costs and manufacture); no file shows their codes (the next free numbers)
        NomenclatureObjetDevis = 87,
        NomenclatureObjetBonEnlevement = 88,
        NomenclatureObjetBonCommande = 89,
        NomenclatureObjetBonLivraison = 90,
        NomenclatureObjetFacture = 91,
        NomenclatureObjetFactureChampagne = 92,
        NomenclatureObjetAvoir = 93,
        NomenclatureObjetAvoirChampagne = 94,
        EntreeStockPUI = 95,
        EntreeStockFrais = 96,
        EntreeStockFab = 97,
        // named by the advanced stock print (015's ImpressionStockAvanceeModule): the fiscal state's visibility
        EtatFiscalVisible = EtatFiscalLoge,
        // Appended: named by the repackaging entry (015); no file shows their values: the next free ones.
        AssComp = 98,
        NomenclatureClient = 99,
        // named by the contract-work entry (015); no file shows their codes: the next free values
        ParametreVin = 100, Stock = 101, Immo = 102,
        // named by the miscellaneous movements entry (015); no file shows their codes: the next free values
        AfficherLeDepot = 103, ZoneStockage = 104, AfficherListeEtatFiscal = 105, AfficherLaNotionCuvee = 106,
        // named by the fortification entry (015); no file shows their codes: the next free values
        ConsoProduits = 107, ClientProduitFini = 108,
        // named by the depot entry (015), which notifies them once depots are saved or deleted: the screens that show depots
        // by their empty or loaded state; no file shows their codes: the next free values
        DepotÉtatVide = 109, DepotÉtatChargé = 110,
        // named by the dressing entry (015): the stock locations' visibility, the member Emplacement under another name
        StockEmplacement = Emplacement,
        // named by the tank movement entry (015: the defaults loaded with the reference data); no file shows their codes: the next free values
        TouteManipulationAutoriseeDefaut = 111, Stock_MvtAuto_GestionActiveDefaut = 112, Stock_MultiCondi_GestionActiveDefaut = 113, Stock_NumeroLot_GestionActiveDefaut = 114,
        // named by the disgorging entry (015: its destination's nomenclature and duty-holder for the e-documents); no file shows their codes: the next free values
        NomenclatureEntreeDacc = 115, ClientDetenteurDroitDacc = 116,
        // named by the carriers' entry (015), which notifies it once a carrier is deleted; no file shows its code: the next free value
        Transporteur = 117,
    }
}

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Enumérateur sur les TVA
    /// </summary>
    [Flags]
    [EnumDescription("GestionCom.Compta.TypeTVA")]
    public enum TypeTVA
    {
        /// <summary>
        /// Achat is 0, so inside a [Flags] value it cannot be told apart from "nothing set", and
        /// HasFlag(Achat) is always true. Vente (1) and Immobilisation (2) are real bits, and Vente
        /// | Immobilisation = 3.
        /// </summary>
        [EnumValueDescription("Achat", 0)]
        Achat = 0,

        [EnumValueDescription("Vente", 1)]
        Vente = 1,

        [EnumValueDescription("Immobilisation", 2)]
        Immobilisation = 2,

        /// <summary>
        /// Tout is a bit of its own (4), not the union of the others. Tout | Vente = 5 is a
        /// distinct value.
        /// </summary>
        [EnumValueDescription("Tout")]
        Tout = 4,

        // No file shows its code (the mixed VAT code of the accounting product).
        [EnumValueDescription("TVAReelle")]
        TVAReelle = 8,
        // named by callers; no file shows its code
        ParRegroupement = 16,
        TVA = 32,
        TVAReference = 64,
        // named by the connector's sending summary (sale and purchase reference rates); no file shows it: chosen, Tout
        VenteAchat = Tout,
        NonTypee = 128,
        // named by the till's cash categories: another name of Achat (the purchase VAT read for their rate), and of the
        // "nothing set" value 0 that Achat is
        Achats = Achat,
        None = Achat,
        // named by the till settings (VAT on receipts) and the cash-category entry (VAT due); no file shows their codes
        TTVAEncaissement = 256,
        TVADue = 512,
        // named by the shipment's carriage-cost screens (the VAT rates read for the carriage-cost article): TVA, and every rate, under other names
        Tva = TVA,
        DedieEtNormal = Tout,
    }

    /// <summary>
    /// Enumérateur indiquant le type du journal
    /// </summary>
    [EnumDescription("GestionCom.Compta.TypeJournal")]
    public enum TypeJournal
    {
        /// <summary>
        /// The values are implicit, 0 to 11, and Aucun is the default. Add new journals at the end
        /// so stored numbers keep their meaning.
        /// </summary>
        [EnumValueDescription("Aucun")]
        Aucun,

        [EnumValueDescription("Achat")]
        Achat,

        [EnumValueDescription("Vente")]
        Vente,

        [EnumValueDescription("ANouveau")]
        ANouveau,

        [EnumValueDescription("Extourne")]
        Extourne,

        [EnumValueDescription("Analytique")]
        Analytique,

        [EnumValueDescription("OperationsDiverses")]
        OperationsDiverses,

        [EnumValueDescription("Stocks")]
        Stocks,

        [EnumValueDescription("Tresorerie")]
        Tresorerie,

        [EnumValueDescription("Situation")]
        Situation,

        [EnumValueDescription("Caisse")]
        Caisse,

        [EnumValueDescription("Cooperative")]
        Cooperative,

        // The members below: no file shows their codes (the accounting product's journal types).
        [EnumValueDescription("Avis")]
        Avis,
        [EnumValueDescription("Bordereau")]
        Bordereau,
        [EnumValueDescription("CPC")]
        CPC,
        [EnumValueDescription("Immobilisation")]
        Immobilisation,
        [EnumValueDescription("OperationCourante")]
        OperationCourante,
        [EnumValueDescription("PaimentTIP")]
        PaimentTIP,
        [EnumValueDescription("Relance")]
        Relance,
        [EnumValueDescription("Reapprovisionnement")]
        Reapprovisionnement,
        // named by callers (the company's accounting settings): the miscellaneous operations under their short name
        OD = OperationsDiverses,
        // named by the native side's journal lookup (LookupServiceUIManager): the bank journal as the treasury one, the
        // operations as the miscellaneous ones, the stock and investment journals as the stock and fixed-asset ones
        Banque = Tresorerie,
        Operations = OperationsDiverses,
        MatStocks = Stocks,
        MatInvestissement = Immobilisation,
        // named by the same lookup; no file shows their codes: the names stand as the codes, on the next free values
        [EnumValueDescription("ACLotissement")]
        ACLotissement = 20,
        [EnumValueDescription("Diversification")]
        Diversification = 21,
        [EnumValueDescription("FraisTransactions")]
        FraisTransactions = 22,
        [EnumValueDescription("Paie")]
        Paie = 23,
        [EnumValueDescription("Commission")]
        Commission = 24,
    }

    /// <summary>
    /// Enumérateur indiquant le type d'une compatbilité
    /// </summary>
    [Flags]
    public enum TypeCompte
    {
        /// <summary>
        /// Flags: au = 1, ce = 2, ge = 4, so ce | ge = 6. Each description is empty and only the
        /// code is set.
        /// </summary>
        [EnumValueDescription("", "au")]
        au = 1,

        [EnumValueDescription("", "ce")]
        ce = 2,

        [EnumValueDescription("", "ge")]
        ge = 4,

        // The members below: no file shows their codes.
        [EnumValueDescription("", "CompteTiersClient")]
        CompteTiersClient = 8,

        [EnumValueDescription("", "CompteTiersFournisseur")]
        CompteTiersFournisseur = 16,

        [EnumValueDescription("", "Tous")]
        Tous = au | ce | ge | CompteTiersClient | CompteTiersFournisseur,

        [EnumValueDescription("", "ToutesCompta")]
        ToutesCompta = Tous,

        // named by callers (ComptaUIRules): the central accounts, code "ce"
        Centralisateur = ce,

        // named by callers (ClientFournisseurUIRules): a customer's account and a general account, under other names
        Client = CompteTiersClient,
        General = ge,
    }

    /// <summary>
    /// Enumérateur sur les intervalles de comptes
    /// </summary>
    [Flags]
    public enum IntervalleCompteEnum : long
    {
        /// <summary>
        /// Every range takes one bit, so ranges combine. For example, Classe4 | Classe44 = 1040.
        /// None is 0.
        /// </summary>
        None = 0,

        /// <summary>
        /// 5 Comptes financiers
        /// </summary>
        Classe5 = 1,

        /// <summary>
        /// 6 Comptes de charges
        /// </summary>
        Classe6 = 2,

        /// <summary>
        /// 7 Comptes de produits
        /// </summary>
        Classe7 = 4,

        /// <summary>
        /// 6 Comptes de charges et 7 Comptes de produits
        /// </summary>
        Classe6et7 = 8,

        /// <summary>
        /// 4 comptes de tiers
        /// </summary>
        Classe4 = 16,

        /// <summary>
        /// 47 comptes divers
        /// </summary>
        Classe47 = 32,

        /// <summary>
        /// 4116 comptes de client
        /// </summary>
        Classe411a418 = 64,

        /// <summary>
        /// 4012 comptes de fournisseurs
        /// </summary>
        Classe401a408 = 128,

        /// <summary>
        /// 4119 comptes de clients douteux
        /// </summary>
        Classe419 = 256,

        /// <summary>
        /// 409a comptes de fournisseurs douteux
        /// </summary>
        Classe409 = 512,

        /// <summary>
        /// 44 comptes de tva
        /// </summary>
        Classe44 = 1024,

        /// <summary>
        /// Classe91 and Intervalle1 keep the doubling sequence (2048, 4096). A new member needs the
        /// next unused power of two.
        /// </summary>
        Classe91 = 2048,

        Intervalle1 = 4096,

        /// <summary>
        /// 7 comptes de produits
        /// </summary>
        Intervalle7 = 8192,

        /// <summary>
        /// 8 comptes d¿éspeces
        /// </summary>
        Intervalle8 = 16384,

        /// <summary>
        /// 24 comptes d¿réglements
        /// </summary>
        Intervalle24 = 32768,

        /// <summary>
        /// 132 comptes d¿fférences de barême
        /// </summary>
        Intervalle132 = 65536,

        /// <summary>
        /// 133 comptes d¿rrondis
        /// </summary>
        Intervalle133 = 131072,

        /// <summary>
        /// 134 comptes d¿rrondis
        /// </summary>
        Intervalle134 = 262144,

        /// <summary>
        /// 135 comptes d¿rrondis
        /// </summary>
        Intervalle135 = 524288,

        /// <summary>
        /// 128 comptes d¿ncaissements différés
        /// </summary>
        Intervalle128 = 1048576,

        /// <summary>
        /// 129 comptes de fonds de commerce
        /// </summary>
        Intervalle129 = 2097152,

        /// <summary>
        /// 130 comptes de compensation
        /// </summary>
        Intervalle130 = 4194304,

        /// <summary>
        /// 5 Comptes financiers du dépot en cours
        /// </summary>
        Intervalle5 = 8388608,

        /// <summary>
        /// 15 Comptes des avoirs sur les charges
        /// </summary>
        Intervalle15 = 16777216,

        /// <summary>
        /// 16 Comptes des avoirs sur les produits
        /// </summary>
        Intervalle16 = 33554432,

        /// <summary>
        /// Prendre en compte tous les comptes
        /// </summary>
        Tout = 67108864,

        // named by the settings duplication (015): every account, another name of Tout
        Toutes = Tout,

        // The members below: no file shows their values.
        IntervalleCompteGene = 134217728,
        PROVISION_CONGE = 268435456,

        // named by callers; no file shows its code (ParamGenComptaUIRules.DonnerIntervallePourPropriete); Aucun chosen as None
        Client = 536870912,
        Primeur = 1073741824,
        Fournisseur = 0x80000000, // the same 32 bits as before the enum was widened to long
        Aucun = 0,
        // named by callers (the till's cash-movement categories); no file shows this value and no bit is free; chosen: the general accounts' interval
        ComptesGeneriques = IntervalleCompteGene,
        // named by callers (the account lookup: no range restriction); no file shows its value; chosen as None
        Inconnu = 0,
        // named by the third-party families (015: the accounts offered for the customers', early-sale customers' and suppliers'
        // cheque payments); no file shows their values; chosen as the customer, early-sale and supplier intervals above
        IntervalleReglementClientChq = Client,
        IntervalleReglementPrimeurChq = Primeur,
        IntervalleReglementFournChq = Fournisseur,
        // named by callers (ComptaUIRules, the central third-party accounts); no file shows its value; chosen: the customer and supplier ranges
        ComptesCentralisateursTiers = Classe411a418 | Classe401a408,
        // named by callers (the customer/supplier record's accounting); no file shows their values: an account of any range,
        // and the customer, supplier and early-sale central accounts as the ranges above
        Compte = Inconnu,
        CompteCentralisateurClient = Client,
        CompteCentralisateurFournisseur = Fournisseur,
        CompteCentralisateurPrimeur = Primeur,
        // named by the till settings' cash categories (expense and bank accounts); no file shows their values; chosen: class 6
        // (charges) and class 5 (financial accounts)
        Charge = Classe6,
        Banque = Classe5,
        // named by the native side's account lookup (LookupServiceUIManager), each with the range of an existing member
        // (its bounds there): 6, 7, 6 and 7, 4, 47, 411 to 418, 401 to 408, 419, 409, 44
        MatBilan = Classe6,
        MatResultat = Classe7,
        MatVarStock = Classe6et7,
        PlanComptableGeneral = Classe4,
        AvancesClients = Classe47,
        CreanceClients = Classe411a418,
        DetteFournisseurs = Classe401a408,
        EffetsAEscompter = Classe419,
        EffetsAPayer = Classe409,
        TVAAPayer = Classe44,
        // named by the same lookup with the bounds of class 5, which Banque (Classe5) already holds and from which its switch
        // must tell it apart: the next free bit, beyond an int's (the enum is widened to long for it)
        Charges = 0x100000000,
        // named by the grouped update of customers/suppliers (015), the ranges of its central-account lookups: a customer's and
        // a supplier's central account (as the ones above), a customer's early-sale (primeur) one; no file shows their values.
        // A supplier's second central account has no range above: the next free bit.
        DebutClientEmis = Client,
        DebutFournisseurEmis = Fournisseur,
        DebutClientRecu = Primeur,
        DebutFournisseurRecu = 0x200000000,
    }

    /// <summary>
    /// Groups the company accounting settings. None (0) means no group.
    /// </summary>
    [EnumDescription("GestionCom.Compta.ParamComptaEntreprise")]
    public enum GroupeProprieteParamComptaEntrepriseEnum
    {
        None = 0,

        [EnumValueDescription("Journaux")]
        Journaux = 1,

        [EnumValueDescription("Quantites")]
        Quantites = 2,

        [EnumValueDescription("ProvenanceDesEcritures")]
        ProvenanceDesEcritures = 3,

        // named by callers (ParamComptaEntrepriseUIRules): the journals and the quantity entries under the screen's names
        ParametresJournauxComptables = Journaux,
        ParametresEcrituresComptable = Quantites,
        // named by callers; no file shows its code
        [EnumValueDescription("ParametreDossier")]
        ParametreDossier = 4,
    }

    /// <summary>
    /// The numbers are explicit and the settings are probably stored under them. Renumbering a
    /// member changes which setting a stored value points to.
    /// </summary>
    [EnumDescription("GestionCom.Compta.ParamComptaEntreprise")]
    public enum TypeProprieteParamComptaEntrepriseEnum
    {
        None = 0,

        /// <summary>
        /// - Entreprise facturante 
        /// </summary>
        [EnumValueDescription("Entreprise")]
        EntrepriseFacturanteId = 1,

        [EnumValueDescription("JournalVente")]
        JournalDeVente = 2,

        [EnumValueDescription("JournalAchat")]
        JournalDAchat = 3,

        [EnumValueDescription("JournalOD")]
        JournalDesOD = 4,

        [EnumValueDescription("TypeComptaEcritureQte1Id")]
        TypeComptaEcritureQte1Id = 5,

        [EnumValueDescription("TypeComptaEcritureQte2Id")]
        TypeComptaEcritureQte2Id = 6,

        [EnumValueDescription("NumeroDossier")]
        NumeroDossier = 7,

        // named by callers (the company's accounting settings screen): the same settings under the screen's names
        JournalVente = JournalDeVente,
        JournalAchat = JournalDAchat,
        JournalOD = JournalDesOD,
        TypeComptaEcritureQte1 = TypeComptaEcritureQte1Id,
        TypeComptaEcritureQte2 = TypeComptaEcritureQte2Id,
        JnVente = JournalDeVente,
        JnAchat = JournalDAchat,
        JnOD = JournalDesOD,
    }
}
