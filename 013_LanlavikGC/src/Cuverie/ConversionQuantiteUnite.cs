/*
 * Converts container quantities between litres and the unit set in ParamUniteContenu. The
 * single-value methods divide or multiply by 100 when the unit code is hectolitre and otherwise
 * return the value unchanged. The object and list overloads use reflection to rewrite, in place,
 * every decimal property tagged with QuantiteAttribute. Nothing records that an entity has already
 * been converted, so calling ConvertirQuantites twice divides twice. The bulk methods exit early
 * on the UniteContenu enum, while the factor comes from CodeUniteContenu, so the two must name the
 * same unit.
 */
using Lanlavik.GC.Cuverie.Parametres;
using System;
using System.Collections;
using System.Reflection;

namespace Lanlavik.GC.Cuverie
{
    public static class ConversionQuantiteUnite
    {
        #region Public Methods

        public static decimal ConvertirQuantite(decimal quantiteEnLitres, ParamUniteContenu paramUniteContenu)
        {
            Requires.NotNull(paramUniteContenu, "paramUniteContenu");

            if (paramUniteContenu.CodeUniteContenu.Equals(CuverieCst.Unite.HECTOLITRE))
            {
                // Example: 250 litres become 2.5 hectolitres. Decimal division keeps the result
                // exact.
                return quantiteEnLitres / 100M;
            }
            return quantiteEnLitres;
        }

        public static decimal ConvertirQuantiteEnLitres(decimal quantiteUnite, ParamUniteContenu paramUniteContenu)
        {
            if (paramUniteContenu.CodeUniteContenu.Equals(CuverieCst.Unite.HECTOLITRE))
            {
                // Reverse of ConvertirQuantite: 2.5 hectolitres become 250 litres.
                return quantiteUnite * 100;
            }
            return quantiteUnite;
        }

        public static void ConvertirQuantites(object entite, ParamUniteContenu paramUniteContenu)
        {
            // Litres are already the storage unit, so the reflection pass is skipped.
            if (paramUniteContenu.UniteContenu == UniteContenuEnum.Litre)
                return;

            // Only public properties are visited; fields are ignored even when tagged.
            PropertyInfo[] proprietes = entite.GetType().GetProperties();
            foreach (var property in proprietes)
            {
                Attribute[] attributes = Attribute.GetCustomAttributes(property);
                foreach (Attribute a in attributes)
                {
                    // The attribute type must match exactly, and the property must be decimal, not
                    // decimal?, so nullable quantities are left untouched.
                    if (a.GetType() == typeof(QuantiteAttribute) && property.PropertyType == typeof(Decimal))
                    {
                        // A tagged property must have a public setter, or SetValue throws.
                        property.SetValue(entite, (object)ConvertirQuantite((decimal)property.GetValue(entite, null), paramUniteContenu), null);
                    }
                }
            }
        }

        public static void ConvertirQuantites(IEnumerable listeEntites, ParamUniteContenu paramUniteContenu)
        {
            if (paramUniteContenu.UniteContenu == UniteContenuEnum.Litre)
                return;

            foreach (var item in listeEntites)
            {
                // Each item must be non-null, because the object overload calls GetType on it.
                ConvertirQuantites(item, paramUniteContenu);
            }
        }

        public static void ConvertirQuantitesEnLitres(object entite, ParamUniteContenu paramUniteContenu)
        {
            // Same early exit as ConvertirQuantites: for litres, the values are already in litres.
            if (paramUniteContenu.UniteContenu == UniteContenuEnum.Litre)
                return;

            PropertyInfo[] proprietes = entite.GetType().GetProperties();
            foreach (var property in proprietes)
            {
                Attribute[] attributes = Attribute.GetCustomAttributes(property);
                foreach (Attribute a in attributes)
                {
                    if (a.GetType() == typeof(QuantiteAttribute) && property.PropertyType == typeof(Decimal))
                    {
                        // Mirror of the loop in ConvertirQuantites, multiplying instead of
                        // dividing.
                        property.SetValue(entite, (object)ConvertirQuantiteEnLitres((decimal)property.GetValue(entite, null), paramUniteContenu), null);
                    }
                }
            }
        }

        public static void ConvertirQuantitesEnLitres(IEnumerable listeEntites, ParamUniteContenu paramUniteContenu)
        {
            if (paramUniteContenu.UniteContenu == UniteContenuEnum.Litre)
                return;

            foreach (var item in listeEntites)
            {
                // Converts each element in place; the collection itself is not changed.
                ConvertirQuantitesEnLitres(item, paramUniteContenu);
            }
        }
        #endregion Public Methods
    }
}
