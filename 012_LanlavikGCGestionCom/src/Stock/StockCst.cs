using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Every code here is a static readonly string, not a const. The values are read at run time,
    /// so they cannot be used as switch case labels or as attribute arguments. Code that compares
    /// movement, unit or state codes must match these strings exactly, including case and length.
    /// </summary>
    public static partial class StockCst
    {
        #region Constantes MvtStockNatureCode
        /// <summary>
        /// Constantes des nature de mouvement de stock
        /// Seul le code de la nature de mouvement est défini (la description est non persistée en base)
        /// </summary>
        public static class MvtStockNatureCode
        {
            /// <summary>Mouvement de récolte</summary>
            public static readonly string Recolte = "RECOL";
            
            /// <summary>Mouvement de réintégration</summary>
            public static readonly string Reintegration = "REINT";

            /// <summary>Mouvement de consommation produit oeno</summary>
            public static readonly string MvtProduitOeno = "PROOE";

            /// <summary>Mouvement de fontesucre</summary>
            public static readonly string FonteSucre = "FONSU";

            /// <summary>Mouvement de mutage</summary>
            public static readonly string Mutage = "MUTAG";

            /// <summary>Mouvement capsule achat</summary>
            public static readonly string CapsuleAchat = "CAPAC";

            /// <summary>Mouvement capsule destruction</summary>
            public static readonly string CapsuleDestru = "CAPDE";

            /// <summary>Mouvement de mise en bouteille</summary>
            public static readonly string MiseEnBouteille = "EMBOU";

            /// <summary>Mouvement de réparation cuvée</summary>
            public static readonly string MvtCuvee = "CUVEE";

            /// <summary>Mouvement de dégustation fam autoconso</summary>
            public static readonly string DegustFam = "DEGUS";

            /// <summary>Mouvement habillage</summary>
            public static readonly string Habillage = "HABIL";

            /// <summary>Mouvement de chaptalisation</summary>
            public static readonly string Chaptalisation = "CHAPT";

            /// <summary>Mouvement d'achat de sucre</summary>
            public static readonly string AchatSucre = "ACHSU";

            /// <summary>Mouvement de déconditionnement en BT</summary>
            public static readonly string DecondiBt = "DECBT";

            /// <summary>Mouvement de perte</summary>
            public static readonly string Perte = "PERTE";

            /// <summary>Mouvement de fabrication produits dérivés</summary>
            public static readonly string Fabrication = "FABRI";

            /// <summary>Mouvement d'achat</summary>
            public static readonly string AchatAutreArticle = "ACHAA";

            /// <summary>Mouvement de travail a façon</summary>
            public static readonly string TravailAFacon = "TRAAF";

            /// <summary>Mouvement de destruction ou correction de volume/stock</summary>
            public static readonly string DeclassementRepli = "DECRE";

            /// <summary>Mouvement d'entrée ou sortie divers</summary>
            public static readonly string MvtDivers = "MVTDI";

            /// <summary>Mouvement d'achat pour stock issue d'un document de type Achat</summary>
            public static readonly string DocAchat = "DOCAC";

            /// <summary>Mouvement de vente pour stock issue d'un document de type Vente</summary>
            public static readonly string DocVente = "DOCVT";

            /// <summary>Mouvement de transfert entre 2 dépôts issue d'un BT ( NatureConfiguree.Corresp.idFonctionnalite="IMTRF" )</summary>
            public static readonly string DocTrfDepot = "TRFDP";

            /// <summary>Mouvement d'inventaire</summary>
            public static readonly string Inventaire = "INV";

            /// <summary>Mouvement de perte de lies</summary>
            public static readonly string PerteLies = "LIES";

            /// <summary>Mouvement de coupage (sortie)</summary>
            public static readonly string Coupage = "COUPA";

            /// <summary>Mouvement de distillerie</summary>
            public static readonly string Distillerie = "DISPD";

            /// <summary>Mouvement de degorgement en prestation</summary>
            public static readonly string Degorgement = "DEGOR";

            /// <summary>Mouvement de transfert en commercialisable</summary>
            public static readonly string TransfertCommercialisable = "TRCOM";

            /// <summary>Mouvement de reconditionnement</summary>
            public static readonly string Reconditionnement = "RECON";

            /// <summary>Mouvement d'achat à 5% en prestation</summary>
            public static readonly string AchatCinqPourcent = "ACHA5";

            /// <summary>Mouvement de réintégration COOPé</summary>
            public static readonly string ReintégrationCooperative = "RECOO";
        }

        #endregion

        /// <summary>
        /// Constantes des sens de mouvement de stock
        /// </summary>
        public static class MvtStockSensCode
        {
            #region Variables

            /// <summary>Sens entrée</summary>
            public static readonly string Entree = "E";

            /// <summary>Sens sortie</summary>
            public static readonly string Sortie = "S";

            #endregion
        }

        #region Constantes UniteStockCode

        /// <summary>
        /// Constantes des unités de stock
        /// Seul le code de l'unité de stock est défini (le libellé est non persisté en base)
        /// </summary>
        public static class UniteStockCode
        {
            #region Variables

            /// <summary>Unité quantité 1</summary>
            public static readonly string Quantite = "Q1";

            /// <summary>Unité en volume</summary>
            public static readonly string Volume = "VO";

            /// <summary>Unité en kilogramme</summary>
            public static readonly string KG = "KG";

            /// <summary>Unité en colis</summary>
            public static readonly string Colis = "CO";

            /// <summary>Unité quantité 2</summary>
            public static readonly string Quantite2 = "Q2";

            /// <summary>Unité en durée</summary>
            public static readonly string Durée = "DU";

            /// <summary>Unité en équivalent 75</summary>
            public static readonly string Equivalent75 = "EQ";

            /// <summary>Unité en surface</summary>
            public static readonly string Surface = "SU";
            #endregion
        }

        #endregion
        #region TypePrestation
        /// <summary>
        /// Type de prestation en mouvement
        /// </summary>
        public static class TypePrestation
        {
            /// <summary>Elaboration</summary>
            public static readonly string Elaboration = "Elabo";

            /// <summary>Distillation</summary>
            public static readonly string Distillation = "Disti";

            /// <summary>Embouteillage</summary>
            public static readonly string Embouteillage = "Embou";

            /// <summary>Autre</summary>
            public static readonly string Autre = "Autre";

            /// <summary>PrestationTiers</summary>
            public static readonly string PrestationTiers = "Tiers";

            /// <summary>RéintégrationCooperative</summary>
            public static readonly string ReintegrationCooperative = "Recoo";
        }

        #endregion

        #region AppositionModeCode
        /// <summary>
        /// Constantes des modes d'apposition
        /// </summary>
        public static class AppositionModeCode
        {
            /// <summary>Apposition mode CRD</summary>
            public static readonly string CRD = "C";

            /// <summary>Apposition mode neutres</summary>
            public static readonly string Neutre = "N";

            /// <summary>Apposition mode sans apposition</summary>
            public static readonly string SansApposition = "S";
        }
        #endregion AppositionModeCode


        #region RegCaveINAOAppellation
        /// <summary>
        /// Regroupe les constantes de code d'appellations.
        /// </summary>
        public static class RegCaveINAOAppellation
        {
            /// <summary>Code de l'appellation correspondant à la catégorie Champagne.</summary>
            public static readonly string Champagne = "CHAMPAGNE";

            /// <summary>Code de l'appellation correspondant à la catégorie Coteaux Champenois.</summary>
            public static readonly string CoteauxChampenois = "COTEAUX CHAMPENOIS";

            /// <summary>Code de l'appellation correspondant à la catégorie Rosé des Riceys.</summary>
            public static readonly string RoseRiceys = "ROSE DES RICEYS";
        }
        #endregion

        #region CorrespFonctionnalité

        /// <summary>
        /// Regroupe les constantes de fonctionnalité associées aux correspondances.
        /// </summary>
        public static class CorrespFonctionnalite
        {

            /// <summary>Fonctionnalité du registre de cave</summary>
            public static readonly string RegistreCave = "VITAR";
        }

        #endregion

        #region Lot_cst
        /// <summary>
        /// Constantes des codes lots
        /// </summary>
        public static class CodeLot_cst
        {
            /// <summary>Code lot spécial Sans indication</summary>
            public static readonly string SansIndication = "SANS_INDIC";

            /// <summary>Code lot spécial Commercial Europe</summary>
            public static readonly string Commerc = "COMMERC";
        }
        #endregion

        #region NbDecimalesSignificatif
        /// <summary>
        /// Constantes des nombres de décimales significatives
        /// </summary>
        public static class NbDecimalesSignificatif
        {
            #region Constantes de type int

            /// <summary>Alcool fort</summary>
            public static readonly int AlcoolFort = 6;

            #endregion
        }
        #endregion NbDecimalesSignificatif

        #region EtatSynchroMvtStock
        /// <summary>
        /// Constantes d'état de synchronisation
        /// </summary>
        public static class EtatSynchroMvtStock
        {
            /// <summary>Etat synchronisation, synchronisé.</summary>
            public static readonly string Sync = "SYNC";

            /// <summary>Etat synchronisation, non synchronisé.</summary>
            public static readonly string NSync = "NSYNC";

            /// <summary>Etat synchronisation, à synchroniser.</summary>
            public static readonly string ASync = "ASYNC";
        }
        #endregion

        #region AchatAutreArticleTypeAchatEnum
        /// <summary>
        /// écran de mvt stock division, type de fabrication pour divers
        /// </summary>
        [EnumDescription("GestionCom.Stock.SaisieAchatAutreArticleForm")]
        public enum AchatAutreArticleTypeAchatEnum
        {
            /// <summary>
            /// Achat
            /// </summary>
            [EnumValueDescription("TypeAchatAchat", Lanlavik.Resources.ResourcesSource.Gamma, "ACHAT")]
            Achat,
            /// <summary>
            /// Retour
            /// </summary>
            [EnumValueDescription("TypeAchatRetour", Lanlavik.Resources.ResourcesSource.Gamma, "RETOU")]
            Retour,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("TransfertChai", "TransfertChai")] TransfertChai,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Entree", "Entree")] Entree,
            [EnumValueDescription("Sortie", "Sortie")] Sortie,
            // named by the other-article purchase entry (015): a purchase return, as Retour (the label it shows is the return's), and the type of
            // a new purchase; no file shows the latter's code: its name stands as its code, the next free value
            RetourAchat = Retour,
            [EnumValueDescription("Ttc", "Ttc")] Ttc = 5,
        }
        #endregion AchatAutreArticleTypeAchatEnum

        #region AvecSelectionEnum
        /// <summary>
        /// Enumeration de selection dans la fenetre d'edition des données du journal du stock
        /// </summary>
        [System.Flags]
        public enum AvecSelectionEnum
        {
            /// <summary>Sens de mouvement</summary>
            [EnumMember]
            SensMvt = 1,
            /// <summary>Document de vente</summary>
            [EnumMember]
            DocVente = 2,
            /// <summary>Document d'achat</summary>
            [EnumMember]
            DocAchat = 4,
            // Appended: no file shows its value (ImpressionStockRules reads it); the next flag.
            [EnumMember]
            AvecTypeChgamtOigCommercialisation = 8,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumMember] AvecSelectionDocAchateHorsRCAAutonome,
            [EnumMember] AvecSelectionDocVenteHorsRCAAutonome,
            [EnumMember] AvecSelectionSensMvt,
            // named by the advanced stock print (015's ImpressionStockAvanceeModule): the selections it sets from its movement-direction, sales and purchase choices
            AvecCuvee = SensMvt,
            AvecDocVente = DocVente,
            AvecDocAchat = DocAchat,
        }
        #endregion AvecSelectionEnum

        #region CalculStockUniteEnum
        /// <summary>
        /// The members take implicit values 0 to 3 in declaration order. Moving or inserting a
        /// member changes the number behind the existing names.
        /// </summary>
        public enum CalculStockUniteEnum
        {
            /// <summary>
            /// en HL
            /// </summary>
            Hl,
            /// <summary>
            /// en equivalent75 (ie*2d5 /75)
            /// </summary>
            Eq75,
            /// <summary>
            /// en Lalcpur (ie*2d5)
            /// </summary>
            LAlcPur,
            /// <summary>
            /// en L (ie*2d5 /100)
            /// </summary>
            L
        }
        #endregion CalculStockUniteEnum
        #region ChangementOptionStockEtPMP
        /// <summary>
        /// Service des changements sur le stock
        /// </summary>
        public enum ChangementOptionStockEtPMP
        {
            /// <summary>Actionvation de la valorisation des stocks.</summary>
            ActivationValorisation,
            /// <summary>Désactivation de la valorisation des stocks.</summary>
            DesactivationValorisation,
            /// <summary>Activation du stock par état fiscal</summary>
            ActivationStockParEtatFiscal,
            /// <summary>Activation du stock par cuvée</summary>
            ActivationStockParCuvee,
            /// <summary>Activation du stock par millesime</summary>
            ActivationStockMillesime,
            /// <summary>Dèsactivation du stock par état fiscal</summary>
            DesactivationStockParEtatFiscal,
            /// <summary>Dèsactivation du stock par cuvée</summary>
            DesactivationStockParCuvee,
            /// <summary>Dèsactivation stock par millesime</summary>
            DesactivationStockMillesime,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            ActivationPMPAAvecValorisationStock,
            ActivationPMPASansValorisationStock,
            AnnulationOptionStockPMP,
            MiseEnPlacePMPStockMagasin,
            MiseEnPlacePMPStockMethodeFiscale,
            ValidationOptionStockPMP,
            // named by callers; no file shows its code
            PasDeChangementOption,
            PasDeChangementOptionStock,
        }
        #endregion ChangementOptionStockEtPMP

        #region ChoixLibelleEditionEnum
        /// <summary>
        /// Code is set to 0 and the others follow as 1 and 2. Each member also carries a short code
        /// (CODE, LIB, COLIB) in its description attribute.
        /// </summary>
        public enum ChoixLibelleEditionEnum
        {
            /// <summary>Le code seulement dans l'edition</summary>
            [EnumValueDescription("Code", "CODE")]
            Code = 0,
            /// <summary>Le libellé seulement dans l'édition</summary>
            [EnumValueDescription("Libelle", "LIB")]
            Libelle,
            /// <summary>Le code et le libellé dans l'edition</summary>
            [EnumValueDescription("CodeLibelle", "COLIB")]
            CodeLibelle,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("CommercialEtTechnique", "CommercialEtTechnique")]
            CommercialEtTechnique,
            [EnumValueDescription("Commercial", "Commercial")]
            Commercial,
            [EnumValueDescription("Technique", "Technique")]
            Technique,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Court", "Court")] Court,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("CodeSeul", "CodeSeul")] CodeSeul,
            [EnumValueDescription("LibelleCourt", "LibelleCourt")] LibelleCourt,
        }
        #endregion ChoixLibelleEditionEnum

        #region ChoixMvtComptaMatEnum
        /// <summary>
        /// Implicit values 0 to 2. ToutesSorties covers every exit, while the other two keep only
        /// the CRD exits or leave them out.
        /// </summary>
        public enum ChoixMvtComptaMatEnum
        {
            /// <summary>Ciontient toutes sorties</summary>
            ToutesSorties,
            /// <summary>Eclussivement des mvts de CRD sortie</summary>
            CRDUniquement,
            /// <summary>Ne contient pas les mvts de CRD sortie</summary>
            SansCRD,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            Enlevement,
            PlatEtLoge,
            TotalRegistreCave,
            // The cellar register screen (015's SaisieRegistreCaveModule) names the three choices of exits by these codes:
            // the same values as the members above.
            /// <summary>Toutes sorties.</summary>
            TOUS = ToutesSorties,
            /// <summary>Sorties de CRD uniquement.</summary>
            CRDUNIQUEMENT = CRDUniquement,
            /// <summary>Sans les sorties de CRD.</summary>
            SSCRD = SansCRD,
        }
        #endregion ChoixMvtComptaMatEnum

        #region CritereConsolidationCalculStock
        /// <summary>
        /// Flags enum whose members are distinct powers of two, from 1 (Societe) to 1024
        /// (CondiProduit). Tout is declared first but may refer to later members. Its sum is
        /// 1+2+4+8+16+32+64+128+256+512+1024 = 2047, the same as OR-ing them all, because no two
        /// members share a bit. A new criterion must take an unused power of two, such as 2048, and
        /// must also be added to Tout. Otherwise Tout leaves it out, or '+' on a shared bit gives a
        /// wrong value.
        /// </summary>
        [System.Flags]
        public enum CritereConsolidationCalculStock
        {
            /// <summary>Consolide tous les critères</summary>
            Tout = Produit + Depot + Emplacement + Societe + Lot + EtatFiscal + UniteStock + DetentionDroit + Millesime + Cuvee + CondiProduit,
            /// <summary>Consolide sur le critère produit</summary>
            Produit = 8,
            /// <summary>Consolide sur le critère unité de stock</summary>
            UniteStock = 16,
            /// <summary>Consolide sur le critère état fiscal</summary>
            EtatFiscal = 32,
            /// <summary>Consolide sur le critère détention de droit</summary>
            DetentionDroit = 64,
            /// <summary>Consolide sur le critère lot</summary>
            Lot = 128,
            /// <summary>Consolide sur le critère millesime</summary>
            Millesime = 256,
            /// <summary>Consolide sur le critère cuvée</summary>
            Cuvee = 512,
            /// <summary>Consolide sur le critère conditionnement de produit</summary>
            CondiProduit = 1024,
            /// <summary>Consolide sur le critère de dépôt (ie accès au stock par établissement. Redondance avec stock par emplacement)</summary>
            Depot = 2,
            /// <summary>Consolide sur le critère de lieu physique de stockage</summary>
            Emplacement = 4,
            /// <summary>Consolide sur le critère de société (ie accès au stock par établissement. Redondance avec stock par dépot)</summary>
            Societe = 1,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            FiltreCondiProduitId,
            FiltreCuveeId,
            FiltreDepotId,
            FiltreDetentionDroitId,
            FiltreEmplacementId,
            FiltreEtatFiscalLogeId,
            FiltreLotId,
            FiltreMillesimeId,
            FiltreProduitiId,
            FiltreSocieteId,
            FiltreUniteStockId,
            // named by callers; no file shows its code
            ProduitMillesimeTypeCommercialisation,
        }
        #endregion CritereConsolidationCalculStock

        #region DegustFamTypeSortie
        /// <summary>
        /// Type de mouvement de sortie pour la saisie de mouvement de dégustation famille
        /// </summary>
        [EnumDescription("GestionCom.Stock.SaisieDegustFamForm")]
        public enum DegustFamTypeSortie
        {
            /// <summary>Mvt de consom. famille</summary>
            [EnumValueDescription("ConsoFam", Lanlavik.Resources.ResourcesSource.Gamma, "COFAM")]
            ConsoFam,
            /// <summary>Mvt de dégustation</summary>
            [EnumValueDescription("Degust", Lanlavik.Resources.ResourcesSource.Gamma, "DEGUS")]
            Degustation,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("ProduitFini", "ProduitFini")]
            ProduitFini,
            [EnumValueDescription("MatiereSeche", "MatiereSeche")]
            MatiereSeche,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Degust", "Degust")] Degust,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Couvreur", "Couvreur")] Couvreur,
            // named by the family tasting entry (015); no file shows their codes: their names stand as their codes, the next free values
            [EnumMember] [EnumValueDescription("ConsommationMaison", "ConsommationMaison")] ConsommationMaison = 6,
            [EnumMember] [EnumValueDescription("DegustationProduits", "DegustationProduits")] DegustationProduits = 7,
            [EnumMember] [EnumValueDescription("VERRE", "VERRE")] VERRE = 8,
        }
        #endregion DegustFamTypeSortie

        #region EditionJournalStockAvanceTypeSelection
        /// <summary>
        /// Type d'édition du journal du stock avancée
        /// </summary>
        public enum EditionJournalStockAvanceTypeSelection
        {
            /// <summary>Selection</summary>
            Inclure = 0,
            /// <summary>Exclusion</summary>
            Exclure,
            // Appended: no file shows its value (ImpressionStockRules reads it).
            EditionStandard,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            Aucun,
            DocVenteHorRCAAutonome,
            Mouvement,
            SelectionNon,
            SelectionOui,
            Tout,
            // named by callers (the stock print generator); no file shows its code
            JStockAvec, UnParCategorieParAge,
            // named by the advanced stock print (015's ImpressionStockAvanceeModule): the inclusion of a whole selection, as Inclure
            ToutInclure = Inclure,
        }
        #endregion EditionJournalStockAvanceTypeSelection

        #region EtatOrdreFabrication
        /// <summary>
        /// Etats possibles pour l'ordre de fabrication
        /// </summary>
        [EnumDescription("GestionCom.Stock.SaisieOrdreFabricationForm")]
        [DataContract]
        public enum EtatOrdreFabrication
        {
            /// <summary>Prévu</summary>
            [EnumValueDescription("Prevu", Lanlavik.Resources.ResourcesSource.Gamma, "PREVU")]
            [EnumMember]
            Prevu,
            /// <summary>En cours</summary>
            [EnumValueDescription("EnCours", Lanlavik.Resources.ResourcesSource.Gamma, "ENCOU")]
            [EnumMember]
            EnCours,
            /// <summary>Réalisé</summary>
            [EnumValueDescription("Realise", Lanlavik.Resources.ResourcesSource.Gamma, "REALI")]
            [EnumMember]
            Realise,
            // named by callers; no file shows its code
            [EnumValueDescription("Terminee", "Terminee")] [EnumMember] Terminee,
            [EnumValueDescription("TotalementRealise", "TotalementRealise")] [EnumMember] TotalementRealise,
            Cloture,
        }
        #endregion EtatOrdreFabrication

        #region EtatRecalculPmpa
        /// <summary>
        /// Enumeration des états de recalulm du pmpa
        /// </summary>
        [EnumDescription("ReferenceResources.GCGestCom.EtatRecalculPMPA")]
        public enum EtatRecalculPmpa
        {
            /// <summary>
            /// Aucun
            /// </summary>
            [EnumValueDescription("AUCUN", 0)]
            Aucun,

            /// <summary>
            /// Le jour actuel
            /// </summary>
            [EnumValueDescription("JOURACTUEL", 2)]
            JourActuel,

            /// <summary>
            /// Un nouvel enregistremenent
            /// </summary>
            [EnumValueDescription("NOUVELENREG", 3)]
            NouvelEnreg,

            /// <summary>
            /// Le jour actuel valo encours
            /// </summary>
            [EnumValueDescription("JOURACTUELVALOENCOURS", 5)]
            JourActuelValoEnCours,

            /// <summary>
            /// Un nouvel enregistrement valo encours
            /// </summary>
            [EnumValueDescription("NOUVEAUVALOENCOURS", 6)]
            NouvelEnregValoEnCours,

            /// <summary>
            /// Le jour actuel et valo modifiée
            /// </summary>
            [EnumValueDescription("JOURACTUELVALOMODIFIE", 8)]
            JourActuelValoModifie,

            /// <summary>
            /// Nouvel enregistrmeent valo modifiée
            /// </summary>
            [EnumValueDescription("NOUVEAUVALOMODIFIE", 9)]
            NouvelEnregValoModifie,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Calculee", "Calculee")] Calculee,
            [EnumValueDescription("Modifiee", "Modifiee")] Modifiee,
            [EnumValueDescription("ReMontee", "ReMontee")] ReMontee,
            [EnumValueDescription("SaisieModifiee", "SaisieModifiee")] SaisieModifiee,
        }
        #endregion EtatRecalculPmpa

        #region IEnteteMvtSaisie
        /// <summary>
        /// Enumeration des boutons enteteMvtGrilleGenerique 
        /// </summary>
        public enum IEnteteMvtSaisie
        {
            /// <summary>
            /// Capsuleachat 
            /// </summary>
            CapsuleAchat,
            /// <summary>
            /// Capsulestructuré 
            /// </summary>
            CapsuleDestru,
            /// <summary>
            /// Récolte (RECOL)
            /// </summary>
            Recolte,
            /// <summary>
            /// Réparation cuvée
            /// </summary>
            MvtCuvee,
            /// <summary>
            /// Degustation
            /// </summary>
            DegustFam,
            /// <summary>
            /// Chaptalisation (CHAPT))
            /// </summary>
            Chaptalisation,
            /// <summary>
            /// Achat de sucre
            /// </summary>
            AchatSucre,
            /// <summary>
            /// Mutage
            /// </summary>
            Mutage,
            /// <summary>
            /// Déconditionnement Bouteilles
            /// </summary>
            DecondiBt,
            /// <summary>
            /// Fabrication de produit dérivé
            /// </summary>
            Fabrication,
            /// <summary>
            /// Achat d'un article non vin-alcool
            /// </summary>
            AchatAutreArticle,
            /// <summary>
            /// Perte (PERTE))
            /// </summary>
            Perte,
            /// <summary>
            /// Travail à façon
            /// </summary>
            TravailAFacon,
            /// <summary>
            /// Repli ou declas
            /// </summary>
            DeclassementRepli,
            /// <summary>
            /// MvtDivers
            /// </summary>
            MvtDivers,
            /// <summary>
            /// Mise en BT = Devoilement
            /// </summary>
            MiseBt,
            /// <summary>
            /// Vignette
            /// </summary>
            Habillage,
            /// <summary>
            /// Soit mise en acquit soit apurement de l'acquit
            /// </summary>
            TitreMouvement,
            /// <summary>
            /// Sortie autre dépot pour coupage
            /// </summary>
            Coupage,
            /// <summary>
            /// Sortie autre dépot pour distillerie
            /// </summary>
            Distillerie,
            /// <summary>
            /// Réintegration (REINT)
            /// </summary>
            Reintegration,
            /// <summary>
            /// Mouvement de consommation produit Oeno
            /// </summary>
            MvtProduitOeno,
            /// <summary>
            /// FonteSucre= Saisie de réception car retour de presta
            /// </summary>
            FonteSucre,
            /// <summary>
            /// Mouvement de dégorgement
            /// </summary>
            Degorgement,
            /// <summary>
            /// Saisie achat à 5%
            /// </summary>
            AchatCinqPourcent,

            /// <summary>
            /// Pour la saisie de document de vente sur le registre de cave
            /// Spécifique CC: la saisie d'apposition sur la historique du lot est directement liée à la saisie de doc de vente
            /// Cette page gère le type capsule destru, type mouvement de chgmt à l'aide du mouvement avec  option "Vente" plus 
            /// dépot plus  client plus article auto capsule plus produit tiers plus quantité 
            /// </summary>
            RegistreCaveVente,
            /// <summary>
            /// Pour la module de reconditionnement
            /// </summary>
            Reconditionnement,
            /// <summary>
            /// Réintégration coopérative
            /// </summary>
            ReintegrationCooperative,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            AchatCapsules,
            DeclaRepli,
            Decondition,
            Degust,
            DestructionCapsules,
            Habill,
            MvtgpMenu,
            MvtgpReceptionBRUTDeg,
            MvtgpentreeBrD,
            TitreMvt,
            TravailAFaconReintegration,
            VenteRegistreCave,
            // named by callers (the stock print generator); no file shows its code; the others stand for the entry of the same movement
            EnteteMvtDocVente, EnteteMvtAchat = CapsuleAchat, EnteteMvtDestruction = CapsuleDestru, EnteteMvtRecolte = Recolte, EnteteMvtCuveeArrivee = MvtCuvee, EnteteMvtDegustConsoFamille = DegustFam, EnteteMvtChaptalisation = Chaptalisation, EnteteMvtAchatSucre = AchatSucre, EnteteMvtDecondiBt = DecondiBt, EnteteMvtFabrication = Fabrication, EnteteMvtTravailAFaon = TravailAFacon, EnteteMvtReintegration = ReintegrationCooperative, EnteteMvtMvtDivers = MvtDivers, EnteteMvtMiseBt = MiseBt, EnteteMvtHabillage = Habillage, EnteteMvtDeclaration = DeclassementRepli, EnteteMvtPerte = Perte, EnteteMvtAutreAchat = AchatAutreArticle, EnteteMvtCoupage = Coupage, EnteteMvtDistillerie = Distillerie, EnteteMvtReintDEA = Reintegration, EnteteMvtOeno = MvtProduitOeno, EnteteMvtFonteSucre = FonteSucre, EnteteMvtDegorgement = Degorgement, EnteteMvtMutage = Mutage, EnteteMvtReconditionnement = Reconditionnement, EnteteMvtAchatCinqPourcent = AchatCinqPourcent,
            // named by the capsule-destruction entry (015): the entry of the same movement
            SaisieCapsuleDestruction = CapsuleDestru,
            // named by the stock entries (015: oenological products, reconditioning, 5% purchase): the entry of the same movement
            SaisieMvtProduitOeno = MvtProduitOeno, SaisieReconditionnement = Reconditionnement, SaisieMvtStockAchatCinqPourcent = AchatCinqPourcent,
            // named by the re-entry entry (015): the entry of the same movement (the re-entry voucher)
            BonReintegration = Reintegration,
            // named by the family tasting entry (015): the entry of the same movement
            DegustationFamille = DegustFam,
            // named by the miscellaneous movements entry (015): the entry of the same movement
            Divers = MvtDivers,
            // named by the disgorging entry (015: its navigation list and its entry type): the entry of the disgorging movement
            FabricationAutomatiqueEffervescents = Degorgement,
            // named by the bottling screen (015): the entry of the same movement
            MiseBouteilles = MiseBt,
        }
        #endregion

        #region ImpressionStockExclusionStockFinZero
        /// <summary>
        /// Implicit values 0 to 2: Aucune keeps every zero stock, ExcepteSiMouvementPeriode keeps a
        /// zero stock only if it moved during the period, and Tous drops every zero stock.
        /// </summary>
        public enum ImpressionStockExclusionStockFinZero
        {
            /// <summary>Pas d'exclusion</summary>
            Aucune,
            /// <summary>Exclusion sauf si mouvements période</summary>
            ExcepteSiMouvementPeriode,
            /// <summary>Exclusion de tous les stocks à 0</summary>
            Tous,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            Exclure,
            NeGarderQueLesMouvements,
            // named by callers (the stock print generator); no file shows its code
            Oui, Non,
        }
        #endregion ImpressionStockExclusionStockFinZero

        #region ImpressionStockTriNotionEnum
        /// <summary>
        /// Enumération des notions de tri pour l'édition du stock
        /// </summary>
        [DataContract]
        public enum ImpressionStockTriNotionEnum
        {
            /// <summary>Article provisoire ou normal</summary>
            [EnumValueDescription("Provisoire", "PROVI")]
            [EnumMember]
            Provisoire,
            /// <summary>Agrégation article autre</summary>
            [EnumValueDescription("FamilleAutreArt", "FAMAR")]
            [EnumMember]
            FamilleAutreArt,
            /// <summary>Agrégation article VinAlc</summary>
            [EnumValueDescription("FamilleVA", "FAMVA")]
            [EnumMember]
            FamilleVA,
            /// <summary>Millesime article</summary>
            [EnumValueDescription("Millesime", "MILLE")]
            [EnumMember]
            Millesime,
            /// <summary>Code conditionnement article</summary>
            [EnumValueDescription("Conditionnement", "CONDI")]
            [EnumMember]
            Conditionnement,
            /// <summary>Appellation contrôlée de l'article</summary>
            [EnumValueDescription("Cuvee", "CUVEE")]
            [EnumMember]
            Cuvee,
            /// <summary>Critère article 1</summary>
            [EnumValueDescription("Car1", "CAR1")]
            [EnumMember]
            Car1,
            /// <summary>Critère article 2</summary>
            [EnumValueDescription("Car2", "CAR2")]
            [EnumMember]
            Car2,
            /// <summary>Critère article 3</summary>
            [EnumValueDescription("Car3", "CAR3")]
            [EnumMember]
            Car3,
            /// <summary>Critère article 4</summary>
            [EnumValueDescription("Car4", "CAR4")]
            [EnumMember]
            Car4,
            /// <summary>Critère article 5</summary>
            [EnumValueDescription("Car5", "CAR5")]
            [EnumMember]
            Car5,
            /// <summary>Critère article 6</summary>
            [EnumValueDescription("Car6", "CAR6")]
            [EnumMember]
            Car6,
            /// <summary>Critère article 7</summary>
            [EnumValueDescription("Car7", "CAR7")]
            [EnumMember]
            Car7,
            /// <summary>Critère article 8</summary>
            [EnumValueDescription("Car8", "CAR8")]
            [EnumMember]
            Car8,
            /// <summary>Critère article 9</summary>
            [EnumValueDescription("Car9", "CAR9")]
            [EnumMember]
            Car9,
            /// <summary>Le code article</summary>
            [EnumValueDescription("Article", "ARTIC")]
            [EnumMember]
            Article,
            /// <summary>Le code dépôt</summary>
            [EnumValueDescription("Depot", "DEPOT")]
            [EnumMember]
            Depot,
            // No file shows the codes of the members below (the stock printout DALs read them): their names stand as their codes.
            [EnumValueDescription("ParFam", "ParFam")]
            [EnumMember]
            ParFam,
            [EnumValueDescription("ParVinAlc", "ParVinAlc")]
            [EnumMember]
            ParVinAlc,
            [EnumValueDescription("ParDesignation", "ParDesignation")]
            [EnumMember]
            ParDesignation,
            [EnumValueDescription("ParINAOAppel", "ParINAOAppel")]
            [EnumMember]
            ParINAOAppel,
            [EnumValueDescription("ParINAODenomination", "ParINAODenomination")]
            [EnumMember]
            ParINAODenomination,
            [EnumValueDescription("ParRefArticleCli", "ParRefArticleCli")]
            [EnumMember]
            ParRefArticleCli,
            [EnumValueDescription("ParVolumeProduit", "ParVolumeProduit")]
            [EnumMember]
            ParVolumeProduit,
            [EnumValueDescription("ParCarac1", "ParCarac1")]
            [EnumMember]
            ParCarac1,
            [EnumValueDescription("ParCarac2", "ParCarac2")]
            [EnumMember]
            ParCarac2,
            [EnumValueDescription("ParCarac3", "ParCarac3")]
            [EnumMember]
            ParCarac3,
            [EnumValueDescription("ParCarac4", "ParCarac4")]
            [EnumMember]
            ParCarac4,
            [EnumValueDescription("ParCouleur", "ParCouleur")]
            [EnumMember]
            ParCouleur,
            [EnumValueDescription("ParMillesime", "ParMillesime")]
            [EnumMember]
            ParMillesime,
            [EnumValueDescription("ParCuvee", "ParCuvee")]
            [EnumMember]
            ParCuvee,
            [EnumValueDescription("ParDepotLib", "ParDepotLib")]
            [EnumMember]
            ParDepotLib,
            [EnumValueDescription("Marquage", "Marquage")]
            [EnumMember]
            Marquage,
            [EnumValueDescription("Condi", "Condi")]
            [EnumMember]
            Condi,
            [EnumValueDescription("StockTriProduit", "StockTriProduit")]
            [EnumMember]
            StockTriProduit,
            [EnumValueDescription("StockTriFamillePdt", "StockTriFamillePdt")]
            [EnumMember]
            StockTriFamillePdt,
            [EnumValueDescription("StockTriDepot", "StockTriDepot")]
            [EnumMember]
            StockTriDepot,
            [EnumValueDescription("StockTriMillesime", "StockTriMillesime")]
            [EnumMember]
            StockTriMillesime,
            [EnumValueDescription("StockTriConditionnement", "StockTriConditionnement")]
            [EnumMember]
            StockTriConditionnement,
            [EnumValueDescription("StockTriCuvee", "StockTriCuvee")]
            [EnumMember]
            StockTriCuvee,
            [EnumValueDescription("StockTriVehicule", "StockTriVehicule")]
            [EnumMember]
            StockTriVehicule,
            [EnumValueDescription("StockTriCar1", "StockTriCar1")]
            [EnumMember]
            StockTriCar1,
            [EnumValueDescription("StockTriCar2", "StockTriCar2")]
            [EnumMember]
            StockTriCar2,
            [EnumValueDescription("StockTriCar3", "StockTriCar3")]
            [EnumMember]
            StockTriCar3,
            [EnumValueDescription("StockTriCar4", "StockTriCar4")]
            [EnumMember]
            StockTriCar4,
            [EnumValueDescription("StockTriCar5", "StockTriCar5")]
            [EnumMember]
            StockTriCar5,
            [EnumValueDescription("StockTriCar6", "StockTriCar6")]
            [EnumMember]
            StockTriCar6,
            [EnumValueDescription("StockTriCar7", "StockTriCar7")]
            [EnumMember]
            StockTriCar7,
            [EnumValueDescription("StockTriCar8", "StockTriCar8")]
            [EnumMember]
            StockTriCar8,
            [EnumValueDescription("StockTriCar9", "StockTriCar9")]
            [EnumMember]
            StockTriCar9,
            // named by callers; no file shows its code
            AUTRE,
            CARACT1,
            CARACT2,
            CARACT3,
            CARACT4,
            CARACT5,
            CARACT6,
            CARACT7,
            CARACT8,
            CARACT9,
            COND,
            CUVEE,
            FAMILLECOMMERCIALE,
            FAMILLEVITICOLE,
            MILLESIME,
            VINVIDE,
            // named by callers (the stock print generator); no file shows its code; Compo_Code_CaracN stands for CarN
            Caracteristique, Compo_Code_Carac1 = Car1, Compo_Code_Carac2 = Car2, Compo_Code_Carac3 = Car3, Compo_Code_Carac4 = Car4, Compo_Code_Carac5 = Car5, Compo_Code_Carac6 = Car6, Compo_Code_Carac7 = Car7, Compo_Code_Carac8 = Car8, Compo_Code_Carac9 = Car9,
            // named by callers (the simplified stock print); no file shows their codes: Produit, FamilleArticle and CaracN stand for Article, FamilleAutreArt and CarN
            [EnumValueDescription("DepotAutrement", "DepotAutrement")] DepotAutrement = Caracteristique + 1,
            [EnumValueDescription("Aucun", "Aucun")] Aucun = Caracteristique + 2,
            Produit = Article, FamilleArticle = FamilleAutreArt, Carac1 = Car1, Carac2 = Car2, Carac3 = Car3, Carac4 = Car4, Carac5 = Car5, Carac6 = Car6, Carac7 = Car7, Carac8 = Car8, Carac9 = Car9,
        }
        #endregion ImpressionStockTriNotionEnum

        #region MvtStockSens (doit pouvoir remplacer MvtStockSensCode)

        /// <summary>
        /// Sens de mouvement de stock (entrée ou sortie)
        /// </summary>
        public enum MvtStockSens
        {
            /// <summary>
            /// Entrée
            /// </summary>
            [EnumValueDescription("ENTREE", "E")]
            Entree,
            /// <summary>
            /// Sortie
            /// </summary>
            [EnumValueDescription("SORTIE", "S")]
            Sortie,
        }

        #endregion

        #region NotionCuveeCode
        /// <summary>
        /// Notions appellation Contrôlées
        /// </summary>
        public enum NotionCuveeCode
        {
            /// <summary>Une cuvée</summary>
            [EnumValueDescription("Cuvee", "CUVEE")]
            Cuvee,
            /// <summary>Une réserve</summary>
            [EnumValueDescription("Reserve", "RESER")]
            Reserve,
            /// <summary>Une marque</summary>
            [EnumValueDescription("Marque", "MARQU")]
            Marque,
            /// <summary>Autre</summary>
            [EnumValueDescription("Autre", "AUTRE")]
            Autre,
            /// <summary>Un chateau</summary>
            [EnumValueDescription("Chateau", "CHATE")]
            Chateau,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Declara_viti", "Declara_viti")] Declara_viti,
            [EnumValueDescription("Destion_lab", "Destion_lab")] Destion_lab,
            [EnumValueDescription("Devis_command", "Devis_command")] Devis_command,
            [EnumValueDescription("Mouvement_stock", "Mouvement_stock")] Mouvement_stock,
            [EnumValueDescription("Vente_tpv", "Vente_tpv")] Vente_tpv,
        }
        #endregion NotionCuveeCode

        #region OptionStockModifiee
        /// <summary>
        /// Type d'option du stock modifiée
        /// </summary>
        public enum OptionStockModifiee
        {
            /// <summary>Option stock par état fiscal modifiée</summary>
            ParEtatFiscal,
            /// <summary>Option stock par cuvée modifiée</summary>
            VinAlcParCuvee,
            /// <summary>Option stock par millesime modifiée</summary>
            VinAlcParMillesime,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            Cuvee,
            EtatFiscal,
            stockEtatFiscalActivation,
            stockEtatFiscalAjout,
            stockEtatFiscalAjoutExterne,
        }
        #endregion OptionStockModifiee

        #region StockCritereRegroupementEnum
        /// <summary>
        /// Grouping keys with implicit values in declaration order, from ProduitId at 0 to Car9 at
        /// 22. Reordering them moves every later value.
        /// </summary>
        public enum StockCritereRegroupementEnum
        {
            /// <summary>
            /// produit
            /// </summary>
            ProduitId,
            /// <summary>
            /// Famille produit
            /// </summary>
            FamPdtId,
            /// <summary>
            /// Code Vin Alc
            /// </summary>
            VinAlcId,
            /// <summary>
            /// Code conditionnement
            /// </summary>
            CondiProduitId,
            /// <summary>
            /// Appellation contrôlée
            /// </summary>
            CuveeId,
            /// <summary>
            /// Millesime vinification
            /// </summary>
            MillesimeId,
            /// <summary>
            /// Libelle etat fiscal
            /// </summary>
            EtatFiscalLogeId,
            /// <summary>
            /// Detention de droit
            /// </summary>
            DetentionDroitId,
            /// <summary>
            /// Dépot
            /// </summary>
            DepotId,
            /// <summary>
            /// Emplacement du stockage produit
            /// </summary>
            EmplacementId,
            /// <summary>
            /// Société
            /// </summary>
            SocieteId,
            /// <summary>
            /// Numero du lot
            /// </summary>
            LotId,
            /// <summary>
            /// Unite de stock
            /// </summary>
            UniteStockId,
            /// <summary>
            /// Embalage du produit
            /// </summary>
            EmbalProduitId,
            /// <summary>
            /// Critère 1 article
            /// </summary>
            Car1,
            /// <summary>
            /// Critère 2 article
            /// </summary>
            Car2,
            /// <summary>
            /// Critère 3 article
            /// </summary>
            Car3,
            /// <summary>
            /// Critère 4 article
            /// </summary>
            Car4,
            /// <summary>
            /// Critère 5 article
            /// </summary>
            Car5,
            /// <summary>
            /// Critère 6 article
            /// </summary>
            Car6,
            /// <summary>
            /// Critère 7 article
            /// </summary>
            Car7,
            /// <summary>
            /// Critère 8 article
            /// </summary>
            Car8,
            /// <summary>
            /// Critère 9 article
            /// </summary>
            Car9,
            // No file shows the codes of the members below: their names stand as their codes.
            Article,
            AucunCritere,
            Conditionnement,
            Cuvee,
            Depot,
            DetentionDroit,
            Emplacement,
            EtatFiscalBt,
            EtiquetteBarre,
            FamilleArticle,
            FamilleLande,
            Landes,
            Lot,
            Millesime,
        }
        #endregion StockCritereRegroupementEnum

        #region StockTypeArticleEnum
        /// <summary>
        /// Flags enum: None is 0 and each article type holds its own bit, so types can be combined;
        /// VinAlc | NonVinAlc is 5. A new type needs the next free power of two (8). The second
        /// argument of each description attribute is the short code tied to that type.
        /// </summary>
        [System.Flags]
        public enum StockTypeArticleEnum
        {
            /// <summary>Aucun produitType</summary>
            None = 0,
            /// <summary>Ensemble des articles vin, alcool</summary>
            [EnumValueDescription("VinAlc", "VA")]
            VinAlc = 1,
            /// <summary>Se réfère à la table capsule</summary>
            [EnumValueDescription("Capsule", "CAPS")]
            Capsule = 2,
            /// <summary>Ensemble des articles autre</summary>
            [EnumValueDescription("NonVinAlc", "NVA")]
            NonVinAlc = 4,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("MatierePalette", "MatierePalette")] MatierePalette,
            [EnumValueDescription("Vin", "Vin")] Vin,
            [EnumValueDescription("Vinicole", "Vinicole")] Vinicole,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Capsules", "Capsules")] Capsules,
            [EnumValueDescription("Sec", "Sec")] Sec,
            // named by callers; no file shows its code
            [EnumValueDescription("Produit", "Produit")] Produit,
            [EnumValueDescription("VinsAlcool", "VinsAlcool")] VinsAlcool,
            // named by callers; no file shows its code (PurgeMvtStockService of part 014)
            [EnumValueDescription("Normal", "Normal")] Normal,
            [EnumValueDescription("EnTransformation", "EnTransformation")] EnTransformation,
            // named by the inventory entry and its rules; no file shows their codes: their names stand as their codes
            [EnumValueDescription("ConditionnementFerme", "ConditionnementFerme")] ConditionnementFerme,
            [EnumValueDescription("Stock", "Stock")] Stock,
            [EnumValueDescription("Valeur", "Valeur")] Valeur,
            [EnumValueDescription("VitiVin", "VitiVin")] VitiVin,
            [EnumValueDescription("VinAlcool", "VinAlcool")] VinAlcool,
            [EnumValueDescription("StockVraquePassageLot", "StockVraquePassageLot")] StockVraquePassageLot,
            [EnumValueDescription("TousTypeArt", "TousTypeArt")] TousTypeArt,
            [EnumValueDescription("CompteMat", "CompteMat")] CompteMat,
            [EnumValueDescription("Article", "Article")] Article,
            // named by the start-up inventory wizard (the articles of a group); no file shows its code
            [EnumValueDescription("Groupe", "Groupe")] Groupe,
            // named by the inventories' import (ImportInventairesArticlesModule: N for other articles, V for wines and spirits); no file shows their codes: their names stand as their codes
            [EnumValueDescription("N", "N")] N = 24,
            [EnumValueDescription("V", "V")] V = 25,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its code
            Boisson = 26,
        }
        #endregion StockTypeArticleEnum

        #region TravailAFacon
        /// <summary>
        /// écran de type de mvt stock TravailAFacon
        /// </summary>
        public enum TravailAFaconTypeMvtEnum
        {
            /// <summary>
            /// Envoi en travail à façon
            /// </summary>
            [EnumValueDescription("Envoi", "ENVOI")]
            Envoi = 0,

            /// <summary>
            /// Retour de travail à façon
            /// </summary>
            [EnumValueDescription("Retour", "RETOU")]
            Retour,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Entree", "Entree")] Entree,
            [EnumValueDescription("Sortie", "Sortie")] Sortie,
            // named by the contract-work entry (015): sending and receiving, as Envoi and Retour
            Envoyer = Envoi, ENVOI = Envoi, Receptionner = Retour,
            // named by the contract-work entry (015): the re-entry; no file shows its code: its name stands as its code, the next free value
            [EnumMember] [EnumValueDescription("REINTEGRATION", "REINTEGRATION")] REINTEGRATION = 4,
        }
        #endregion TravailAFacon

        #region TypeArticleEditionSimplifieeStockEnum
        /// <summary>
        /// Implicit values 0 and 1, with short codes VA and AUART.
        /// </summary>
        public enum TypeArticleEditionSimplifieeStockEnum
        {
            /// <summary>Vinified articles</summary>
            [EnumValueDescription("VA", "VA")]
            VinAlcool,
            /// <summary>Other articles</summary>
            [EnumValueDescription("AutreArt", "AUART")]
            AutreArticle,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Vin", "Vin")] Vin,
            [EnumValueDescription("VinsAlcool", "VinsAlcool")] VinsAlcool,
            // named by callers (ImpressionStockRG); no file shows its code: VA and AUTRE stand for the members of those codes
            VA = VinAlcool, AUTRE = AutreArticle,
            // named by callers (the simplified stock print and its form); no file shows their codes: the wine/spirits and other-article members stand for them
            ArticleViticole = VinAlcool, ProduitVinVrac = VinAlcool, AutreProduit = AutreArticle,
        }
        #endregion TypeArticleEditionSimplifieeStockEnum

        #region TypeCalcPmpaEnum
        /// <summary>
        /// Implicit values 0 and 1, with short codes STKPO and ACHEX.
        /// </summary>
        public enum TypeCalcPmpaEnum
        {
            /// <summary>
            /// Stock pondéré
            /// </summary>
            [EnumValueDescription("StockPondere", "STKPO")]
            StockPondere,
            /// <summary>
            /// Achat exercice
            /// </summary>
            [EnumValueDescription("AchatExercice", "ACHEX")]
            AchatExercice,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("CalculPMPAMensuel", "CalculPMPAMensuel")] CalculPMPAMensuel,
            [EnumValueDescription("Moyenne", "Moyenne")] Moyenne,
            // named by callers; no file shows its code
            [EnumValueDescription("Exercice", "Exercice")] Exercice,
        }
        #endregion TypeCalcPmpaEnum

        #region TypeCapsStockPhyEnum
        /// <summary>
        /// Implicit values 0 and 1 tell an apposition movement from a sales delivery movement.
        /// </summary>
        public enum TypeCapsStockPhyEnum
        {
            /// <summary>
            /// Mouvement d'apposition
            /// </summary>
            Apposition,
            /// <summary>
            /// Mouvement de livraison vente
            /// </summary>
            LivraisonVente,
            // named by callers; no file shows its code
            AppoAvecMouv,
            LivrVtUniquement,
        }
        #endregion TypeCapsStockPhyEnum

        #region TypeColonneEditionAvanceeStockEnum
        /// <summary>
        /// AEditer is set to 0 and Editable follows as 1.
        /// </summary>
        public enum TypeColonneEditionAvanceeStockEnum
        {
            /// <summary>Colonne a éditer</summary>
            [EnumValueDescription("AEditer", "AEDITER")]
            AEditer = 0,
            /// <summary>Colonne editable</summary>
            [EnumValueDescription("Editable", "EDITABLE")]
            Editable,
            // named by callers (the stock print generator); no file shows its code
            Info, Infox0,
            // named by the advanced stock print's sort lookup (015's ImpressionAvanceeStockTriLookupModule: the sort-notion columns); no file shows its code
            NotionTriEdition = 4,
        }
        #endregion TypeColonneEditionAvanceeStockEnum

        #region TypeColonneEditionAvanceeVisibiliteEnum
        /// <summary>
        /// Visible is set to 0, so a default value of this enum is visible.
        /// </summary>
        public enum TypeColonneEditionAvanceeVisibiliteEnum
        {
            /// <summary>Colonne visible</summary>
            Visible = 0,
            /// <summary>Colonne non visible</summary>
            NonVisible,
            // named by callers (the stock print generator); no file shows its code
            VisibleVisibleOuGrise, VisibleMisEnCache,
            // named by the advanced stock print's sort lookup (015's ImpressionAvanceeStockTriLookupModule: the fields offered for sorting); no file shows its code
            TriVisible = 4,
        }
        #endregion TypeColonneEditionAvanceeVisibiliteEnum

        #region TypeCommercialisation
        /// <summary>
        /// Type de commercialisation des articles
        /// </summary>
        /// <remarks>Geré dans Produit / Gestion Commerciale / Article.</remarks>
        [EnumDescription("ReferenceResources.GCGestCom.TypeCommercialisation")]
        [DataContract]
        public enum TypeCommercialisation
        {
            /// <summary>Standard : Article défini à la vente.</summary>
            [EnumValueDescription("Standard", (int)TypeCommercialisation.Standard)]
            [EnumMember]
            Standard = 0,

            /// <summary>Non commercialisable : Produit semi-fini.</summary>
            [EnumValueDescription("NonCommercialisable", (int)TypeCommercialisation.NonCommercialisable)]
            [EnumMember]
            NonCommercialisable = 1,

            /// <summary>Commercialisable : Produit fabriqué éligible à la vente</summary>
            [EnumValueDescription("Commercialisable", (int)TypeCommercialisation.Commercialisable)]
            [EnumMember]
            Commercialisable = 2,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Immediat", (int)TypeCommercialisation.Immediat)]
            [EnumMember]
            Immediat = 3,
            [EnumValueDescription("Differe", (int)TypeCommercialisation.Differe)]
            [EnumMember]
            Differe = 4,
            [EnumValueDescription("Interdit", (int)TypeCommercialisation.Interdit)]
            [EnumMember]
            Interdit = 5,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("RecoltantManipulant", (int)TypeCommercialisation.RecoltantManipulant)]
            [EnumMember]
            RecoltantManipulant = 6,
            [EnumValueDescription("Interne", (int)TypeCommercialisation.Interne)]
            [EnumMember]
            Interne = 7,
            [EnumValueDescription("Externe", (int)TypeCommercialisation.Externe)]
            [EnumMember]
            Externe = 8,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumMember]
            [EnumValueDescription("Inconnu", (int)TypeCommercialisation.Inconnu)]
            Inconnu = 9,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumMember] CommercialisationRCA,
            [EnumMember] MisEnMarche,
            [EnumMember] None,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Automatique", "Automatique")] Automatique,
            [EnumValueDescription("NonCom", "NonCom")] NonCom,
            // named by callers; no file shows its code
            CNI = 15,
            LotCommercialisable = 16,
            LotNonCommercialisable = 17,
            StandardVente = 18,
            // named by callers (the bottling-date lot lookup: lots kept aside, listed by bottling date); no file shows its code: the next free value
            [EnumValueDescription("Conserve", 19)]
            [EnumMember]
            Conserve = 19,
            // named by the start-up inventory wizard (bulk, not yet put up for sale); no file shows its code: the next free value
            [EnumValueDescription("Vrac", (int)TypeCommercialisation.Vrac)]
            [EnumMember]
            Vrac = 20,
            // named by the re-entry line (015: a lot both saleable and not); no file shows its code: the next free value
            [EnumMember] Mixte = 21,
            // named by the cellar register sales entry (015); no file shows their codes: the next free values
            Tous = 22, Commercialise = 23,
            // named by the bottling screen (015: a run of sparkling wine put on its tirage, champagne and the like); no file shows their codes: the next free values
            Tirage = 24, ChampagneEtAutres = 25,
        }
        #endregion

        #region TypeCorresEnum
        /// <summary>
        /// Numéro de table de correspondance sélectionnée dans édition du journal du stock
        /// </summary>
        public enum TypeCorresEnum
        {
            /// <summary>Table des sociétés</summary>
            [EnumValueDescription("Societe", "SOCIE")]
            Societe = 0,
            /// <summary>Table des lieux</summary>
            [EnumValueDescription("Lieux", "LIEUX")]
            Lieux,
            /// <summary>Table des type produits</summary>
            [EnumValueDescription("TypeProduit", "TYPPR")]
            TypeProduit,
            /// <summary>Table des codes flacons</summary>
            [EnumValueDescription("CodeFlacon", "CODFL")]
            CodeFlacon,
            /// <summary>Table des millesimes</summary>
            [EnumValueDescription("Millesime", "MILLE")]
            Millesime,
            /// <summary>Table des revendications</summary>
            [EnumValueDescription("Revendication", "REVEN")]
            Revendication,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Abs", "Abs")] Abs,
            [EnumValueDescription("Centilisation", "Centilisation")] Centilisation,
            [EnumValueDescription("Lieu", "Lieu")] Lieu,
            // named by callers; no file shows its code
            FamilleVinAlc = 9,
            MillesimeOuAnneeRecolte = 10,
            TypeOperationTraitement = 11,
            // named by the cellar register (015's SaisieRegistreCaveModule: the missing mappings of an export); no file shows their codes
            EntrepriseFacturante = 12,
            EntrepriseGerance = 13,
            ProduitVin = 14,
        }
        #endregion TypeCorresEnum

        #region TypeEditionAvanceeStockEnum
        /// <summary>
        /// EtatStock is set to 0 and DetailMvtStock follows as 1.
        /// </summary>
        public enum TypeEditionAvanceeStockEnum
        {
            /// <summary>Etat de stock</summary>
            [EnumValueDescription("EtatStock", "ETATSTOCK")]
            EtatStock = 0,
            /// <summary>Detail des mouvements de stock</summary>
            [EnumValueDescription("DetailMvtStock", "DETAILMVTSTOCK")]
            DetailMvtStock,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("LignesIntervention", "LignesIntervention")] LignesIntervention,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("EtatDeStock", "EtatDeStock")] EtatDeStock,
            // named by callers (the stock print generator); no file shows its code
            AEditerSurLigneCompose, AEditerSurLigneUnitaire, Avancee, Simple, StockParArticle, StockParLot,
            // named by the advanced stock print (015's ImpressionStockAvanceeModule): the stock state and the movement detail under these names, with their codes
            [EnumValueDescription("EtatStock", "ETATSTOCK")] Stock = EtatStock,
            [EnumValueDescription("DetailMvtStock", "DETAILMVTSTOCK")] Mouvement = DetailMvtStock,
            // named by the advanced stock print's form (015's ImpressionStockAvanceeForm): its movements tab, the movement detail
            [EnumValueDescription("DetailMvtStock", "DETAILMVTSTOCK")] Mouvements = DetailMvtStock,
        }
        #endregion TypeEditionAvanceeStockEnum

        #region TypeEditionDeclarationFinTirageEnum
        /// <summary>
        /// Forme is set to 0 and Pdf follows as 1.
        /// </summary>
        public enum TypeEditionDeclarationFinTirageEnum
        {

            /// <summary>Edition de type Forme</summary>
            Forme = 0,
            /// <summary>Edition de type PDF</summary>
            Pdf,
            /// <summary>Generated declaration (read by SaisieDeclarationTirageModule)</summary>
            Generation = 2
        }
        #endregion TypeEditionDeclarationFinTirageEnum

        #region TypeEditionEnum
        /// <summary>
        /// Globale is set to 0, so a default value means the global report.
        /// </summary>
        public enum TypeEditionEnum
        {
            /// <summary>Edition globale</summary>
            Globale = 0,
            /// <summary>Edition détaillée</summary>
            Detaillee,
            /// <summary>Registre des entrées et sorties (the cellar register's print, 015's SaisieRegistreCaveModule).</summary>
            RegistreES = 2,
        }
        #endregion TypeEditionEnum

        #region TypeEditionSimplifieeStockEnum
        /// <summary>
        /// StockGlobal is set to 0 and the seven other report kinds follow in order. Their short
        /// codes are in the description attributes.
        /// </summary>
        public enum TypeEditionSimplifieeStockEnum
        {
            /// <summary>Stock Global</summary>
            [EnumValueDescription("StockGlobal", "STOCKGLOB")]
            StockGlobal = 0,
            /// <summary>Stock par dépot</summary>
            [EnumValueDescription("StockDepots", "STOCKDPO")]
            StockDepots,
            /// <summary>Stock valorisé</summary>
            [EnumValueDescription("StockValorise", "STOCKVALORISE")]
            StockValorise,
            /// <summary>Stock comptable</summary>
            [EnumValueDescription("StockComptable", "STOCKCOMPTABLE")]
            StockComptable,
            /// <summary>Vins alcools fiscalisés</summary>
            [EnumValueDescription("VAFisc", "VAFISC")]
            VAFisc,
            /// <summary>Vins alcools et capsules</summary>
            [EnumValueDescription("VAStockCaps", "VASTOCKCAPS")]
            VAStockCaps,
            /// <summary>Journal de stock</summary>
            [EnumValueDescription("JournalStock", "JSTOCK")]
            JournalStock,
            /// <summary>Journal de stock valorisé</summary>
            [EnumValueDescription("JournalValStock", "JVALS")]
            JournalValStock,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("SimplifieLigne", "SimplifieLigne")] SimplifieLigne,
            [EnumValueDescription("ParArticle", "ParArticle")] ParArticle,
            [EnumValueDescription("ParDepot", "ParDepot")] ParDepot,
            [EnumValueDescription("ParEtatFiscal", "ParEtatFiscal")] ParEtatFiscal,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("ActuellementEnStock", "ActuellementEnStock")] ActuellementEnStock,
            [EnumValueDescription("Capsules", "Capsules")] Capsules,
            [EnumValueDescription("Comptables", "Comptables")] Comptables,
            [EnumValueDescription("Contingents", "Contingents")] Contingents,
            [EnumValueDescription("Depots", "Depots")] Depots,
            [EnumValueDescription("EditionDetailleeCapsule", "EditionDetailleeCapsule")] EditionDetailleeCapsule,
            [EnumValueDescription("EditionMouvementsDetailleCapsule", "EditionMouvementsDetailleCapsule")] EditionMouvementsDetailleCapsule,
            [EnumValueDescription("EditionQuantitativeCapsule", "EditionQuantitativeCapsule")] EditionQuantitativeCapsule,
            [EnumValueDescription("EditionStockDetailleParSec", "EditionStockDetailleParSec")] EditionStockDetailleParSec,
            [EnumValueDescription("EtatReserveFiscale", "EtatReserveFiscale")] EtatReserveFiscale,
            [EnumValueDescription("FicheRepere", "FicheRepere")] FicheRepere,
            [EnumValueDescription("Fiscalises", "Fiscalises")] Fiscalises,
            [EnumValueDescription("Inventaire", "Inventaire")] Inventaire,
            [EnumValueDescription("ParAutresEtats", "ParAutresEtats")] ParAutresEtats,
            [EnumValueDescription("ParETAT", "ParETAT")] ParETAT,
            [EnumValueDescription("Recoltes", "Recoltes")] Recoltes,
            [EnumValueDescription("RegistreDesCaves", "RegistreDesCaves")] RegistreDesCaves,
            [EnumValueDescription("TenueGlobale", "TenueGlobale")] TenueGlobale,
            [EnumValueDescription("ValeurMagasin", "ValeurMagasin")] ValeurMagasin,
            [EnumValueDescription("VueSyntheseMouvements", "VueSyntheseMouvements")] VueSyntheseMouvements,
            [EnumValueDescription("VueSyntheseMouvementsDetailleCapsule", "VueSyntheseMouvementsDetailleCapsule")] VueSyntheseMouvementsDetailleCapsule,
            // named by callers; no file shows its code
            EtatMvtStockLots = 33,
            EtatStockLots = 34,
            // named by callers (the stock print generator); no file shows its code
            TousLesArticles,
            // named by callers (the simplified stock print); no file shows their codes: the first six stand for the reports of the same meaning above
            EtatDeStock = StockGlobal, EtatStockParDepot = StockDepots, ValorisationStock = StockValorise, EtatComptableStock = StockComptable, JournalMvtStock = JournalStock, JournalMvtValorise = JournalValStock,
            [EnumValueDescription("ValeurStock", "ValeurStock")] ValeurStock = TousLesArticles + 1,
            [EnumValueDescription("EtatDesSorties", "EtatDesSorties")] EtatDesSorties = TousLesArticles + 2,
            [EnumValueDescription("BilanStockTurbo", "BilanStockTurbo")] BilanStockTurbo = TousLesArticles + 3,
        }
        #endregion TypeEditionSimplifieeStockEnum

        #region TypeGestStockTirBouEnum
        /// <summary>
        /// Implicit values 0 to 2 set three ways of handling bottle-draw stock: stock of packaged
        /// wine by cuvée, stock through articles, or no stock kept.
        /// </summary>
        public enum TypeGestStockTirBouEnum
        {
            /// <summary>Stock de vin conditionné par cuvée</summary>
            AutoStockVinCondiCuvee,
            /// <summary>Utilisation d'articles pour gerer le stock des tirages bouteilles</summary>
            UtilArtGererStockTirBou,
            /// <summary>Pas de gestion du stock pour les tirages bouteilles</summary>
            PasGestStockTirBou,
            // named by callers; no file shows its code
            GestConditionnements,
            GestArticlesTirBou,
            AucunTirBou,
        }
        #endregion TypeGestStockTirBouEnum

        /// <summary>Nom de la propriété de l'écart (inventaire - théorique) d'une ligne d'inventaire.</summary>
        public static readonly string ECART_PROPERTYNAME = "Ecart";

        #region TypeInventaireEnum
        /// <summary>
        /// Implicit values 0 to 4 in declaration order. The short codes (REG, FC, DEM, CRD, DOUAN)
        /// are in the attributes, so a reorder changes the numbers but not the codes.
        /// </summary>
        public enum TypeInventaireEnum
        {
            #region Variables
            /// <summary>Inventaire : Régulier</summary>
            [EnumValueDescription("Régulier", "REG")]
            Regulier,

            /// <summary>Inventaire : Fin de campagne</summary>
            [EnumValueDescription("Fin de campagne", "FC")]
            FinCampagne,

            /// <summary>Inventaire : Démarrage</summary>
            [EnumValueDescription("Démarrage", "DEM")]
            Demarrage,

            /// <summary>Inventaire : Inventaire de fin de campagne pour le CRD </summary>
            [EnumValueDescription("Fin de campagne CRD", "CRD")]
            FinCampagneCRD,

            /// <summary>Inventaire constaté par les douanes</summary>
            [EnumValueDescription("Inventaire constaté par les douanes", "DOUAN")]
            Douane,

            #endregion Variables
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("ControleCompteurVolumetrique", "ControleCompteurVolumetrique")] ControleCompteurVolumetrique,
            [EnumValueDescription("Estimation", "Estimation")] Estimation,
            [EnumValueDescription("Exceptionnel", "Exceptionnel")] Exceptionnel,
            [EnumValueDescription("Physique", "Physique")] Physique,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("ApresCommercialisation", "ApresCommercialisation")] ApresCommercialisation,
            [EnumValueDescription("Capsule", "Capsule")] Capsule,
            [EnumValueDescription("Vin", "Vin")] Vin,
            // named by callers; no file shows its code
            [EnumValueDescription("Capsules", "Capsules")] Capsules,
            [EnumValueDescription("ClotureCampagne", "ClotureCampagne")] ClotureCampagne,
            [EnumValueDescription("Complet", "Complet")] Complet,
            [EnumValueDescription("ECart", "ECart")] ECart,
            [EnumValueDescription("Magasin", "Magasin")] Magasin,
            [EnumValueDescription("MarchandiseCommercialiser", "MarchandiseCommercialiser")] MarchandiseCommercialiser,
            [EnumValueDescription("PhysiqueFinAvancee", "PhysiqueFinAvancee")] PhysiqueFinAvancee,
            [EnumValueDescription("PhysiqueFinAvanceeSemi", "PhysiqueFinAvanceeSemi")] PhysiqueFinAvanceeSemi,
            [EnumValueDescription("ProducteurAuxiliaire", "ProducteurAuxiliaire")] ProducteurAuxiliaire,
            [EnumValueDescription("ProducteurProprietaire", "ProducteurProprietaire")] ProducteurProprietaire,
            [EnumValueDescription("Traditionnel", "Traditionnel")] Traditionnel,
            // named by callers; no file shows its code (PurgeMvtStockService of part 014)
            [EnumValueDescription("InventaireAReintegrer", "InventaireAReintegrer")] InventaireAReintegrer,
            [EnumValueDescription("InventaireTheoriqueDepotPhysique", "InventaireTheoriqueDepotPhysique")] InventaireTheoriqueDepotPhysique,
            // named by the inventory entry (SaisieInventaireModule and its pieces); no file shows their codes: their names stand as their codes
            [EnumValueDescription("Inventaire", "Inventaire")] Inventaire,
            [EnumValueDescription("FinDeCampagne", "FinDeCampagne")] FinDeCampagne,
            [EnumValueDescription("CarnetRoulant", "CarnetRoulant")] CarnetRoulant,
            [EnumValueDescription("Cave", "Cave")] Cave,
            [EnumValueDescription("Listes", "Listes")] Listes,
            [EnumValueDescription("ListesAvecStock", "ListesAvecStock")] ListesAvecStock,
            [EnumValueDescription("LitigeInventaire", "LitigeInventaire")] LitigeInventaire,
            [EnumValueDescription("DetailLigneImmobiliser", "DetailLigneImmobiliser")] DetailLigneImmobiliser,
            [EnumValueDescription("Actuels", "Actuels")] Actuels,
            [EnumValueDescription("Theorique", "Theorique")] Theorique,
            [EnumValueDescription("Partiel", "Partiel")] Partiel,
            [EnumValueDescription("Tournant", "Tournant")] Tournant,
            [EnumValueDescription("Total", "Total")] Total,
            [EnumValueDescription("Permanent", "Permanent")] Permanent,
            [EnumValueDescription("EntrepotFiscal", "EntrepotFiscal")] EntrepotFiscal,
            [EnumValueDescription("DematDRM", "DematDRM")] DematDRM,
            [EnumValueDescription("Comptable", "Comptable")] Comptable,
            [EnumValueDescription("ChangementEmballage", "ChangementEmballage")] ChangementEmballage,
            [EnumValueDescription("ChangementCAI", "ChangementCAI")] ChangementCAI,
            // named by the inventory entry (the kinds of partial count it takes into account); no file shows their codes
            [EnumValueDescription("InventaireAvecRuptureDistributeur", "InventaireAvecRuptureDistributeur")] InventaireAvecRuptureDistributeur,
            [EnumValueDescription("PriseEnCompteComplete", "PriseEnCompteComplete")] PriseEnCompteComplete,
            [EnumValueDescription("PriseEnCompteAvecRuptureDistributeur", "PriseEnCompteAvecRuptureDistributeur")] PriseEnCompteAvecRuptureDistributeur,
            [EnumValueDescription("PriseEnCompteFamilleIncomplete", "PriseEnCompteFamilleIncomplete")] PriseEnCompteFamilleIncomplete,
            // named by the end-of-campaign CRD inventory screen (SaisieInventaireCRDForm): the kinds above under the names it gives them
            REGULIER = Regulier,
            FINCPG = FinCampagne,
            DEMARRAGE = Demarrage,
            DOUANE = Douane,
            CRD = FinCampagneCRD,
            // named by the inventories' import (ImportInventairesArticlesModule: the rolling inventory); no file shows its code: its name stands as its code
            [EnumValueDescription("T", "T")] T = 53,
        }
        #endregion TypeInventaireEnum

        #region TypePerteEnum
        /// <summary>
        /// Divers is set to 0 and the rest count up in order. Lies matches the LIES movement nature
        /// code used for lees losses.
        /// </summary>
        public enum TypePerteEnum
        {
            #region Variables
            /// <summary>Pertes divers</summary>
            [EnumValueDescription("Divers", "DIVER")]
            Divers = 0,

            /// <summary>Pertes de lies</summary>
            [EnumValueDescription("Lies", "LIES")]
            Lies,

            /// <summary>Pertes d'élaboration</summary>
            [EnumValueDescription("Elaboration", "ELABO")]
            Elaboration,

            /// <summary>Pertes de manipulation</summary>
            [EnumValueDescription("Manipulation", "MANIP")]
            Manipulation,

            /// <summary>Pertes de stockage</summary>
            [EnumValueDescription("Stockage", "STOCK")]
            Stockage,

            /// <summary>Pertes de mise en bouteille</summary>
            [EnumValueDescription("MiseBt", "MISBT")]
            MiseBt,

            /// <summary>Pertes de casse</summary>
            [EnumValueDescription("Casse", "CASSE")]
            Casse,

            /// <summary>Perte sur infraction douane</summary>
            [EnumValueDescription("Douane", "DOUAN")]
            Douane,

            // Appended: no file shows its code (PerteRules reads it); the name stands as the code.
            [EnumValueDescription("VenteParDistillation", "VenteParDistillation")]
            VenteParDistillation,
            #endregion Variables
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Analyse", "Analyse")] Analyse,
            [EnumValueDescription("Autre", "Autre")] Autre,
            [EnumValueDescription("BiereVDI", "BiereVDI")] BiereVDI,
            [EnumValueDescription("CasseBouteilles", "CasseBouteilles")] CasseBouteilles,
            [EnumValueDescription("LiesTranches", "LiesTranches")] LiesTranches,
            [EnumValueDescription("VCIManquant", "VCIManquant")] VCIManquant,
            [EnumValueDescription("VentesManquantes", "VentesManquantes")] VentesManquantes,
            // named by callers; no file shows its code
            [EnumValueDescription("LIES", "LIES")] LIES,
            // named by the loss entry (015): other names of Lies, Manipulation and MiseBt (its labels are theirs)
            EnLies = Lies, Manipulations = Manipulation, MiseEnBouteille = MiseBt,
            // named by the loss entry (015); no file shows their codes: their names stand as their codes
            [EnumValueDescription("Destruct", "Destruct")] Destruct = 100,
            [EnumValueDescription("Expedit", "Expedit")] Expedit,
            [EnumValueDescription("Manquant", "Manquant")] Manquant,
            [EnumValueDescription("PerteVrac", "PerteVrac")] PerteVrac,
        }
        #endregion TypePerteEnum

        #region TypeProduitRecherche
        /// <summary>
        /// Type de produit recherché
        /// </summary>
        public enum TypeProduitRecherche
        {
            /// <summary>
            /// Articles pour mouvement de perte
            /// </summary>
            Articles = 0,

            /// <summary>
            /// Capsules pour mouvement de perte
            /// </summary>
            Capsules,

            /// <summary>
            /// Produits dérivés pour mouvement de perte
            /// </summary>
            ProduitsDerives,
            // named by callers; no file shows its code
            Capsule = 3,
            Produit = 4,
            // named by callers (the stock print generator); no file shows its code
            Emballages, ProduitsCourants,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its code
            Tous = 7,
        }
        #endregion TypeProduitRecherche

        #region TypeRechercheEcart
        /// <summary>
        /// Recherche par stock ou par mvt sur une période pour voir si il y a eu un mvt quelconque.
        /// </summary>
        public enum TypeRechercheEcart
        {
            /// <summary>
            /// Recherche d'écart sur le stock
            /// </summary>
            Stock = 0,
            /// <summary>
            /// Recherche d'écart sur une période
            /// </summary>
            MvtStock,
            // named by callers (the stock print generator); no file shows its code: its name says its value
            Valeur0 = 0,
            // the names the GC/excise stock justification (015's JustificationStockGcComptaMat screen) gives the physical stock and movement searches
            Physique = Stock,
            EcartStockPhysique = Stock,
            EcartMvt = MvtStock,
        }
        #endregion TypeRechercheEcart

        #region TypeRecoupement
        /// <summary>
        /// Type enumération de la méthilde de recoupements de la rechecrhe d'écart entre stocks et mouvements de stock
        /// </summary>
        public enum TypeRecoupement
        {
            /// <summary>Mois en cours</summary>
            MoisEnCours = 0,
            /// <summary>Mois cloturé</summary>
            MoisCloture,
            /// <summary>A une date</summary>
            AUneDate,
            // named by callers; no file shows its code
            Exclu = 3,
            Uniquement = 4,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its codes
            BaseDrm = 5,
            BaseHistorique = 6,
            BasePeriode = 7,
            Majuscule = 8,
            Normal = 9,
        }
        #endregion TypeRecoupement

        #region TypeSortieDeclaRepliEnum
        /// <summary>
        /// Repli and Declassement have explicit values 0 and 1. The short codes REPLI and DECLA sit
        /// in the description attribute beside them.
        /// </summary>
        public enum TypeSortieDeclaRepliEnum
        {
            /// <summary>
            /// Repli
            /// </summary>
            [EnumValueDescription("Repli", "REPLI")]
            Repli = 0,

            /// <summary>
            /// Déclassement
            /// </summary>
            [EnumValueDescription("Declassement", "DECLA")]
            Declassement = 1,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("AutreArticle", "AutreArticle")]
            AutreArticle,
            [EnumValueDescription("MemeArticle", "MemeArticle")]
            MemeArticle,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("VinEnPoids", "VinEnPoids")] VinEnPoids,
        }
        #endregion TypeSortieDeclaRepliEnum

        #region TypeStockQte
        /// <summary>
        /// Each member has an explicit value from 0 to 3. Keep the numbers when reordering, because
        /// each value stands for one kind of stock quantity.
        /// </summary>
        public enum TypeStockQte
        {
            /// <summary>Stock physique</summary>
            [EnumValueDescription("Physique", "PHYS")]
            Physique = 0,
            /// <summary>Stock de commande de vente</summary>
            [EnumValueDescription("CommandeVente", "CMDVT")]
            CommandeVente = 1,
            /// <summary>Stock de commande d'achat</summary>
            [EnumValueDescription("CommandeAchat", "CMDAC")]
            CommandeAchat = 2,
            /// <summary>Stock de réservation de vente</summary>
            [EnumValueDescription("ReservationVente", "RESVT")]
            ReservationVente = 3,
            // The three members below: no file shows their codes (their names stand as codes).
            [EnumValueDescription("AchatEnAttente", "AchatEnAttente")]
            AchatEnAttente = 4,
            [EnumValueDescription("VenteEnAttente", "VenteEnAttente")]
            VenteEnAttente = 5,
            [EnumValueDescription("TransfertEnAttente", "TransfertEnAttente")]
            TransfertEnAttente = 6
        }
        #endregion TypeStockQte

        #region TypeValFabricationEnum
        /// <summary>
        /// Explicit values 0 and 1. SOMAR adds up the cost prices of the linked articles, while
        /// SAIPR takes a price typed in by hand.
        /// </summary>
        public enum TypeValFabricationEnum
        {
            /// <summary>Somme des prix de revient des articles associés</summary>
            [EnumValueDescription("SommeArticlesAssocies", "SOMAR")]
            SommeArticlesAssocies = 0,
            /// <summary>Saisie du prix manuelle</summary>
            [EnumValueDescription("SaisiePrixManuelle", "SAIPR")]
            SaisiePrixManuelle = 1,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("MiseEnBouteille", "MiseEnBouteille")] MiseEnBouteille,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("SelonPmpa", "SelonPmpa")] SelonPmpa,
            // named by callers; no file shows its code
            PrixRevient = 4,
            // named by the dressing and bottling prints (ImpressionHabillage, ImpressionMisesBt); no file shows their codes
            PruMoyenUnitaire = 5,
            ValFabricationPums = 6,
            // named by the sugar melt entry (015: no valuation of the manufacture, valued before it, after it); no file shows their codes: their
            // names stand as their codes, the next free values
            [EnumValueDescription("Aucun", "Aucun")] Aucun = 7,
            [EnumValueDescription("Avant", "Avant")] Avant = 8,
            [EnumValueDescription("Apres", "Apres")] Apres = 9,
            // Appended: named by the bottling and consumption screens (015); no file shows their values: the next free numbers.
            [EnumValueDescription("Pmpa", "Pmpa")] Pmpa = 10,
            [EnumValueDescription("FIFO", "FIFO")] FIFO = 11,
            [EnumValueDescription("Donnee", "Donnee")] Donnee = 12,
            [EnumValueDescription("Calculee", "Calculee")] Calculee = 13,
            [EnumValueDescription("Calcul", "Calcul")] Calcul = 14,
            // Appended: named by the repackaging entry (015); no file shows their values: the next free ones.
            [EnumValueDescription("Pmp", "Pmp")] Pmp = 15,
            [EnumValueDescription("PR", "PR")] PR = 16,
            [EnumValueDescription("PMP", "PMP")] PMP = 17,
            // Appended: named by the fortification entry (015); no file shows their values: the next free ones.
            [EnumValueDescription("PMPA", "PMPA")] PMPA = 18,
            [EnumValueDescription("Nomenclature", "Nomenclature")] Nomenclature = 19,
            [EnumValueDescription("PrixMoyen", "PrixMoyen")] PrixMoyen = 20,
            // named by the dressing entry (015): the cost carried on the finished product (the bottling entry's PrixRevient) and the
            // price of the materials used (the sum of the associated articles' costs): the same members under other names
            RevientProduitFini = PrixRevient, PrixMatiere = SommeArticlesAssocies,
            // named by the manufacturing entry (015): the manual valuation and the valuation by product (a price entered, which becomes the
            // product's cost price), the valuation by lot (the cost of the supplies used): the same members under other names
            Manuelle = SaisiePrixManuelle, ValoProduit = SaisiePrixManuelle, ValoLot = SommeArticlesAssocies,
        }
        #endregion TypeValFabricationEnum

        #region UnitesVolEnum

        /// <summary>
        /// The members get implicit values 0 to 2. The enum-level attribute names the resource
        /// group used for their labels.
        /// </summary>
        [EnumDescription("ReferenceResources.GCGestCom.UniteVol")]
        public enum UnitesVolEnum
        {
            /// <summary>HL</summary>
            [EnumValueDescription("HL", "HL")]
            HL,
            /// <summary>litre</summary>
            [EnumValueDescription("L", "L")]
            L,
            /// <summary>Volume alcool pur</summary>
            [EnumValueDescription("", "VolAP")]
            VolAP,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("V", "V")] V,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Litres", "Litres")] Litres,
            // named by callers; no file shows its code
            [EnumValueDescription("Centilitre", "Centilitre")] Centilitre,
            [EnumValueDescription("Litre", "Litre")] Litre,
            Centiquille,
            Hectolitre,
            LitreAlcoolPur,
            // named by callers (the stock print generator); no file shows its code
            VP,
            // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its codes
            Hecto = 11,
            LitreAPAlc = 12,
            LitreSansAlcool = 13,
            LitreAvecAlcool = 14,
            UniteLap = 15,
        }
        #endregion

        #region ValorisationEnum
        /// <summary>
        /// Implicit values 0 to 2. Each member carries a short code for the valuation method: PMPA,
        /// PUMVT or PXREV.
        /// </summary>
        public enum ValorisationEnum
        {
            /// <summary>Prix moyen pondéré d'achat</summary>
            [EnumValueDescription("PMPA", "PMPA")]
            PMPA,
            /// <summary>Prix unitaire de revient par mouvement</summary>
            [EnumValueDescription("PrixRevientMvt", "PUMVT")]
            PrixRevientMvt,
            /// <summary>Prix revient actuel de l'article</summary>
            [EnumValueDescription("PrixRevient", "PXREV")]
            PrixRevient,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("Achat", "Achat")]
            Achat,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("SansValorisation", "SansValorisation")] SansValorisation,
            // named by callers; no file shows its code
            [EnumValueDescription("ValeurPmp", "ValeurPmp")] ValeurPmp,
            // named by callers (the simplified stock print); no file shows their codes: Pmpa, MvtStock and ValeurStock stand for PMPA, PrixRevientMvt and PrixRevient
            Pmpa = PMPA, MvtStock = PrixRevientMvt, ValeurStock = PrixRevient,
        }
        #endregion ValorisationEnum

        #region VolAExprimerEnum
        /// <summary>
        /// EnHL is set to 0 and the others follow through 4. Each has a short code (ENHL, EQ75,
        /// ALC, QTE, LITRE).
        /// </summary>
        public enum VolAExprimerEnum
        {
            /// <summary>Volume egal a hl</summary>
            [EnumValueDescription("EnHL", "ENHL")]
            EnHL = 0,
            /// <summary>Volume au 75</summary>
            [EnumValueDescription("EnEquivalent75", "EQ75")]
            EnEquivalent75,
            /// <summary>Volume alcool pur</summary>
            [EnumValueDescription("EnVolAlcPur", "ALC")]
            EnVolAlcPur,
            /// <summary>Volume quantité</summary>
            [EnumValueDescription("EnQuantite", "QTE")]
            EnQuantite,
            /// <summary>Volume en L</summary>
            [EnumValueDescription("EnLitre", "LITRE")]
            EnLitre,
            // Appended: no file shows the code of the member(s) below; the name stands as the code.
            [EnumValueDescription("UniteStock", "UniteStock")]
            UniteStock,
            // No file shows the codes of the members below: their names stand as their codes.
            [EnumValueDescription("Betteraves", "Betteraves")] Betteraves,
            // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
            [EnumValueDescription("Convert", "Convert")] Convert,
            [EnumValueDescription("Degre", "Degre")] Degre,
            [EnumValueDescription("LitreAlcoolPur", "LitreAlcoolPur")] LitreAlcoolPur,
            [EnumValueDescription("VolumeAdemiInitialefoisDegre", "VolumeAdemiInitialefoisDegre")] VolumeAdemiInitialefoisDegre,
            [EnumValueDescription("VolumeAlcoolique", "VolumeAlcoolique")] VolumeAlcoolique,
            [EnumValueDescription("VolumeEnLitre", "VolumeEnLitre")] VolumeEnLitre,
            [EnumValueDescription("VolumeEnTonneholecl", "VolumeEnTonneholecl")] VolumeEnTonneholecl,
            [EnumValueDescription("VolumePropreEnFoisCent", "VolumePropreEnFoisCent")] VolumePropreEnFoisCent,
            // named by callers (the stock print generator); no file shows its code; the others stand for the member they are set to
            Vol, A_FAIRE, hL = EnHL, HL = EnHL, EnHl = EnHL, EQ75 = EnEquivalent75, EqBout75cl = EnEquivalent75, VOLAP = EnVolAlcPur, VolAP = EnVolAlcPur, QTE = EnQuantite, Quantite = EnQuantite, Litre = EnLitre,
            // named by callers (the simplified stock print); Pmn (its column titles say pure alcohol) stands for EnVolAlcPur
            Hl = EnHL, Equ75cl = EnEquivalent75, Pmn = EnVolAlcPur,
            // named by the advanced stock print (015's ImpressionStockAvanceeModule); no file shows their codes
            NonCalcule = 17,
            Brut = 18,
        }
        #endregion VolAExprimerEnum
    }
}
