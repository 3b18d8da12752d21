using System;

using Lanlavik.GC.Common;

using Lanlavik.GC.ComptaMat.Parametre;
using System.Runtime.Serialization;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Constants and enums shared by the monthly declaration, its balance, its prints and the
    /// Spanish registers.
    /// </summary>
    public static class DeclarationCst
    {
        /// <summary>
        /// The integer values and the codes in EnumValueDescription may be stored or exchanged, so
        /// renumbering or renaming one changes how existing data reads back.
        /// </summary>
        [Lanlavik.Data.EnumDescriptionAttribute("ReferenceResources.GCComptaMat.TypeMvtRegistre")]
        public enum TypeMvtRegistreEnum
        {
            [EnumValueDescription("ERAIS", "ERAIS")]
            EntreeRaisin = 0,
            [EnumValueDescription("EMOUT", "EMOUT")]
            EntreeMout = 1,
            [EnumValueDescription("SPELA", "SPELA")]
            SortiePourElab = 2,
            [EnumValueDescription("EPELA", "EPELA")]
            EntreePourElab = 3,
            [EnumValueDescription("VENTE", "VENTE")]
            Vente = 4,
            [EnumValueDescription("SELAB", "SELAB")]
            SortieElab = 5,
            [EnumValueDescription("PERTE", "PERTE")]
            Pertes = 6,
            [EnumValueDescription("ESELA", "ESELA")]
            EntreeSuiteElab = 7,
            [EnumValueDescription("ACHAT", "ACHAT")]
            Achat = 8,
            [EnumValueDescription("EMISE", "EMISE")]
            EntreeMiseBt = 9,
            [EnumValueDescription("SMISE", "SMISE")]
            SortieMiseBt = 10,
            [EnumValueDescription("CHGTP", "CHGTP")]
            ChgtProduit = 11,
            [EnumValueDescription("CHGTD", "CHGTD")]
            ChgtDepot = 12,
            [EnumValueDescription("ESHAB", "ESHAB")]
            EntreeSuiteHabillage = 13,
            [EnumValueDescription("SPHAB", "SPHAB")]
            SortieHabillage = 14,
            [EnumValueDescription("SPDEB", "SPDEB")]
            SortieDebouchage = 15,
            [EnumValueDescription("EVIN", "EVIN")]
            EntreeVin = 16,
            [EnumValueDescription("RPOEN", "RPOEN")]
            RetourPratiqueOeno = 17,
            [EnumValueDescription("SPOEN", "SPOEN")]
            SortiePratiqueOeno = 18,
            [EnumValueDescription("SSPRO", "SSPRO")]
            SortieSousProduit = 19,
            [EnumValueDescription("OPOEN", "OPOEN")]
            OperationOeno = 20,
            [EnumValueDescription("AJUST", "AJUST")]
            Ajustement = 21,
            [EnumValueDescription("RETOU", "RETOU")]
            Retour = 22,
            [EnumValueDescription("SAQUA", "SAQUA")]
            SortieAutreQualiteVin = 23,
            [EnumValueDescription("EAQUA", "EAQUA")]
            EntreeAutreQualiteVin = 24,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Entree", "Entree")]
            Entree,
            [EnumValueDescription("Sortie", "Sortie")]
            Sortie,
            [EnumValueDescription("Cession", "Cession")]
            Cession,
            [EnumValueDescription("SortieCession", "SortieCession")]
            SortieCession,
            [EnumValueDescription("Reserve", "Reserve")]
            Reserve,
            // No file shows these members' codes (InterventionRules names them): their names stand as their codes.
            [EnumValueDescription("Aucun_mouvement_sur_produit_ES", "Aucun_mouvement_sur_produit_ES")]
            Aucun_mouvement_sur_produit_ES = 30,
            [EnumValueDescription("BonneVinification_en_debourbage", "BonneVinification_en_debourbage")]
            BonneVinification_en_debourbage = 31,
            [EnumValueDescription("Sortie_de_vin", "Sortie_de_vin")]
            Sortie_de_vin = 32,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Adoption", "Adoption")] Adoption,
            [EnumValueDescription("AutresSorties", "AutresSorties")] AutresSorties,
            [EnumValueDescription("EntradaEspiritusVinosAlcSpirit", "EntradaEspiritusVinosAlcSpirit")] EntradaEspiritusVinosAlcSpirit,
            [EnumValueDescription("HABILLAGE_AGRI_MVT_ENTREE", "HABILLAGE_AGRI_MVT_ENTREE")] HABILLAGE_AGRI_MVT_ENTREE,
            [EnumValueDescription("HABILLAGE_AGRI_MVT_SORTIE", "HABILLAGE_AGRI_MVT_SORTIE")] HABILLAGE_AGRI_MVT_SORTIE,
            [EnumValueDescription("SalidaEspiritusVinosAlcSpirit", "SalidaEspiritusVinosAlcSpirit")] SalidaEspiritusVinosAlcSpirit,
            [EnumValueDescription("TransfertChai", "TransfertChai")] TransfertChai,
            // No file shows the codes of the members below (InterventionTransformation names them): their names stand as their codes.
            [EnumValueDescription("ChargementReceveurB", "ChargementReceveurB")] ChargementReceveurB,
            [EnumValueDescription("Ecart", "Ecart")] Ecart,
            [EnumValueDescription("EntreeMoutsLogeVendanges", "EntreeMoutsLogeVendanges")] EntreeMoutsLogeVendanges,
            [EnumValueDescription("CuverieLies", "CuverieLies")] CuverieLies,
            [EnumValueDescription("ChargementBac", "ChargementBac")] ChargementBac,
            [EnumValueDescription("AutresSortiesExpToutesDestinations", "AutresSortiesExpToutesDestinations")] AutresSortiesExpToutesDestinations,
            [EnumValueDescription("Vendange", "Vendange")] Vendange,
            [EnumValueDescription("TransfertEntreCuves", "TransfertEntreCuves")] TransfertEntreCuves,
            [EnumValueDescription("ProduitOenologiqueEtProduitAvant", "ProduitOenologiqueEtProduitAvant")] ProduitOenologiqueEtProduitAvant,
            [EnumValueDescription("ProduitOenologiqueEtProduitApres", "ProduitOenologiqueEtProduitApres")] ProduitOenologiqueEtProduitApres,
            [EnumValueDescription("EntreeVendange", "EntreeVendange")] EntreeVendange,
            [EnumValueDescription("EntreeEtatProducteur", "EntreeEtatProducteur")] EntreeEtatProducteur,
            [EnumValueDescription("Elaboration", "Elaboration")] Elaboration,
            [EnumValueDescription("Declassement", "Declassement")] Declassement,
            [EnumValueDescription("ConsommationProduitOenologiqueEtProduitAvant", "ConsommationProduitOenologiqueEtProduitAvant")] ConsommationProduitOenologiqueEtProduitAvant,
            [EnumValueDescription("ConsommationProduitOenologiqueEtProduitApres", "ConsommationProduitOenologiqueEtProduitApres")] ConsommationProduitOenologiqueEtProduitApres,
            [EnumValueDescription("ChargementCuverie", "ChargementCuverie")] ChargementCuverie,
            [EnumValueDescription("AutresUtilisations", "AutresUtilisations")] AutresUtilisations,
            [EnumValueDescription("AutresEntreesExpToutesProvenancesTV", "AutresEntreesExpToutesProvenancesTV")] AutresEntreesExpToutesProvenancesTV,
            // named by callers (FicheInfoTransformation, directly or through CuverieCst.TypeMvtRegistre); no file shows their codes
            [EnumValueDescription("CV_Sortie", "CV_Sortie")] CV_Sortie,
            [EnumValueDescription("CV_PertePartielle", "CV_PertePartielle")] CV_PertePartielle,
            [EnumValueDescription("AU_Classement", "AU_Classement")] AU_Classement,
            [EnumValueDescription("TAV_Perte", "TAV_Perte")] TAV_Perte,
            [EnumValueDescription("CV_PerteService17", "CV_PerteService17")] CV_PerteService17,
            [EnumValueDescription("MvtCVPertePrestation", "MvtCVPertePrestation")] MvtCVPertePrestation,
            [EnumValueDescription("MvCV_EntreeRP", "MvCV_EntreeRP")] MvCV_EntreeRP,
            [EnumValueDescription("CV_ArriveeService17", "CV_ArriveeService17")] CV_ArriveeService17,
            [EnumValueDescription("CV_PartielP", "CV_PartielP")] CV_PartielP,
            // named by the Spanish customs register export (exits out of Spain, towards the EU); no file shows their codes
            [EnumValueDescription("SortieHorsEspagne", "SortieHorsEspagne")] SortieHorsEspagne,
            [EnumValueDescription("SortieCEE", "SortieCEE")] SortieCEE,
        }

        /// <summary>
        /// Period of a Spanish agriculture register. Mensuel is 0, so a member left unset reads as
        /// monthly.
        /// </summary>
        public enum TypeRegistreAgriEsp
        {
             [EnumValueDescription("MENSU", "MENSU")]
             [EnumMember()]
             Mensuel = 0,

            [EnumValueDescription("TRIME", "TRIME")]
            [EnumMember()]
            Trimestriel = 1,

            [EnumValueDescription("ANNUE", "ANNUE")]
            [EnumMember()]
            Annuel = 2,
            // No file shows these members' codes: their names stand as their codes.
            [EnumValueDescription("Semestrielle", "Semestrielle")]
            [EnumMember()]
            Semestrielle = 3,
            // other names the DRM print screen (part 005) gives the same members (a movement register is kept by month, a yearly consultation by year)
            RegistreMouvement = Mensuel, ConsultationAnnuele = Annuel, Semestriel = Semestrielle,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("Aucun", "Aucun")] Aucun = 4,
            // named by the invoicing company screen (015: a new Spanish fiscal warehouse's register); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("Liquides", "Liquides")] Liquides = 5,
        }

        /// <summary>
        /// Period of a Spanish customs register. It has no annual member, unlike
        /// TypeRegistreAgriEsp, although both share the codes MENSU and TRIME.
        /// </summary>
        public enum TypeRegistreDouaneEsp
        {
            [EnumValueDescription("MENSU", "MENSU")]
            [EnumMember()]
            Mensuel = 0,

            [EnumValueDescription("TRIME", "TRIME")]
            [EnumMember()]
            Trimestriel = 1,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("Aucun", "Aucun")] Aucun = 2,
            // named by the invoicing company screen (015: a new Spanish fiscal warehouse's register); no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("Bouteilles", "Bouteilles")] Bouteilles = 3,
        }

        /// <summary>
        /// Bit flags, so several registers can be requested in one value. Each member must stay a
        /// distinct power of two, or combined values become ambiguous.
        /// </summary>
        [Flags]
        [DataContract]
        public enum RegistreEspagne
        {
            [EnumMember]
            None = 0,

            [EnumMember]
            DouaneMatierePremiere = 1,

            [EnumMember]
            DouaneElaboration = 2,

            [EnumMember]
            DouaneProduitFini = 4,

            [EnumMember]
            AgriVrac = 8,

            [EnumMember]
            AgriElaboration = 16,

            [EnumMember]
            AgriOperationOeno = 32,

            [EnumMember]
            AgriProduitOeno = 64,

            [EnumMember]
            AgriMiseEnBouteille = 128,

            [EnumMember]
            AgriAnnuel = 256,

            [EnumMember]
            AgriES = 512,

            [EnumMember]
            AgriPratiqueOeno = 1024,

            /// <summary>
            /// Composite value: 1 | 2 | 4 = 7, every customs register. Testing with
            /// HasFlag(Douanes) is true only when all three bits are set.
            /// </summary>
            [EnumMember]
            Douanes = DouaneMatierePremiere | DouaneElaboration | DouaneProduitFini,
            // other names the DRM print screen (part 005) gives the same members
            AgricultureES = AgriES,
            AgriLivraisonPratOena = AgriPratiqueOeno,
            AgriMiseEnBout = AgriMiseEnBouteille,
            Elaboration = DouaneElaboration,
            DouaneMateriau = DouaneMatierePremiere,
            DouaneProduction = DouaneProduitFini,
            // other names the Spanish register exports give the same members
            RegAgriMiseEnBouteille = AgriMiseEnBouteille, RegAgriPratOeno = AgriPratiqueOeno, RegAgriES = AgriES,
            MatierePremiere = DouaneMatierePremiere, ProduitFini = DouaneProduitFini,
        }

        /// <summary>
        /// The members carry no explicit numbers, so Stock is 0 and Mouvement is 1. Reordering them
        /// shifts the stored values.
        /// </summary>
        public enum NatureLigneItérationCAPSUDematEnum
        {
            [EnumMember]
            Stock,

            [EnumMember]
            Mouvement,
            // No file shows these members' codes: their names stand as their codes.
            [EnumMember]
            STK,
            [EnumMember]
            Initial,
            [EnumMember]
            Mouvemente,
        }

        /// <summary>
        /// These are static readonly, not const, so callers read the value at run time rather than
        /// compiling it in.
        /// </summary>
        public static readonly Int32 MAX_CAMPAGNES_OUVERTES = 2;

        public static readonly Int32 NONAPUREMENT_JOURDECLARATION = 10;

        public enum TypeEditionDRMEnum
        {
            [EnumValueDescription("Provisoire", "Provisoire")]
            [EnumMember()]
            Provisoire = 0,

            [EnumValueDescription("Définitive", "Definitive")]
            [EnumMember()]
            Definitive = 1,
            [EnumValueDescription("SeulVins", "SeulVins")]
            SeulVins,
            // No file shows these members' codes: their names stand as their codes.
            [EnumValueDescription("Statistique", "Statistique")]
            Statistique,
            // other names the DRM print screen (part 005) gives the same members
            Definitif = Definitive, DRMDefinitive = Definitive, DeclarationProvisoire = Provisoire,
            // named by callers (part 005's DRM print screen); no file shows its code: the screen's default, nothing printed
            [EnumValueDescription("NonEditer", "NonEditer")]
            NonEditer = 100,
            // named by the Spanish customs register export: a draft (as Provisoire), and the edition of the values (its code no file shows)
            Brouillon = Provisoire,
            [EnumValueDescription("Valeurs", "Valeurs")]
            Valeurs = 101,
        }

        public enum SensEcritureDRM
        {
            [EnumValueDescription("Entree", "E")]
            [EnumMember()]
            Entree = 0,

            [EnumValueDescription("Sortie", "S")]
            [EnumMember()]
            Sortie = 1
        }

        /// <summary>
        /// Flags selecting which prints to produce. It has no member for zero, so an empty
        /// selection has no name.
        /// </summary>
        [DataContract]
        [Flags()]
        public enum ImpressionsDRMEnum
        {
            [EnumMember]
            BalanceFrance = 1,

            [EnumMember]
            BalanceInterprofEspagne = 2,

            [EnumMember]
            BalanceImpotEspagne = 4,

            [EnumMember]
            ListeDAADSA = 8,

            [EnumMember]
            ANIVIN = 16,

            [EnumMember]
            RegistreES = 32,

            [EnumMember]
            DAI = 64,

            [EnumMember]
            JustifStockES = 128,

            [EnumMember]
            JustifMvtES = 256,

            [EnumMember]
            JustifStockCapsuleES = 512,

            [EnumMember]
            JustifMvtCapsuleES = 1024,

            [EnumMember]
            AideDRMDemat = 2048,
            [EnumMember]
            [EnumValueDescription("BalanceDouane", "BalanceDouane")]
            BalanceDouane,
            [EnumMember]
            [EnumValueDescription("BalanceDéclarant", "BalanceDéclarant")]
            BalanceDéclarant,
            [EnumMember]
            [EnumValueDescription("BalanceDéclarantBalanceDouane", "BalanceDéclarantBalanceDouane")]
            BalanceDéclarantBalanceDouane,
            [EnumMember]
            [EnumValueDescription("DocumentCommercialDetail", "DocumentCommercialDetail")]
            DocumentCommercialDetail,
            [EnumMember]
            [EnumValueDescription("JustificatifES", "JustificatifES")]
            JustificatifES,
            [EnumMember]
            [EnumValueDescription("ListeBilan", "ListeBilan")]
            ListeBilan,
            [EnumMember]
            [EnumValueDescription("RapportoirPoire", "RapportoirPoire")]
            RapportoirPoire,
            [EnumMember]
            [EnumValueDescription("TSA", "TSA")]
            TSA,
            // named by callers; no file shows its code
            [EnumMember] DRM_ColCalculStockArticleGcComptaMat = 4096,
            [EnumMember] DRM_ColCalculStockCapsuleGcComptaMat = 8192,
            [EnumMember] DRM_ColMvtStockArticleGcComptaMat = 16384,
            [EnumMember] DRM_ColMvtStockCapsuleGcComptaMat = 32768,
            // other names the DRM print screen (part 005) gives the same members
            Impot_Espagne = BalanceImpotEspagne,
            // named by the regional settings entry; no file shows its code: the next free flag
            [EnumMember] [EnumValueDescription("Balance", "Balance")] Balance = 1 << 16,
        }

        /// <summary>
        /// Values are implicit, from 0 for VinTranquille up to 11 for PetillantRaisin. Insert new
        /// members only at the end.
        /// </summary>
        [DataContract]
        public enum ImpressionDRMInfoTypeVinEnum
        {
            [EnumMember]
            VinTranquille,

            [EnumMember]
            VinMousseux,

            [EnumMember]
            VinDouxNaturel,

            [EnumMember]
            Alcool,

            [EnumMember]
            ProduitIntermediaire,

            [EnumMember]
            CPH,

            [EnumMember]
            BiereInf28,

            [EnumMember]
            BiereSup28,

            [EnumMember]
            Rhum,

            [EnumMember]
            Poire,

            [EnumMember]
            Hydromel,

            [EnumMember]
            PetillantRaisin
        }

        /// <summary>
        /// The second description code is shorter than the member name for ListeDAADSA (LSTDAA).
        /// Nothing else in this enum makes that code unique.
        /// </summary>
        public enum IdentifiantImpressionPDFEnum
        {
            [EnumMember]
            [EnumValueDescription("DRM", "DRM")]
            DRM = 0,

            [EnumMember]
            [EnumValueDescription("ListeDAADSA", "LSTDAA")]
            ListeDAADSA = 1,

            [EnumMember]
            [EnumValueDescription("ANIVIN", "ANIVIN")]
            ANIVIN = 2,

            [EnumMember]
            [EnumValueDescription("DAI", "DAI")]
            DAI = 3,

            // named by the cellar register (015's SaisieRegistreCaveModule: the PDF of its definitive print); no file shows its code
            [EnumMember]
            [EnumValueDescription("RegistreCave", "REGCAVE")]
            RegistreCave = 4
        }

        public enum DRMLiquidationUIMotif
        {
            ReportInexistant,
            CorrectionReport,
            ChangementPeriodiciteAnnualisation,
            // named by callers (part 005's DRM liquidation entry); no file shows its code
            Correction,
            Report,
            Creation,
            RectificationDeclarationEntrante,
            // named by callers (part 005's DRM print screen); no file shows its code
            MiseAJourUnitaire,
        }

        /// <summary>
        /// The second codes begin with 1 to 4, so sorting on the code keeps stock and movement
        /// lines in this order.
        /// </summary>
        public enum NatureLigneDRMBalance
        {
            [EnumValueDescription("StkVin", "1STK")]
            [EnumMember()]
            StkVin,

            [EnumValueDescription("MvtVin", "2MVT")]
            [EnumMember()]
            MvtVin,

            [EnumValueDescription("StkVinBloque", "3BQSTK")]
            [EnumMember()]
            StkVinBloque,

            [EnumValueDescription("MvtVinBloque", "4BQMVT")]
            [EnumMember()]
            MvtVinBloque,
            [EnumValueDescription("ClotureCRD", "ClotureCRD")]
            ClotureCRD,
            [EnumValueDescription("DepotCRD", "DepotCRD")]
            DepotCRD,
            [EnumValueDescription("Ecriture", "Ecriture")]
            Ecriture,
            // e-declarations: the line natures the demat rules name; the files give no other code for them.
            [EnumValueDescription("Racine", "Racine")]
            [EnumMember()]
            Racine,
            [EnumValueDescription("Facture", "Facture")]
            [EnumMember()]
            Facture,
            [EnumValueDescription("SousTotal", "SousTotal")]
            [EnumMember()]
            SousTotal,
            [EnumValueDescription("Total", "Total")]
            [EnumMember()]
            Total,
            [EnumValueDescription("SousLie", "SousLie")]
            [EnumMember()]
            SousLie,
            [EnumValueDescription("Automatique", "Automatique")]
            [EnumMember()]
            Automatique,
            [EnumValueDescription("NonValeeNonMouvemente", "NonValeeNonMouvemente")]
            [EnumMember()]
            NonValeeNonMouvemente,
            [EnumValueDescription("Dontsortienregime", "Dontsortienregime")]
            [EnumMember()]
            Dontsortienregime,
            // No file shows these members' codes: their names stand as their codes.
            [EnumValueDescription("DroitSuspendu", "DroitSuspendu")]
            [EnumMember()]
            DroitSuspendu,
            [EnumValueDescription("StockInitial", "StockInitial")]
            [EnumMember()]
            StockInitial,
            [EnumValueDescription("Stock", "Stock")]
            [EnumMember()]
            Stock,
            [EnumValueDescription("EnCoursDestination", "EnCoursDestination")]
            [EnumMember()]
            EnCoursDestination,
            [EnumValueDescription("EnInstanceDAcquitt", "EnInstanceDAcquitt")]
            [EnumMember()]
            EnInstanceDAcquitt,
            [EnumValueDescription("ResultatCalcul", "ResultatCalcul")]
            [EnumMember()]
            ResultatCalcul,
            [EnumValueDescription("LigneMvt", "LigneMvt")]
            [EnumMember()]
            LigneMvt,
            [EnumValueDescription("LigneStockDepart", "LigneStockDepart")]
            [EnumMember()]
            LigneStockDepart,
            [EnumValueDescription("ArticleVinAlcool", "ArticleVinAlcool")]
            [EnumMember()]
            ArticleVinAlcool,
            [EnumValueDescription("StockEntreeVinAlc", "StockEntreeVinAlc")]
            [EnumMember()]
            StockEntreeVinAlc,
            [EnumValueDescription("LigneSortie", "LigneSortie")]
            [EnumMember()]
            LigneSortie,
            [EnumValueDescription("LigneEntree", "LigneEntree")]
            [EnumMember()]
            LigneEntree,
            // named by callers; no file shows its code
            [EnumValueDescription("Expedition", "Expedition")]
            [EnumMember()]
            Expedition,
            // named by the regional settings entry; no file shows their codes: their names stand as their codes, each the next free value
            [EnumMember] [EnumValueDescription("PRODUIT_INIT_MVT_INI", "PRODUIT_INIT_MVT_INI")] PRODUIT_INIT_MVT_INI = 28,
            [EnumMember] [EnumValueDescription("PRODUIT_INIT_INV", "PRODUIT_INIT_INV")] PRODUIT_INIT_INV = 29,
        }
    }
}
