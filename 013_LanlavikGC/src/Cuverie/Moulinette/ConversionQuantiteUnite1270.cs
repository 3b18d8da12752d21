namespace Lanlavik.GC.Cuverie.Moulinette
{
    using System;
    using System.Collections;
    using System.Reflection;

    /// <summary>
    /// Classe de gestin de la conversion de l'unitée du volume des contenus.
    /// </summary>
    public static class ConversionQuantiteUnite1270
    {
        /// <summary>
        /// Convertit les quantités en fonction de l'unité passée en paramètre.
        /// </summary>
        /// <param name="quantiteEnLitres">La quantité en litre.</param>
        /// <param name="paramUniteContenu">L'unité des contenus.</param>
        /// <returns>La quantité convertie</returns>
        public static decimal ConvertirQuantite(decimal quantiteEnLitres, ParamUniteContenu1270 paramUniteContenu)
        {
            // Only the hectolitre code converts; any other code leaves the quantity as it is.
            if (paramUniteContenu.CodeUniteContenu.Equals(CuverieCst1270.Unite.HECTOLITRE))
            {
                // One hectolitre is 100 litres, so 2500 litres gives 25.
                return quantiteEnLitres / 100;
            }

            return quantiteEnLitres;
        }

        /// <summary>
        /// Convertit les quantités en Litre.
        /// </summary>
        /// <param name="quantiteUnite">La quantité en Unité.</param>
        /// <param name="paramUniteContenu">L'unité des contenus.</param>
        /// <returns>La quantité convertie</returns>
        public static decimal ConvertirQuantiteEnLitres(decimal quantiteUnite, ParamUniteContenu1270 paramUniteContenu)
        {
            if (paramUniteContenu.CodeUniteContenu.Equals(CuverieCst1270.Unite.HECTOLITRE))
            {
                // The reverse of the division above: 25 hectolitres give 2500 litres.
                return quantiteUnite * 100;
            }

            return quantiteUnite;
        }

        /// <summary>
        /// Convertit les propriétés de type <see cref="QuantiteAttribute1270"/> d'une entité en fonction de l'unité passée en paramètre.
        /// </summary>
        /// <param name="entite">L'entité dont les propriétés de type QuantiteAttribute1270 doivent être converties.</param>
        /// <param name="paramUniteContenu">L'unité des contenus.</param>
        public static void ConvertirQuantites(object entite, ParamUniteContenu1270 paramUniteContenu)
        {
            // When the unit setting is litres, this returns before any reflection work is done.
            if (paramUniteContenu.UniteContenu == UniteContenuEnum1270.Litre)
            {
                return;
            }

            // Every public property is read through reflection, and each decimal marked with
            // QuantiteAttribute1270 is rewritten in place.
            foreach (var prop in entite.GetType().GetProperties())
            {
                foreach (var customAttribute in Attribute.GetCustomAttributes(prop))
                {
                    // The attribute type must match exactly, so subclasses of the attribute are
                    // ignored, and nullable decimal properties are not converted.
                    if (customAttribute.GetType() == typeof(QuantiteAttribute1270) && prop.PropertyType == typeof(decimal))
                    {
                        // Calling this twice on the same entity divides by 100 twice, so each
                        // entity must be converted exactly once.
                        prop.SetValue(entite, ConvertirQuantite((decimal)prop.GetValue(entite, null), paramUniteContenu), null);
                    }
                }
            }
        }

        /// <summary>
        /// Convertit les propriétés de type <see cref="QuantiteAttribute1270"/> d'une liste d'entité en fonction de l'unité passée en paramètre.
        /// </summary>
        /// <param name="listeEntites">La liste d'entité dont les propriétés de type QuantiteAttribute1270 doivent être convertie.</param>
        /// <param name="paramUniteContenu">L'unité des contenus.</param>
        public static void ConvertirQuantites(IEnumerable listeEntites, ParamUniteContenu1270 paramUniteContenu)
        {
            if (paramUniteContenu.UniteContenu == UniteContenuEnum1270.Litre)
            {
                return;
            }

            foreach (var objet in listeEntites)
            {
                ConvertirQuantites(objet, paramUniteContenu);
            }
        }

        /// <summary>
        /// Convertit les propriétés de type <see cref="QuantiteAttribute1270"/> d'une entité en fonction de l'unité litre.
        /// </summary>
        /// <param name="entite">L'entité dont les propriétés de type QuantiteAttribute1270 doivent être converties.</param>
        /// <param name="paramUniteContenu">L'unité des contenus.</param>
        public static void ConvertirQuantitesEnLitres(object entite, ParamUniteContenu1270 paramUniteContenu)
        {
            // The litre check returns early here just as it does for the opposite conversion.
            if (paramUniteContenu.UniteContenu == UniteContenuEnum1270.Litre)
            {
                return;
            }

            foreach (var prop in entite.GetType().GetProperties())
            {
                foreach (var customAttribute in Attribute.GetCustomAttributes(prop))
                {
                    if (customAttribute.GetType() == typeof(QuantiteAttribute1270) && prop.PropertyType == typeof(decimal))
                    {
                        // This multiplies in place, so running it on values already in litres
                        // scales them by 100 again.
                        prop.SetValue(entite, ConvertirQuantiteEnLitres((decimal)prop.GetValue(entite, null), paramUniteContenu), null);
                    }
                }
            }
        }

        /// <summary>
        /// Convertit les propriétés de type <see cref="QuantiteAttribute1270"/> d'une liste d'entité en fonction de l'unité litre.
        /// </summary>
        /// <param name="listeEntites">La liste d'entité dont les propriétés de type QuantiteAttribute1270 doivent être convertie.</param>
        /// <param name="paramUniteContenu">L'unité des contenus.</param>
        public static void ConvertirQuantitesEnLitres(IEnumerable listeEntites, ParamUniteContenu1270 paramUniteContenu)
        {
            if (paramUniteContenu.UniteContenu == UniteContenuEnum1270.Litre)
            {
                return;
            }

            foreach (var objet in listeEntites)
            {
                ConvertirQuantitesEnLitres(objet, paramUniteContenu);
            }
        }
    }
}
