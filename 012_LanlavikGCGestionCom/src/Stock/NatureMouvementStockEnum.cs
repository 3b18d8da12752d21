using System;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Nature des mouvements de stock (sert à filtrer en consultation dans l'utilitaire de consultation
    /// des mouvements de stock ou au lancement du transfert en comptabilité matière)
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.NatureMouvementStock")]
    [Flags]
    public enum NatureMouvementStockEnum : long // long: the natures below need more than 32 bits
    {
        /// <summary>
        /// One bit per nature, from 1 up to 67108864 (1 &lt;&lt; 26), each with a short code such
        /// as "ACHAA". None, 0, selects no nature.
        /// </summary>
        None = 0,

        /// <summary>
        /// Achats autres articles
        /// </summary>
        [EnumValueDescription("AchatAutreArticle", "ACHAA")]
        AchatAutreArticle = 1,

        /// <summary>
        /// Fabriacations et mouvements LVR
        /// </summary>
        [EnumValueDescription("Fabrication", "FABRI")]
        Fabrication = 2,

        /// <summary>
        /// Mouvements divers
        /// </summary>
        [EnumValueDescription("MvtDivers", "MVTDI")]
        MvtDivers = 4,

        /// <summary>
        /// Embouteillage
        /// </summary>
        [EnumValueDescription("MiseEnBouteille", "EMBOU")]
        MiseEnBouteille = 8,

        /// <summary>
        /// Dégustation en famille
        /// </summary>
        [EnumValueDescription("DegustFam", "DEGUS")]
        DegustFam = 16,

        /// <summary>
        /// Habillage
        /// </summary>
        [EnumValueDescription("Habillage", "HABIL")]
        Habillage = 32,

        /// <summary>
        /// Déverrouillage
        /// </summary>
        [EnumValueDescription("DecondiBt", "DECBT")]
        DecondiBt = 64,

        /// <summary>
        /// Pertes
        /// </summary>
        [EnumValueDescription("Perte", "PERTE")]
        Perte = 128,

        /// <summary>
        /// Mouvement cuvée
        /// </summary>
        [EnumValueDescription("MvtCuvee", "CUVEE")]
        MvtCuvee = 256,

        /// <summary>
        /// Travail à façon
        /// </summary>
        [EnumValueDescription("TravailAFacon", "TRAAF")]
        TravailAFacon = 512,

        /// <summary>
        /// Déclassement repli (bouteilles abîmées, cols perdus, ...)
        /// </summary>
        [EnumValueDescription("DeclassementRepli", "DECRE")]
        DeclassementRepli = 1024,

        /// <summary>
        /// Récolte
        /// </summary>
        [EnumValueDescription("Recolte", "RECOL")]
        Recolte = 2048,

        /// <summary>
        /// Coupage
        /// </summary>
        [EnumValueDescription("Coupage", "COUPA")]
        Coupage = 4096,

        /// <summary>
        /// Distillerie (expedition de vrac)
        /// </summary>
        [EnumValueDescription("Distillerie", "DISPD")]
        Distillerie = 8192,

        /// <summary>
        /// Réintégration
        /// </summary>
        [EnumValueDescription("Reintegration", "REINT")]
        Reintegration = 16384,

        /// <summary>
        /// Capsule achat (effect commit)
        /// </summary>
        [EnumValueDescription("CapsuleAchat", "CAPAC")]
        CapsuleAchat = 32768,

        /// <summary>
        /// Sucre (effect commit)
        /// </summary>
        [EnumValueDescription("AchatSucre", "ACHSU")]
        AchatSucre = 65536,

        /// <summary>
        /// Capsule destruction (effect commit)
        /// </summary>
        [EnumValueDescription("CapsuleDestru", "CAPDE")]
        CapsuleDestru = 131072,

        /// <summary>
        /// Chaptalisation (vin, sucre détenu, produit sec, liqueur)
        /// </summary>
        [EnumValueDescription("Chaptalisation", "CHAPT")]
        Chaptalisation = 262144,

        /// <summary>
        /// Dégorgement
        /// </summary>
        [EnumValueDescription("Degorgement", "DEGOR")]
        Degorgement = 524288,

        /// <summary>
        /// Mutage
        /// </summary>
        [EnumValueDescription("Mutage", "MUTAG")]
        Mutage = 1048576,

        /// <summary>
        /// Fonte de sucre
        /// </summary>
        [EnumValueDescription("FonteSucre", "FONSU")]
        FonteSucre = 2097152,

        /// <summary>
        /// Produits Oenologiques
        /// </summary>
        [EnumValueDescription("MvtProduitOeno", "PROOE")]
        MvtProduitOeno = 4194304,

        /// <summary>
        /// Vente de produits provenant d'un document de ventes
        /// </summary>
        [EnumValueDescription("DocVente", "DOCVT")]
        DocVente = 8388608,

        /// <summary>
        /// Reconditionnement
        /// </summary>
        [EnumValueDescription("Reconditionnement", "RECON")]
        Reconditionnement = 16777216,

        /// <summary>
        /// Achat 5% (effect commit)
        /// </summary>
        [EnumValueDescription("AchatCinqPourcent", "ACHA5")]
        AchatCinqPourcent = 33554432,

        /// <summary>
        /// Réintégration Coopérative
        /// </summary>
        [EnumValueDescription("ReintegrationCooperative", "RECOO")]
        ReintegrationCooperative = 67108864,

        // No file shows its code nor its bit (ImpressionDeclarationStockRules reads it): the name stands as the code, the next free bit as the value.
        [EnumValueDescription("Commercial", "Commercial")]
        Commercial = 134217728,

        /// <summary>
        /// Tous is the OR of all 27 natures, 134217727 (2^27 - 1), and it carries no description
        /// attribute. A nature added later is not part of Tous until it is added to this list.
        /// </summary>
        Tous = (MvtDivers | Fabrication | AchatAutreArticle | Perte | MiseEnBouteille | Habillage | DecondiBt |
            DegustFam | MvtCuvee | TravailAFacon | DeclassementRepli | Recolte | Coupage | Distillerie | Reintegration |
            CapsuleAchat | AchatSucre | CapsuleDestru | Chaptalisation | Degorgement | Mutage | FonteSucre |
            MvtProduitOeno | DocVente | Reconditionnement | AchatCinqPourcent | ReintegrationCooperative),

        // No file shows the code of the member below (part 014's stock journal printout reads it): its name stands as its code, on the next free bit.
        [EnumValueDescription("AUTRES", "AUTRES")]
        AUTRES = 134217728,

        // named by callers (NatureMouvementStockRulescs); no file shows its code
        Entree = 1L << 28, Sortie = 1L << 29, Mixte = 1L << 30, ANouvellePieceComptable = 1L << 31, TransfertCompteComptable = 1L << 32,
        GenerationAutoExpeditionSurCessionTransfert = 1L << 33, VentesProduitFini = 1L << 34, VentesProduitCMERetour = 1L << 35,
        VentesProduitConditionnementJaugeurChaudronnier = 1L << 36, VentesProduitVracJaugeurChaudronnier = 1L << 37,
        Desalcoolisation = 1L << 38, VentesElaboCmeGrp = 1L << 39, VentesProduitBaseProprieteGW = 1L << 40,
        SortieTransformation = 1L << 41, TransfertTraitSession = 1L << 42, ModificationQualiteAdropteLot = 1L << 43,
        ExpeditionLigneProduitCaveForfait = 1L << 44, EnregistrementAchatEtVenteCasDepositaireGest = 1L << 45,
        VenteChgamtOIG = 1L << 46, AchatChgamtOIG = 1L << 47, VenteCommercialisationBivArmoriqPinot = 1L << 48,
        VenteCommercialisationValmur = 1L << 49, TransfertIndividuelConditionnement = 1L << 50, ImportationCMEEtTransfertAutoMvtEntreeExpedition = 1L << 51,
        TransfertLot = 1L << 52, TransfertLotAversDepotEvt = 1L << 53, InscriptionRCCommercialisation = 1L << 54,
        // named by callers (the stock print generator); no file shows its code: each stands for the nature of the same movement
        MvtAchat = CapsuleAchat, MvtDestruction = CapsuleDestru, MvtRecolte = Recolte, MvtDegustConsoFamille = DegustFam, MvtChaptalisation = Chaptalisation, MvtAchatSucre = AchatSucre, MvtDecondiBt = DecondiBt, MvtFabrication = Fabrication, MvtTravailAFaçon = TravailAFacon, MvtReintegrationCooperative = ReintegrationCooperative, MvtMiseBt = MiseEnBouteille, MvtHabillage = Habillage, MvtDeclaRepli = DeclassementRepli, MvtPerte = Perte, MvtAutreAchat = AchatAutreArticle, MvtCoupage = Coupage, MvtDistillerie = Distillerie, MvtReintegration = Reintegration, MvtProduitOenologique = MvtProduitOeno, MvtFonteSucre = FonteSucre, MvtDegorgement = Degorgement, MvtMutage = Mutage, MvtDocVente = DocVente, MvtReconditionnement = Reconditionnement, MvtAchatCinqPourcent = AchatCinqPourcent,
        // named by the advanced stock print (015's ImpressionStockAvanceeModule): no nature, and every nature (all flags)
        Aucun = None,
        Tout = -1,
    }
}
