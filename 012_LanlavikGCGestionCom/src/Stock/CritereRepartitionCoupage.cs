using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Critère de répartition du coupage
    /// </summary>
    public enum CritereRepartitionCoupage
    {
        /// <summary>
        /// Millésime
        /// </summary>
        [EnumValueDescription("GestionCom.Stock.Lookup.CritereRepartitionCoupage.Millesime")]
        Millesime,

        /// <summary>
        /// Cépage
        /// </summary>
        [EnumValueDescription("GestionCom.Stock.Lookup.CritereRepartitionCoupage.Cepage")]
        Cepage,

        /// <summary>
        /// Famille
        /// </summary>
        [EnumValueDescription("GestionCom.Stock.Lookup.CritereRepartitionCoupage.Famille")]
        Famille
    }
}
