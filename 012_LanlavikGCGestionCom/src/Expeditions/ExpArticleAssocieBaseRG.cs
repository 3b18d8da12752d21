/*
 * Holds the string keys for associated-article report fields: one reserved name, plus short
 * identifiers for code, quantity, sortie and unit prices.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
    public static class ExpArticleAssocieBaseRGChampReserve
    {
        public static readonly string ArtAss_Code = "ArtAss_Code";
    }

    public static class ExpArticleAssocieBaseRGChampCst
    {
        public static readonly string Code = "Code";
        /// <summary>
        /// Quantite maps to the shorter key Qte, not to its member name.
        /// </summary>
        public static readonly string Quantite = "Qte";
        public static readonly string Sortie = "Sortie";
        public static readonly string PrixUnitaireHT = "PrixUnitaireHT";
        public static readonly string PrixUnitaireTTC = "PrixUnitaireTTC";
    }
}
