using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Critère de filtre des documents = critère à appliquer aux valeurs numériques comme la marge % , les quantités etc etc 
    /// </summary>
    [EnumDescription("GestionCom.Tiers.TravauxClientFournisseur.TravauxTiersCritereFiltreDocument")]
    public enum TravauxTiersCritereFiltreDocumentEnum
    {
        /// <summary>
        /// Critère de quantité
        /// </summary>
        [EnumValueDescription("Quantite", ResourcesSource.Tool_GestionCom, 0)]
        Quantite = 0,
    
        /// <summary>
        /// Critère de quantité 2
        /// </summary>
        [EnumValueDescription("Quantite2", ResourcesSource.Tool_GestionCom, 1)]
        Quantite2 = 1,
    
        /// <summary>
        /// Critère de quantité unitaire
        /// </summary>
        [EnumValueDescription("QuantiteUnitaire", ResourcesSource.Tool_GestionCom, 2)]
        QuantiteUnitaire = 2,
        
        /// <summary>
        /// Critère de valeur du chiffre d'affaire HT
        /// </summary>
        [EnumValueDescription("CAHT", ResourcesSource.Tool_GestionCom, 4)]
        CAHT = 3,
    
        /// <summary>
        /// Critère de valeur du chiffre d'affaire TTC
        /// </summary>
        [EnumValueDescription("CATTC", ResourcesSource.Tool_GestionCom, 5)]
        CATTC = 4,
    
        /// <summary>
        /// Critère de marge
        /// </summary>
        [EnumValueDescription("Marge", ResourcesSource.Tool_GestionCom, 6)]
        Marge = 5,
    
        /// <summary>
        /// Critère de nombre de colis
        /// </summary>
        [EnumValueDescription("NbColis", ResourcesSource.Tool_GestionCom, 7)]
        NbColis = 6,
    
        /// <summary>
        /// Critère de volume
        /// </summary>
        [EnumValueDescription("Volume", ResourcesSource.Tool_GestionCom, 8)]
        Volume = 7,

		/// <summary>
		/// Montant commission
		/// </summary>
		[EnumValueDescription("MontantCom", ResourcesSource.Tool_GestionCom, 9)]
		MontantCom = 8,

		/// <summary>
		/// Critère travaux tiers sur équivalent bouteilles
		/// </summary>
		[EnumValueDescription("EquivalentBouteilles", ResourcesSource.Tool_GestionCom, 10)]
		EquivalentBouteilles = 9,
        // named by callers; no file shows its code
        [EnumValueDescription("EtatGMBAnnnee", "EtatGMBAnnnee")]
        EtatGMBAnnnee = 10,
    }
}
