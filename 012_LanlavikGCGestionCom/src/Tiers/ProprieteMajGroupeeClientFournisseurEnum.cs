using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum qui donne propriété MajGroupee de client/fournisseur
    /// </summary>
    [EnumDescription("GestionCom.Tiers.MajGroupeeClientFournisseurForm")]
    public enum ProprieteMajGroupeeClientFournisseurEnum
    {
        /// <summary>
        /// Propriété Inconnu
        /// </summary>
        [EnumValueDescription("Inconnu", "Inconnu")]
        Inconnu = 0,

        /// <summary>
        /// Propriété type
        /// </summary>
        [EnumValueDescription("Type", "TYPEDENOMINATION")]
        TypeDenomination = 1,

        /// <summary>
        /// Propriété Titre
        /// </summary>
        [EnumValueDescription("Titre", "TITREFAC")]
        TitreFacturation = 2,

        /// <summary>
        /// Propriété Pays adresse de facturation
        /// </summary>
        [EnumValueDescription("PaysAdresseFacturation", "PAYSADRFAC")]
        PaysAdresseFacturation = 3,

        /// <summary>
        /// Propriété Pays taxation
        /// </summary>
        [EnumValueDescription("PaysTaxation", "PAYSTAXA")]
        PaysTaxation = 4,

        /// <summary>
        /// Propriété Site internet
        /// </summary>
        [EnumValueDescription("SiteInternet", "SITEINERNET")]
        SiteInternet = 5,

        /// <summary>
        /// Propriété Famille
        /// </summary>
        [EnumValueDescription("Famille", "FAMILLE")]
        Famille = 6,

        /// <summary>
        /// Propriété Situation TVA
        /// </summary>
        [EnumValueDescription("SituationTVA", "SITUATIONTVA")]
        SituationTVA = 7,

        /// <summary>
        /// Propriété Facturation
        /// </summary>
        [EnumValueDescription("Facturation", "FACTURATION")]
        Facturation = 8,

        /// <summary>
        /// Propriété Facturer à
        /// </summary>
        [EnumValueDescription("FacturerA", "FACTURERA")]
        FacturerA = 9,

        /// <summary>
        /// Propriété Ristourne pied
        /// </summary>
        [EnumValueDescription("RistournePied", "RISTPIED")]
        RistournePied = 10,

        /// <summary>
        /// Propriété Remise Ligne
        /// </summary>
        [EnumValueDescription("RistourneLigne", "REMISELIGNE")]
        RemiseLigne = 11,

        /// <summary>
        /// Propriété Délai règlement
        /// </summary>
        [EnumValueDescription("DelaiReglement", "DELAIREGLEMENT")]
        DelaiReglement = 12,

        /// <summary>
        /// Propriété Mode règlement
        /// </summary>
        [EnumValueDescription("ModeReglement", "MODEREGLEMENT")]
        ModeReglement = 13,

        /// <summary>
        /// Propriété Titre adresse de livraison
        /// </summary>
        [EnumValueDescription("TitreAdresseLivraison", "TITRELIVRAISON")]
        TitreLivraison = 14,

        /// <summary>
        /// Propriété Pays adresse de livraison
        /// </summary>
        [EnumValueDescription("PaysAdresseLivraison", "PAYSADRLIVR")]
        PaysAdrLivr = 15,

        /// <summary>
        /// Propriété transporteur
        /// </summary>
        [EnumValueDescription("Transporteur", "TRANSPORTEUR")]
        Transporteur = 16,

        /// <summary>
        /// PROPRIETE MODE FACTURATION PORT
        /// </summary>
        [EnumValueDescription("ModeFacturationPort", "MODEFACTPORT")]
        ModeFacturationPort = 17,

        /// <summary>
        /// Date de création du tiers
        /// </summary>
        [EnumValueDescription("DateCreation", "DTCREATIONCLIENT")]
        DtCreationClient = 18,

        /// <summary>
        /// Accepte la réception des contacts commerciaux de l'entreprises
        /// </summary>
        [EnumValueDescription("AccepteContactsCommerciaux", "ACCEPTECONTACTSCOMM")]
        AccepteContactsCommerciaux = 19,

        /// <summary>
        /// Envoyer le document en mail par les TPV
        /// </summary>
        [EnumValueDescription("EnvoyerMailDocTPV", "ENVOYERMAILDOCTPV")]
        EnvoyerMailDocTPV = 20,

        /// <summary>
        /// Moyen de contact préférentiel
        /// </summary>
        [EnumValueDescription("MoyenContactPref", "MOYENCONTACTSPREF")]
        MoyenContactPreferentiel = 21,

        /// <summary>
        /// FOIRES/SALONS ASSOCIÉS
        /// </summary>
        [EnumValueDescription("FoiresSalonsAssociés", "FOIRESSALONSASSOCIES")]
        FoiresOuSalonsAssocies = 22,

        /// <summary>
        /// Propriété Taxes
        /// </summary>
        [EnumValueDescription("Taxes", "TAXES")]
        Taxes = 23,

        /// <summary>
        /// Propriété Zone libre
        /// </summary>
        [EnumValueDescription("ZoneLibre", "ZONELIBRE")]
        ZoneLibre = 24,

        /// <summary>
        /// Propriété NR SIREN
        /// </summary>
        [EnumValueDescription("NRSiren", "NRSIREN")]
        NrSiren = 25,

        /// <summary>
        /// Propriété Dépot/Agrément
        /// </summary>
        [EnumValueDescription("Depot", "DEPOT")]
        Depot = 26,

        /// <summary>
        /// Propriété Débitant de boissons
        /// </summary>
        [EnumValueDescription("DebitantBoissons", "DEBITANTBOISSONS")]
        DebitantBoissons = 27,

        /// <summary>
        /// Propriété Statut PR Mvt Produit Soumis Accises
        /// </summary>
        [EnumValueDescription("StatutMvtPrdtSoumisAccise", "STATUTPRMVTACCISES")]
        StatutPrMouvementsProduitsSoumisAccises = 28,

        /// <summary>
        /// Propriété Ne pas montrer dans les listes
        /// </summary>
        [EnumValueDescription("NePasMontrerDansLesListes", "NEPASMONTRERDANSLESLISTES")]
        NePasMontrerDansLesListes = 29,

        /// <summary>
        /// Propriété Rendre inutilisable
        /// </summary>
        [EnumValueDescription("RendreInutilisable", "RENDREINUTILISABLE")]
        RendreInutilisable = 30,

        /// <summary>
        /// Forme Papier Facturation
        /// </summary>
        [EnumValueDescription("FormePapierFacture", "FORMEPAPIERFACTURE")]
        FormePapierFacture = 31,

        /// <summary>
        /// Nombre d'exemplaires d'impression Facturation
        /// </summary>
        [EnumValueDescription("NbExemplFacture", "NBEXEMPLAIRESFACTURE")]
        NbExemplaireFacture = 32,

        /// <summary>
        /// Forme Mail Facturation
        /// </summary>
        [EnumValueDescription("FormeEmailFacture", "FORMEEMAILFACTURE")]
        FormeEmailFacture = 33,

        /// <summary>
        /// Forme Modèle Mail Facturation
        /// </summary>
        [EnumValueDescription("FormeModeleEmailFacture", "FORMEMODELEEMAILFACTURE")]
        FormeModeleEmailFacture = 34,

        /// <summary>
        /// Forme Papier Bon de Livraison
        /// </summary>
        [EnumValueDescription("FormePapierBL", "FORMEPAPIERBONLIVRAISON")]
        FormePapierBonLivraison = 35,

        /// <summary>
        /// Nombre d'exemplaires d'impression Bon de Livraison
        /// </summary>
        [EnumValueDescription("NbExemplBL", "NBEXEMPLAIREBONLIVRAISON")]
        NbExemplaireBonLivraison = 36,

        /// <summary>
        /// Forme Mail Bon de Livraison
        /// </summary>
        [EnumValueDescription("FormeEmailBL", "FORMEEMAILBONLIVRAISON")]
        FormeEmailBonLivraison = 37,

        /// <summary>
        /// Forme Modèle Mail Bon de Livraison
        /// </summary>
        [EnumValueDescription("FormeModeleEmailBL", "FORMEMODELEMAILBONLIVRAISON")]
        FormeModeleEmailBonLivraison = 38,

        /// <summary>
        /// Forme Papier Bon de commande
        /// </summary>
        [EnumValueDescription("FormePapierBC", "FORMEPAPIERBONCOMMANDE")]
        FormePapierBonCommande = 39,

        /// <summary>
        /// Nombre d'exemplaires d'impression Bon de commande
        /// </summary>
        [EnumValueDescription("NbExemplBC", "NBEXEMPLAIREBONCOMMANDE")]
        NbExemplaireBonCommande = 40,

        /// <summary>
        /// Forme Mail Bon de commande
        /// </summary>
        [EnumValueDescription("FormeEmailBC", "FORMEEMAILBONCOMMANDE")]
        FormeEmailBonCommande = 41,

        /// <summary>
        /// Forme Modèle Mail Bon de commande
        /// </summary>
        [EnumValueDescription("FormeModeleEmailBC", "FORMEMODELEEMAILBONCOMMANDE")]
        FormeModeleEmailBonCommande = 42,

        /// <summary>
        /// Regroupement BL facture
        /// </summary>
        [EnumValueDescription("RegroupementFactureEnBL", "REGROUPEMENTFACTUREBONLIVRAISON")]
        RegroupementFactureBonLivraison = 43,

        /// <summary>
        /// Regroupement BC facture
        /// </summary>
        [EnumValueDescription("RegroupementFactureEnBC", "REGROUPEMENTFACTUREBONCOMMANDE")]
        RegroupementFactureBonCommande = 44,

        /// <summary>
        /// Compte centralisateur de l'entreprise ou compte centralisateur de la société
        /// </summary>
        [EnumValueDescription("CompteCentralisateur", "COMPTECENTRALISATEUR")]
        CompteCentralisateur = 45,

        /// <summary>
        /// Langue d'édition/ Langue d'impression
        /// </summary>
        [EnumValueDescription("LangueEdition", "LANGUEEDITION")]
        LangueEdition = 46,

        /// <summary>
        /// Catégorie tarifaire
        /// </summary>
        [EnumValueDescription("CategorieTarifaire", "CATEGORIETARIFAIRE")]
        CategorieTarifaire = 47,

        /// <summary>
        /// Encours autorisé
        /// </summary>
        [EnumValueDescription("EnCoursAutorise", "ENCOURSAUTORISE")]
        EncoursAutorise = 48,

        /// <summary>
        /// Représentant
        /// </summary>
        [EnumValueDescription("Representant", "REPRESENTANT")]
        Representant = 49,

        /// <summary>
        /// Taux du représentant
        /// </summary>
        [EnumValueDescription("TauxRepresentant", "TAUXREPRESENTANT")]
        TauxRepresentant = 50,

        /// <summary>
        /// Emballage par défaut
        /// </summary>
        [EnumValueDescription("EmballageDefaut", "EMBALLAGEDEFAUT")]
        EmballageParDefaut = 51,

        /// <summary>
        /// Profil du tiers
        /// </summary>
        [EnumValueDescription("ProfilCommercial", "PROFILCOMMERCIAL")]
        ProfilCommercial = 52,

        /// <summary>
        /// A comme parrain
        /// </summary>
        [EnumValueDescription("ACommeParrain", "ACOMMEPARRAIN")]
        ACommeParrain = 53,

        /// <summary>
        /// CE
        /// </summary>
        [EnumValueDescription("CE", "CE")]
        CE = 54,

        /// <summary>
        /// Compte centralisateur primeur
        /// </summary>
        [EnumValueDescription("CompteCentralisateurPrimeur", "COMPTECENTRALISATEURPRIMEUR")]
        CompteCentralisateurPrimeur = 55,

        /// <summary>
        /// Forme Papier Bon Réservation
        /// </summary>
        [EnumValueDescription("FormePapierBR", "FORMEPAPIERRS")]
        FormePapierBonDeReservation = 56,

        /// <summary>
        /// Nombre d'exemplaires d'impression Bon Réservation
        /// </summary>
        [EnumValueDescription("NbExemplBR", "NBEXEMPLAIRERS")]
        NbExemplaireBonDeReservation = 57,

        /// <summary>
        /// Forme Mail Bon Réservation
        /// </summary>
        [EnumValueDescription("FormeEmailBR", "FORMEEMAILRS")]
        FormeEmailBonDeReservation = 58,

        /// <summary>
        /// Forme Modèle Mail Bon Réservation
        /// </summary>
        [EnumValueDescription("FormeModeleEmailBR", "FORMEMODELEEMAILRS")]
        FormeModeleEmailBonDeReservation = 59,

        /// <summary>
        /// Forme Papier Devis
        /// </summary>
        [EnumValueDescription("FormePapierDevis", "FORMEPAPIERDV")]
        FormePapierDevis = 60,

        /// <summary>
        /// Nombre d'exemplaires d'impression Devis
        /// </summary>
        [EnumValueDescription("NbExemplDevis", "NBEXEMPLAIREDV")]
        NbExemplaireDevis = 61,

        /// <summary>
        /// Forme Mail Devis
        /// </summary>
        [EnumValueDescription("FormeEmailDevis", "FORMEEMAILDV")]
        FormeEmailDevis = 62,

        /// <summary>
        /// Forme Modèle Mail Devis
        /// </summary>
        [EnumValueDescription("FormeModeleEmailDevis", "FORMEMODELEEMAILDV")]
        FormeModeleEmailDevis = 63,
        
        /// <summary>
        /// Regroupement BR facture
        /// </summary>
        [EnumValueDescription("RegroupementFactureEnBR", "REGROUPEMENTRS")]
        RegroupementFactureBonDeReservation = 64,

        /// <summary>
        /// Forme étiquettes colis
        /// </summary>
        [EnumValueDescription("FormeEtiquetteColis", "FORMEETIQCOLIS")]
        FormeEtiquetteColis = 65,

        /// <summary>
        /// Nombre d'exemplaires étiquettes Colis
        /// </summary>
        [EnumValueDescription("NbExemplEtiquetteColis", "NBEXEMPLAIREETIQCOL")]
        NbExemplaireEtiquetteColis = 66,

        /// <summary>
        /// Forme étiquettes palatettes
        /// </summary>
        [EnumValueDescription("FormeEtiquettePalette", "FORMEETIQPAL")]
        FormeEtiquettePalette = 67,

        /// <summary>
        /// Nombre d'exemplaires étiquettes palettes
        /// </summary>
        [EnumValueDescription("NbExemplEtiquettePalette", "NBEXEMPLAIREETIQPAL")]
        NbExemplaireEtiquettePalette = 68,

        /// <summary>
        /// Autoliquidation TVA
        /// </summary>
        [EnumValueDescription("AutoLiquidationTVA", "AUTOLIQUIDATIONTVA")]
        AutoliquidationTVA = 69,
        /// <summary>
        /// Documents compatibles EDI
        /// </summary>
        [EnumValueDescription("DocumentCompatibleEDI", "DOCUMENTCOMPATIBLEEDI")]
        DocumentCompatibleEDI = 70,
        // named by callers; no file shows its code
        [EnumValueDescription("RemiseALaLigne", "REMISEALALIGNE")]
        RemiseALaLigne = 71,
        // named by callers (MiseAJourGroupeeTiersService): the properties above under the names it gives them
        TVA = SituationTVA,
        TypeDeFacturation = Facturation,
        RemisePied = RistournePied,
        DepotFacturant = Depot,
        Taux = TauxRepresentant,
        Sponsor = ACommeParrain,
        CommiteEntreprise = CE,
        DebitantBoisson = DebitantBoissons,
        StatusMvtProduitsAccises = StatutPrMouvementsProduitsSoumisAccises,
        NbExemplairesEtiquetteColis = NbExemplaireEtiquetteColis,
        NbExemplairesEtiquettePalette = NbExemplaireEtiquettePalette,
        TypeRegroupementBL = RegroupementFactureBonLivraison,
        TypeRegroupementCM = RegroupementFactureBonCommande,
        TypeRegroupementRS = RegroupementFactureBonDeReservation,
        DateCreation = DtCreationClient,
        AccepteContact = AccepteContactsCommerciaux,
        ContactPreferentiel = MoyenContactPreferentiel,
        FoiresSalons = FoiresOuSalonsAssocies,
        ComptesCentralisateurs = CompteCentralisateur,
        ComptesCentralisateurPrimeurs = CompteCentralisateurPrimeur,
        AutoLiquidation = AutoliquidationTVA,
        FormePapier = FormePapierFacture,
        NbExemplaire = NbExemplaireFacture,
        FormeMail = FormeEmailFacture,
        FormeModeleMailId = FormeModeleEmailFacture,
        FormePapierBL = FormePapierBonLivraison,
        NbExemplaireBL = NbExemplaireBonLivraison,
        FormeMailBL = FormeEmailBonLivraison,
        FormeModeleMailBLId = FormeModeleEmailBonLivraison,
        Langue = LangueEdition,
        TextesLibres = ZoneLibre,
        Titre = TitreFacturation,
        Pays = PaysAdresseFacturation,
        SiteWeb = SiteInternet,
        Categorie = Famille,
        PaysLivraison = PaysAdrLivr,
        Portefeuille = Transporteur,
        SectionPort = ModeFacturationPort,
        Pack = EmballageParDefaut,
        NumSiret = NrSiren,
        Visibilite = NePasMontrerDansLesListes,
        Inutilisable = RendreInutilisable,
        TaxesDR = Taxes,
        EDIRecoitDocuments = DocumentCompatibleEDI,
        // named by callers; no file shows its code (the forms of the DR, FAC and "et ligne en création" documents)
        [EnumValueDescription("FormePapierDR", "FORMEPAPIERDR")]
        FormePapierDR = 72,
        [EnumValueDescription("NbExemplDR", "NBEXEMPLAIREDR")]
        NbExemplaireDR = 73,
        [EnumValueDescription("FormeEmailDR", "FORMEEMAILDR")]
        FormeMailDR = 74,
        [EnumValueDescription("FormeModeleEmailDR", "FORMEMODELEEMAILDR")]
        FormeModeleMailDRId = 75,
        [EnumValueDescription("FormePapierFAC", "FORMEPAPIERFAC")]
        FormePapierFAC = 76,
        [EnumValueDescription("NbExemplFAC", "NBEXEMPLAIREFAC")]
        NbExemplaireFAC = 77,
        [EnumValueDescription("FormeEmailFAC", "FORMEEMAILFAC")]
        FormeMailFAC = 78,
        [EnumValueDescription("FormeModeleEmailFAC", "FORMEMODELEEMAILFAC")]
        FormeModeleMailFACId = 79,
        [EnumValueDescription("FormePapierEtLigneEnCreation", "FORMEPAPIERETLIGNECREATION")]
        FormePapierEtLigneEnCreation = 80,
        [EnumValueDescription("NbExemplEtLigneEnCreation", "NBEXEMPLAIREETLIGNECREATION")]
        NbExemplaireEtLigneEnCreation = 81,
        [EnumValueDescription("FormeEmailEtLigneEnCreation", "FORMEEMAILETLIGNECREATION")]
        FormeMailEtLigneEnCreation = 82,
        [EnumValueDescription("FormeModeleEmailEtLigneEnCreation", "FORMEMODELEEMAILETLIGNECREATION")]
        FormeModeleMailEtLigneEnCreationId = 83,
        // named by the grouped update's screen (015: its module and detail view), the properties above under the names it
        // gives them
        AutoLiquidationTVA = AutoliquidationTVA,
        CodeCE = CE,
        CodeModeReglement = ModeReglement,
        ContactPossible = AccepteContactsCommerciaux,
        DepotId = Depot,
        EmballageDefaut = EmballageParDefaut,
        FamilleTiers = Famille,
        FormeEmailBL = FormeEmailBonLivraison,
        FormeEmailBonReservation = FormeEmailBonDeReservation,
        FormeModeleEmailBL = FormeModeleEmailBonLivraison,
        FormeModeleEmailBonReservation = FormeModeleEmailBonDeReservation,
        FormePapierBonReservation = FormePapierBonDeReservation,
        IdZoneLibreSalon = FoiresOuSalonsAssocies,
        MoyenContactPref = MoyenContactPreferentiel,
        NbExemplEtiquetteColis = NbExemplaireEtiquetteColis,
        NbExemplEtiquettePalette = NbExemplaireEtiquettePalette,
        NbExemplaireBonReservation = NbExemplaireBonDeReservation,
        Parrain = ACommeParrain,
        PaysAdresseLivraisonId = PaysAdrLivr,
        PaysId = PaysAdresseFacturation,
        PaysTaxationId = PaysTaxation,
        RistourneLigne = RemiseLigne,
        SIREN = NrSiren,
        StatutMvtPrdtSoumisAccise = StatutPrMouvementsProduitsSoumisAccises,
        Taxe = Taxes,
        TitreAdresseLivraisonId = TitreLivraison,
        TitreId = TitreFacturation,
        TypeFacturation = Facturation,
        TypeFacturationPort = ModeFacturationPort,
        TypeRegroupementBC = RegroupementFactureBonCommande,
        TypeRegroupementBR = RegroupementFactureBonDeReservation,
        ValeursZonesLibresTiers = ZoneLibre,
        ZONELIBRE = ZoneLibre,
        ADRESSESITEWEB = SiteInternet,
        ENCOURSPERMIS = EncoursAutorise,
        TYPEETIQUETTECOLIS = FormeEtiquetteColis,
        TYPEETIQUETTEPALETTE = FormeEtiquettePalette,
        // named by the grouped update's detail view (015); no file shows their codes (their names stand as codes)
        // the rows it keeps from being emptied
        [EnumValueDescription("IDFICTIF", "IDFICTIF")]
        IDFICTIF = 84,
        [EnumValueDescription("GROUPEMENT", "GROUPEMENT")]
        GROUPEMENT = 85,
        [EnumValueDescription("CODERRELIE", "CODERRELIE")]
        CODERRELIE = 86,
        [EnumValueDescription("COMPTECENTRALISATEUREMIS", "COMPTECENTRALISATEUREMIS")]
        COMPTECENTRALISATEUREMIS = 87,
        [EnumValueDescription("COMPTECENTRALISATEURRECU", "COMPTECENTRALISATEURRECU")]
        COMPTECENTRALISATEURRECU = 88,
        [EnumValueDescription("NUMEROOPPOSITION", "NUMEROOPPOSITION")]
        NUMEROOPPOSITION = 89,
        [EnumValueDescription("DOMICILIATION", "DOMICILIATION")]
        DOMICILIATION = 90,
        [EnumValueDescription("CLEDEPOT", "CLEDEPOT")]
        CLEDEPOT = 91,
        [EnumValueDescription("CLEAFFAIRE", "CLEAFFAIRE")]
        CLEAFFAIRE = 92,
        // the one-digit keys (also kept from being emptied)
        [EnumValueDescription("CLEJOURNAL", "CLEJOURNAL")]
        CLEJOURNAL = 93,
        [EnumValueDescription("CLECATEGORIE", "CLECATEGORIE")]
        CLECATEGORIE = 94,
        [EnumValueDescription("JOURBLOCAGEPAIEMENT", "JOURBLOCAGEPAIEMENT")]
        JOURBLOCAGEPAIEMENT = 95,
        [EnumValueDescription("CLEREMISE", "CLEREMISE")]
        CLEREMISE = 96,
        [EnumValueDescription("CLEFONCTION", "CLEFONCTION")]
        CLEFONCTION = 97,
        [EnumValueDescription("CLEMODEREGLEMENT", "CLEMODEREGLEMENT")]
        CLEMODEREGLEMENT = 98,
        [EnumValueDescription("NOMBRECOPIES", "NOMBRECOPIES")]
        NOMBRECOPIES = 99,
        // more rows it keeps from being emptied
        [EnumValueDescription("CLERECOPROD", "CLERECOPROD")]
        CLERECOPROD = 100,
        [EnumValueDescription("TYPENOSINSTRUCT", "TYPENOSINSTRUCT")]
        TYPENOSINSTRUCT = 101,
        [EnumValueDescription("CLENATURETRANSAC", "CLENATURETRANSAC")]
        CLENATURETRANSAC = 102,
        // the rows that empty without undoing the row's changes
        [EnumValueDescription("DEMASQUERLIGNE", "DEMASQUERLIGNE")]
        DEMASQUERLIGNE = 103,
        [EnumValueDescription("SUPPRIMERLIGNE", "SUPPRIMERLIGNE")]
        SUPPRIMERLIGNE = 104,
        // the documents' print forms (commercial, fiscal, shipping)
        [EnumValueDescription("TYPEFACTURECOMM", "TYPEFACTURECOMM")]
        TYPEFACTURECOMM = 105,
        [EnumValueDescription("TYPEAVOIRCOMM", "TYPEAVOIRCOMM")]
        TYPEAVOIRCOMM = 106,
        [EnumValueDescription("TYPEBORDEREAUCOMM", "TYPEBORDEREAUCOMM")]
        TYPEBORDEREAUCOMM = 107,
        [EnumValueDescription("TYPEFACTUREFISC", "TYPEFACTUREFISC")]
        TYPEFACTUREFISC = 108,
        [EnumValueDescription("TYPEAVOIRFISC", "TYPEAVOIRFISC")]
        TYPEAVOIRFISC = 109,
        [EnumValueDescription("TYPEBORDEREAUFISC", "TYPEBORDEREAUFISC")]
        TYPEBORDEREAUFISC = 110,
        [EnumValueDescription("TYPEFACTUREEXP", "TYPEFACTUREEXP")]
        TYPEFACTUREEXP = 111,
        [EnumValueDescription("TYPEAVOIREXP", "TYPEAVOIREXP")]
        TYPEAVOIREXP = 112,
        [EnumValueDescription("TYPEEXPFICHEFRIGO", "TYPEEXPFICHEFRIGO")]
        TYPEEXPFICHEFRIGO = 113,
        [EnumValueDescription("TYPEBORDEREAUEXP", "TYPEBORDEREAUEXP")]
        TYPEBORDEREAUEXP = 114,
        // the amounts (two decimals)
        [EnumValueDescription("SEUILBLOCAGEELG", "SEUILBLOCAGEELG")]
        SEUILBLOCAGEELG = 115,
        [EnumValueDescription("ENCOURSMAX", "ENCOURSMAX")]
        ENCOURSMAX = 116,
        [EnumValueDescription("ENCOURSINOPPOSABLE", "ENCOURSINOPPOSABLE")]
        ENCOURSINOPPOSABLE = 117,
    }
}
