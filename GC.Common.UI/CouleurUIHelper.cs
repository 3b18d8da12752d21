namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Font colours of the GC grids, by row state (bound by the screens' CouleurFonte properties).
    /// </summary>
    public static class CouleurUIHelper
    {
        /// <summary>
        /// Colour of a grid row's text: white on the selected row's highlight, grey for a hidden
        /// (not visible) element, black otherwise.
        /// </summary>
        public static string CouleurFonteLigneGrid(bool estSelectionne, bool visibilite)
        {
            if (estSelectionne)
            {
                return "White";
            }
            return visibilite ? "Black" : "Gray";
        }

        /// <summary>
        /// Colour of an element's text in a navigation list: grey for an unusable or hidden element, black otherwise (unknown counts as usable, visible).
        /// </summary>
        public static string DonnerCouleurTexteInutilisableOuInvisible(bool? inutilisable, bool? visibilite)
        {
            return inutilisable == true || visibilite == false ? "Gray" : "Black";
        }
    }
}
