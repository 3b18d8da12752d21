using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Registres
{
    /// <summary>
    /// Constantes du module registre caves
    /// </summary>
    public static class RegistreCst
    {

        #region Types de registres

        /// <summary>
        /// Types de registre
        /// </summary>
        [System.Flags]
        public enum TypeRegistreES : long
        {
            /// <summary>
            /// Aucun type de registre
            /// </summary>
            [EnumValueDescription("", "AUCUN")]
            None = 0,
            /// <summary>
            /// Compteurs ComptaMat
            /// </summary>
            [EnumValueDescription("CPTCM", "CPTCM")]
            CompteurComptaMat = 1 << 0,
            /// <summary>
            /// Alcool pur
            /// </summary>
            [EnumValueDescription("ALPUR", "ALPUR")]
            AlcoolPur = 1 << 1,
            /// <summary>
            /// AOC Cercles
            /// </summary>
            [EnumValueDescription("CHVRA", "CHVRA")]
            AOCCercles = 1 << 2,
            /// <summary>
            /// AOC Bouteilles non commercialisables
            /// </summary>
            [EnumValueDescription("CHBNC", "CHBNC")]
            AOCBouteillesNonCommercialisables = 1 << 3,
            /// <summary>
            /// AOC Bouteilles commercialisables
            /// </summary>
            [EnumValueDescription("CHBC", "CHBC")]
            AOCBouteillesCommercialisables = 1 << 4,
            /// <summary>
            /// AOC Millésimes
            /// </summary>
            [EnumValueDescription("CHMILL", "CHMILL")]
            AOCMillesime = 1 << 5,
            /// <summary>
            /// Coteaux Cercles
            /// </summary>
            [EnumValueDescription("COTVR", "COTVR")]
            CoteauxCercles = 1 << 6,
            /// <summary>
            /// Coteaux Bouteilles
            /// </summary>
            [EnumValueDescription("COTB", "COTB")]
            CoteauxBouteilles = 1 << 7,
            /// <summary>
            /// Rosé Cercles
            /// </summary>
            [EnumValueDescription("RICVR", "RICVR")]
            RoseCercles = 1 << 8,
            /// <summary>
            /// Rosé Bouteilles
            /// </summary>
            [EnumValueDescription("RICB", "RICB")]
            RoseBouteilles = 1 << 9,
            /// <summary>
            /// Ratafia
            /// </summary>
            [EnumValueDescription("RATAF", "RATAF")]
            Ratafia = 1 << 10,
            /// <summary>
            /// Alcools
            /// </summary>
            [EnumValueDescription("ALCOO", "ALCOO")]
            Alcools = 1 << 11,
            /// <summary>
            /// Sous produits
            /// </summary>
            [EnumValueDescription("SPDT", "SPDT")]
            SousProduits = 1 << 12,
            /// <summary>
            /// CRD
            /// </summary>
            [EnumValueDescription("CRD", "CRD")]
            CRD = 1 << 13,
            /// <summary>
            /// Tous les millésimes
            /// </summary>
            [EnumValueDescription("TTMIL", "TTMIL")]
            TousMillesimes = 1 << 14,
            /// <summary>
            /// The sum of distinct single-bit flags is the same as their bitwise OR: bits 2 to 13,
            /// giving 0x3FFC = 16380. Bits 0, 1 and 14 (CompteurComptaMat, AlcoolPur,
            /// TousMillesimes) are left out. Adding the same flag twice would carry into another
            /// bit, so each flag may appear only once. A test with HasFlag(TypesESChampagne) needs
            /// every one of the twelve bits to be set.
            /// </summary>
            [EnumValueDescription("ESCHAMP", "ESCHAMP")]
            TypesESChampagne = AOCCercles + AOCBouteillesNonCommercialisables + AOCBouteillesCommercialisables + AOCMillesime + CoteauxCercles
                       + CoteauxBouteilles + RoseCercles + RoseBouteilles + Ratafia + Alcools + SousProduits + CRD,
            // No file shows these members' codes: their names stand as their codes; each takes the next free bit.
            [EnumValueDescription("RegistreESSousProduit", "RegistreESSousProduit")]
            RegistreESSousProduit = 1 << 15,
            [EnumValueDescription("CHAMPAGNE_AUTRE", "CHAMPAGNE_AUTRE")]
            CHAMPAGNE_AUTRE = 1 << 16,
            [EnumValueDescription("RegistreESAlcool", "RegistreESAlcool")]
            RegistreESAlcool = 1 << 17,
            [EnumValueDescription("RegistreESCRDBtlVide", "RegistreESCRDBtlVide")]
            RegistreESCRDBtlVide = 1 << 18,
            [EnumValueDescription("RegistreESCRD", "RegistreESCRD")]
            RegistreESCRD = 1 << 19,
            [EnumValueDescription("RegistreESBTExp", "RegistreESBTExp")]
            RegistreESBTExp = 1 << 20,
            [EnumValueDescription("RegistreESBTVent", "RegistreESBTVent")]
            RegistreESBTVent = 1 << 21,
            [EnumValueDescription("RegistreESVCoteauxChamp", "RegistreESVCoteauxChamp")]
            RegistreESVCoteauxChamp = 1 << 22,
            [EnumValueDescription("RegistreESBTCoteauxChamp", "RegistreESBTCoteauxChamp")]
            RegistreESBTCoteauxChamp = 1 << 23,
            [EnumValueDescription("RegistreESVRoseRiceys", "RegistreESVRoseRiceys")]
            RegistreESVRoseRiceys = 1 << 24,
            [EnumValueDescription("RegistreESBTRoseRiceys", "RegistreESBTRoseRiceys")]
            RegistreESBTRoseRiceys = 1 << 25,
            [EnumValueDescription("RegistreESRatafia", "RegistreESRatafia")]
            RegistreESRatafia = 1 << 26,
            [EnumValueDescription("PRODUIT_CHAMPAGNE_LIQUEUR_EXPEDITION", "PRODUIT_CHAMPAGNE_LIQUEUR_EXPEDITION")]
            PRODUIT_CHAMPAGNE_LIQUEUR_EXPEDITION = 1 << 27,
            [EnumValueDescription("RegistreESChampMillesime", "RegistreESChampMillesime")]
            RegistreESChampMillesime = 1 << 28,
            // named by callers (the order of the Champagne register lines in the DRM print); no file shows their codes, and no
            // flag bit is left for them: values chosen below zero, outside the flags
            [EnumValueDescription("EntreeDestine", "EntreeDestine")]
            EntreeDestine = -1,
            [EnumValueDescription("EntreeAttente", "EntreeAttente")]
            EntreeAttente = -2,
            [EnumValueDescription("EntreeAttenteDegustNego", "EntreeAttenteDegustNego")]
            EntreeAttenteDegustNego = -3,
            [EnumValueDescription("SortieExpedition", "SortieExpedition")]
            SortieExpedition = -4,
            [EnumValueDescription("SortieElaboration", "SortieElaboration")]
            SortieElaboration = -5,
            [EnumValueDescription("SortieAnnulBon", "SortieAnnulBon")]
            SortieAnnulBon = -6,
            [EnumValueDescription("SortieDissolut", "SortieDissolut")]
            SortieDissolut = -7,
            [EnumValueDescription("SortieElabartvigne1", "SortieElabartvigne1")]
            SortieElabartvigne1 = -8,
            [EnumValueDescription("Manquant", "Manquant")]
            Manquant = -9,
            // named by the register print (ImpressionRegistreModule), which ORs them as flags and reads each ticked one
            // (GetFlags); no file shows their codes: their names stand as their codes. An int held no bit for them: the enum
            // is a long, and each takes the next free bit.
            [EnumValueDescription("", "AUCUN")]
            Aucun = None,
            [EnumValueDescription("EntreeLiquidite", "EntreeLiquidite")]
            EntreeLiquidite = 1L << 29,
            [EnumValueDescription("EntreeElaboration", "EntreeElaboration")]
            EntreeElaboration = 1L << 30,
            [EnumValueDescription("EmbouteillageTirage", "EmbouteillageTirage")]
            EmbouteillageTirage = 1L << 31,
            [EnumValueDescription("Embouteillage", "Embouteillage")]
            Embouteillage = 1L << 32,
            [EnumValueDescription("EntreeEmbouteilles", "EntreeEmbouteilles")]
            EntreeEmbouteilles = 1L << 33,
            [EnumValueDescription("EntreeVracSuccession", "EntreeVracSuccession")]
            EntreeVracSuccession = 1L << 34,
            [EnumValueDescription("EntreeEffervescents", "EntreeEffervescents")]
            EntreeEffervescents = 1L << 35,
            [EnumValueDescription("EntreeVinsDelimitesQualitesRegion", "EntreeVinsDelimitesQualitesRegion")]
            EntreeVinsDelimitesQualitesRegion = 1L << 36,
            [EnumValueDescription("EntreeRatafia", "EntreeRatafia")]
            EntreeRatafia = 1L << 37,
            [EnumValueDescription("EntreeAlcool", "EntreeAlcool")]
            EntreeAlcool = 1L << 38,
            [EnumValueDescription("EntreeAutreViticole", "EntreeAutreViticole")]
            EntreeAutreViticole = 1L << 39,
            [EnumValueDescription("EntreeAutreNonViticole", "EntreeAutreNonViticole")]
            EntreeAutreNonViticole = 1L << 40,
            [EnumValueDescription("EntreeElabChampRetour", "EntreeElabChampRetour")]
            EntreeElabChampRetour = 1L << 41,
            [EnumValueDescription("ToutesFamilles", "ToutesFamilles")]
            ToutesFamilles = 1L << 42,
        }

        /// <summary>
        ///   Types de registre manipulation
        /// </summary>
        public enum TypeRegistreAutre
        {
            /// <summary>
            ///   Registre de détention
            /// </summary>
            Detention,

            /// <summary>
            ///   Registre de manipulation
            /// </summary>
            Manipulation,

            /// <summary>
            /// Registre de liage VSI
            /// </summary>
            VSI,

            /// <summary>
            /// Registre du VCI
            /// </summary>
            VCI,

            /// <summary>
            /// Registres de coupage
            /// </summary>
            Coupage,

            /// <summary>
            /// Registres d'ajout de sucre à l'expédition
            /// </summary>
            SucreLiqueurMCR,

            /// <summary>
            /// Registres d'utilisation charbon pour décoloration
            /// </summary>
            UtilisationCharbon,

            /// <summary>
            /// Registre des ajouts d'acide pour modification d'acidité
            /// </summary>
            ModificationAcidite,

            /// <summary>
            /// Registres du liquide de tirage/expédition
            /// </summary>
            Tirage,

            // named by the register print (ImpressionRegistreModule); no file shows their values: each takes the next free one
            RegistreUtilisationSucreRegistreLiqueurMCRGrandeContenance = 9,
            RegistreUtilisationCharbonDecoloration = 10,
            RegistreModificationAcidite = 11,
            RegistreExportationVrac = 12,
            EtatDiversLoiFiscale = 13,
            VentesPetitesBouteilles = 14,
            OpWinesSecondDegre = 15,
            AnnexeSucre = 16
        }

        /// <summary>
        /// Types de registre embouteillage
        /// </summary>
        public enum TypeRegistreEmbou
        {
            /// <summary>
            /// Registre du contrôle des pertes
            /// </summary>
            AvecPerte = 0,

            /// <summary>
            /// Registre de l'incorporation alcool pur
            /// </summary>
            AlcoolPur,

            /// <summary>
            /// Registre de l'incorporation vin ComptaMat
            /// </summary>
            CompteurComptaMat,

            /// <summary>
            /// Registre de suivi des bouteilles
            /// </summary>
            Embouteillage,

            /// <summary>
            /// Registre de liquide de tirage
            /// </summary>
            Tirage,

            // named by the register print (ImpressionRegistreModule); no file shows their values: each takes the next free one
            RegistreTirage = 5,
            RegistreEmbouteillage = 6,
            RegistreEmbouteillagePertes = 7,
            RegistreEmbouteillageAlcoolPur = 8,
            RegistreEmbouteillageNumCmpt = 9
        }

        #endregion
    }
}
