using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Gestion;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    #region TypeVinAlcEnum
    /// <summary>
    /// Type d'un vin ou un alcool dans ComptaMat
    /// Si les valeurs du type Enum sont modifiées,
    /// tous les onglets unicité dans les grilles de paramètres doivent être modifiées en conséquence
    /// (LigneParametreList, TypeRegistreGridPresenter, ReferenceUnique)
    /// TypeDeProduit.ComboBox
    /// </summary>
    public enum TypeVinAlcEnum
    {
        /// <summary>
        /// Vin Liquoreux
        /// </summary>
        [EnumValueDescription("", 2)]
        VinLiqueur,

        /// <summary>
        /// Vin de base à produire des vins mousseux
        /// </summary>
        [EnumValueDescription("", 1)]
        VinBasePourEfferv,

        /// <summary>
        /// Vin de paille
        /// </summary>
        [EnumValueDescription("", 3)]
        VinDePaille,

        /// <summary>
        /// Vin sélectionné de grain noble
        /// </summary>
        [EnumValueDescription("", 4)]
        VinSelecGrainNoble,

        /// <summary>
        /// Vin de triées successives
        /// </summary>
        [EnumValueDescription("", 5)]
        VinTrieesSuccessives,

        /// <summary>
        /// Vin de vendange tardive
        /// </summary>
        [EnumValueDescription("", 6)]
        VinVendangesTardives,

        /// <summary>
        /// Vin doux naturels
        /// </summary>
        [EnumValueDescription("", 7)]
        VinDouxNaturel,

        /// <summary>
        /// Vin jaune
        /// </summary>
        [EnumValueDescription("", 8)]
        VinJaune,

        /// <summary>
        /// Vin mousseux - cremant
        /// </summary>
        [EnumValueDescription("", 10)]
        VinMousseuxCremant,

        /// <summary>
        /// Vin mousseux - cuve close ou method rurale
        /// </summary>
        [EnumValueDescription("", 9)]
        VinMousseux,

        /// <summary>
        /// Vin mousseux - méthode champenoise ou traditionnelle
        /// </summary>
        [EnumValueDescription("", 11)]
        VinMousseuxMethodeTrad,

        /// <summary>
        /// Vin pétillant
        /// </summary>
        [EnumValueDescription("", 12)]
        VinPetillant,

        /// <summary>
        /// Vin primeur ou nouveau fréminé malolactiquement non mousseux
        /// </summary>
        [EnumValueDescription("", 13)]
        VinPrimeur,
        
        /// <summary>
        /// Vin sur lie commercialisé avant le 31 Mars suivant la récolte
        /// </summary>
        [EnumValueDescription("", 14)]
        VinSurLie,

        /// <summary>
        /// Vin tranquille
        /// </summary>
        [EnumValueDescription("", 15)]
        VinTranquille,

        /// <summary>
        /// Eau de vie de cidre 
        /// </summary>
        [EnumValueDescription("", 16)]
        EauDeVieCidre,

        /// <summary>
        /// Eau de vie de fruits
        /// </summary>
        [EnumValueDescription("", 17)]
        EauDeVieFruits,
        
        /// <summary>
        /// Eau de vie de marc
        /// </summary>
        [EnumValueDescription("", 18)]
        EauDeVieMarc,

        /// <summary>
        /// Eau de vie de poiré
        /// </summary>
        [EnumValueDescription("", 19)]        
        EauDeViePoire,

        /// <summary>
        /// Eau de vie de vin
        /// </summary>
        [EnumValueDescription("", 20)]      
        EauDeVieVin,

        /// <summary>
        /// Rhum
        /// </summary>        
        [EnumValueDescription("", 21)]
        Rhum,

        /// <summary>
        /// Apéritif à base de cidre
        /// </summary>
        [EnumValueDescription("", 22)]        
        AperitifCidre,

        /// <summary>
        /// Cidre
        /// </summary>
        [EnumValueDescription("", 23)]
        Cidre,

        /// <summary>
        /// Liqueur
        /// </summary>
        [EnumValueDescription("", 24)]
        Liqueur,

        /// <summary>
        /// Poiré 
        /// </summary>
        [EnumValueDescription("", 25)]
        Poire,

        /// <summary>
        /// Bière 
        /// </summary>
        [EnumValueDescription("", 26)]
        Biere,

        /// <summary>
        /// PREMIX 
        /// </summary>
        [EnumValueDescription("", 27)]
        Premix,

        /// <summary>
        /// Autre vin sans AOC IGP ou sans IG
        /// </summary>
        [EnumValueDescription("", 28)]
        AutreVin,

        /// <summary>
        /// Autre alcool
        /// </summary>
        [EnumValueDescription("", 29)]
        AutreAlcool,

        /// <summary>
        /// Vin de raisin sur-mûri
        /// </summary>
        [EnumValueDescription("", 30)]
        VinDeRaisinSurmuri,

        /// <summary>
        /// Vin destiné à l'élaboration
        /// </summary>
        [EnumValueDescription("", 31)]
        VinDestineALElaboration,
        [EnumValueDescription("VinDoux_PourEffervescent", "VinDoux_PourEffervescent")]
        VinDoux_PourEffervescent,
        [EnumValueDescription("EauDeVie", "EauDeVie")]
        EauDeVie,
        [EnumValueDescription("APEforAlcool28", "APEforAlcool28")]
        APEforAlcool28,
        [EnumValueDescription("AperitifALaGentiane", "AperitifALaGentiane")]
        AperitifALaGentiane,
        [EnumValueDescription("Apte_A_Titre_Masse_Volumique_20_Inf_0_97", "Apte_A_Titre_Masse_Volumique_20_Inf_0_97")]
        Apte_A_Titre_Masse_Volumique_20_Inf_0_97,
        [EnumValueDescription("Whiskey", "Whiskey")]
        Whiskey,
        [EnumValueDescription("AutreVinFermente", "AutreVinFermente")]
        AutreVinFermente,
        // Appended: no file shows the code of MD_Mutage (RecolteRules reads it); the name stands as the code.
        [EnumValueDescription("MD_Mutage", "MD_Mutage")]
        MD_Mutage,
    }
    #endregion
}
