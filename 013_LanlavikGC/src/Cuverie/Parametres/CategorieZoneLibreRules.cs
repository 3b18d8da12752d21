/*
 * Converts between the free-zone category codes ZL1 to ZL5, held as strings in CuverieCst, and
 * CategorieZoneLibreEnum, with one overload per direction. The enum-to-string overload returns the
 * same constants that the string-to-enum overload tests, so ZONE_LIBRE1 to ZONE_LIBRE5 survive a
 * round trip unchanged. Anything else becomes AUCUN in one direction and an empty string in the
 * other.
 */
namespace Lanlavik.GC.Cuverie.Parametres
{
    using System;

    /// <summary>
    /// <para>Description :</para>
    /// <para>Règles de gestion sur les categorie des zones libres</para>
    /// </summary>
    public static class CategorieZoneLibreRules
    {
        /// <summary>
        /// Conversion du type de zone libre du produit en un type de categorie zone libre
        /// </summary>
        /// <param name="categorieZoneLibre">Type de zone libre du produit</param>
        /// <returns>Categorie de zone libre</returns>
        public static CategorieZoneLibreEnum ConvertirCategorieZoneLibre(string categorieZoneLibre)
        {
            // Each code is tested in turn with a case-insensitive ordinal comparison, so the
            // input's casing does not affect which zone it maps to.
            if (String.Equals(categorieZoneLibre, Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL1, StringComparison.OrdinalIgnoreCase))
            {
                return CategorieZoneLibreEnum.ZONE_LIBRE1;
            }
            else
            {
                if (String.Equals(categorieZoneLibre, Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL2, StringComparison.OrdinalIgnoreCase))
                {
                    return CategorieZoneLibreEnum.ZONE_LIBRE2;
                }
                else
                {
                    if (String.Equals(categorieZoneLibre, Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL3, StringComparison.OrdinalIgnoreCase))
                    {
                        return CategorieZoneLibreEnum.ZONE_LIBRE3;
                    }
                    else
                    {
                        if (String.Equals(categorieZoneLibre, Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL4, StringComparison.OrdinalIgnoreCase))
                        {
                            return CategorieZoneLibreEnum.ZONE_LIBRE4;
                        }
                        else
                        {
                            if (String.Equals(categorieZoneLibre, Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL5, StringComparison.OrdinalIgnoreCase))
                            {
                                return CategorieZoneLibreEnum.ZONE_LIBRE5;
                            }
                            else
                            {
                                // Any string that is none of the five codes yields AUCUN rather
                                // than an error, so callers must treat AUCUN as the unrecognised
                                // case.
                                return CategorieZoneLibreEnum.AUCUN;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Conversion d'une categorie de zone libre en une string
        /// </summary>
        /// <param name="categorieZoneLibre">Categorie de zone libre du produit</param>
        /// <returns>Nom de la zone libre</returns>
        public static string ConvertirCategorieZoneLibre(CategorieZoneLibreEnum categorieZoneLibre)
        {
            // This is the inverse of the string overload. Because it returns the constants
            // themselves, the casing of a string passed to the other overload is not kept on a
            // round trip.
            switch (categorieZoneLibre)
            {
                case CategorieZoneLibreEnum.ZONE_LIBRE1:
                    return Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL1;
                case CategorieZoneLibreEnum.ZONE_LIBRE2:
                    return Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL2;
                case CategorieZoneLibreEnum.ZONE_LIBRE3:
                    return Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL3;
                case CategorieZoneLibreEnum.ZONE_LIBRE4:
                    return Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL4;
                case CategorieZoneLibreEnum.ZONE_LIBRE5:
                    return Lanlavik.GC.Cuverie.CuverieCst.CategorieZoneLibre.ZL5;
                // AUCUN, and any other enum value outside the five zones, gives an empty string,
                // not null.
                default:
                    return string.Empty;
            }
        }
    }
}
