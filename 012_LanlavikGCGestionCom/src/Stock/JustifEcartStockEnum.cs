using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Type d'info pour justifier un écart de stock
    /// </summary>
    [Flags]
    public enum JustifEcartStockEnum
    {
        /// <summary>
        /// Article inutilisable
        /// </summary>
        ProduitInutilisable = 1,

        /// <summary>
        /// Degré différent
        /// </summary>
        DegreDifferent = 2,

        /// <summary>
        /// Unité incohérente
        /// </summary>
        UniteStock = 4,

        /// <summary>
        /// Il s'agit d'une constatation lorsqu'un produit champagne se trouve en stock et en mouvement avec un type de commercialisation autre
        /// que standard
        /// </summary>
        ChampagneTypeCommercialsationStandard = 8,
        // named by callers; no file shows its code
        ChampagneAvecRemboursement = 16,
        Degre = 32,
        Inutilisable = 64,
        Unites = 128,
    }
}
