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
        ParDetention = 2
    }
}
