using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Modes de calcul en affichage des résultats de la consultation des stocks.
    /// </summary>
    public enum ConsultStockModeCalcul
    {
        /// <summary>
        /// Explicit values 0 to 2. ParQuantite, 0, is what an unset field holds.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ParQuantite", "QTE")]
        ParQuantite = 0,
        [EnumValueDescription("ParFiscalisation", "FISCA")]
        ParFiscalisation = 1,
        [EnumValueDescription("ParDetention", "DETEN")]
        ParDetention = 2,
        // No file shows the codes of the members below (the Stock DALs and services of part 014 read them): their names stand as their codes.
        [EnumValueDescription("Acquitte", "Acquitte")] Acquitte,
        [EnumValueDescription("DetentionDroit", "DetentionDroit")] DetentionDroit,
        [EnumValueDescription("EnValeur", "EnValeur")] EnValeur,
        [EnumValueDescription("EtatFiscal", "EtatFiscal")] EtatFiscal,
        [EnumValueDescription("Fiscal", "Fiscal")] Fiscal,
        [EnumValueDescription("StandardDetailParColisage", "StandardDetailParColisage")] StandardDetailParColisage,
        [EnumValueDescription("StandardParColisage", "StandardParColisage")] StandardParColisage,
        [EnumValueDescription("Stock", "Stock")] Stock,
        // Other name the stock consultation gives the quantity mode (same value).
        [EnumValueDescription("ParQuantite", "QTE")] Quantite = ParQuantite,
        // named by callers (the stock consultation); no file shows its code: its name stands as its code.
        [EnumValueDescription("EnLibre", "EnLibre")] EnLibre = 11
    }
}
