using System;

namespace Lanlavik.GC.Common.Impressions
{
    /// <summary>
    /// Les différents types de colonnes pour le rapport générique.
    /// </summary>
    public static class ChampsColonneRG
    {
        /// <summary>
        /// These values are column keys for the generic report, so renaming one breaks every layout
        /// that refers to it by this text.
        /// </summary>
        public static readonly string Titre1 = "Titre1";

        public static readonly string Titre2 = "Titre2";

        public static readonly string Detail1 = "Detail1";

        public static readonly string Detail2 = "Detail2";

        public static readonly string Image1 = "Image1";

        public static readonly string Image2 = "Image2";
    }
}
