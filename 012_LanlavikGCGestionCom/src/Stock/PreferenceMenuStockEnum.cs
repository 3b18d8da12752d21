using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Type de menu à utiliser en préférence lors de l'affichage
    /// du menu stock.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.PreferenceMenuStock")]
    public enum PreferenceMenuStockEnum
    {
        /// <summary>
        /// Here the second description argument is an int equal to the member's implicit value, 0
        /// and 1. Reordering the members would change the values but not these numbers.
        /// </summary>
        [EnumValueDescription("RecoltantCooperateur", 0)]
        RecoltantCooperateur,
        [EnumValueDescription("RecoltantManipulant", 1)]
        RecoltantManipulant,
        // Appended: no file shows the codes of the members below (ParamMenuStockRules reads them); they take the next numbers.
        [EnumValueDescription("VisibiliteParDefaut", 2)]
        VisibiliteParDefaut,
        [EnumValueDescription("VisibiliteParMenus", 3)]
        VisibiliteParMenus,
        // Appended: no file shows its code (ParamMenuStockService reads it); it takes the next number.
        [EnumValueDescription("Complet", 4)]
        Complet
    }
}
