using System;
using Lanlavik.Resources;
using Lanlavik.Data;
using Lanlavik.Data.Enums;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Enum regroupant les opérations de compraison dans les travaux tiers
    /// </summary>
    [EnumDescription("GestionCom.Tiers.TravauxClientFournisseur.TravauxTiersComparaisonSupInf")]
    public enum TravauxTiersComparaisonSupInfEnum
    {
        /// <summary>
        /// Supérieur ou égal
        /// </summary>
        [EnumValueDescription("SupOuEgal", ResourcesSource.Tool_GestionCom, 0)]
        SupOuEgal = 0,
    
        /// <summary>
        /// Inférieur ou égal
        /// </summary>
        [EnumValueDescription("InfOuEgal", ResourcesSource.Tool_GestionCom, 1)]
        InfOuEgal = 1,
    }
}
