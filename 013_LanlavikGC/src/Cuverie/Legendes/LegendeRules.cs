/*
 * Builds colour legends and matches displayed items to a legend entry. CalculerValeursLegendePlage
 * splits 0..valeurMax into equal numeric ranges, each with a colour taken along a gradient, and
 * can add one open-ended range whose upper bound is Double.MaxValue. AppliquerLegende uses the
 * legend's LegendeRefId to choose which property of the content to compare and how to match it: by
 * identifier, internal code, fixed value or numeric range. It returns the first matching entry or
 * null. ValeurMaxToDecimal lets the range branches compare decimal quantities against those double
 * bounds, including the Double.MaxValue sentinel.
 */
namespace Lanlavik.GC.Cuverie.Legendes
{
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Parametres;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// <para>Description :</para>
    ///     <para>Règles fonctionnelles des <see cref="LegendeRef"/></para>
    /// </summary>
    public static class LegendeRules
    {
        /// <summary>
        /// Calcule des valeurs de legende par trance
        /// </summary>
        /// <param name="valeurMax">valeur à atteindre avec le plus haut coefficient</param>
        /// <param name="nbValeurs">nombre de valeur pour la legende</param>
        /// <param name="couleurDepart">couleur de depart de la legende</param>
        /// <param name="couleurArrivee">couleur d'arrivé de la legende</param>
        /// <param name="ajouterValeurSupMax">flag d'ajout d'une valeur > à la valeur max</param>
        /// <returns>valeurs de legende calculée</returns>
        public static List<ValeurLegende> CalculerValeursLegendePlage(double valeurMax, int nbValeurs, string couleurDepart, string couleurArrivee, bool ajouterValeurSupMax)
        {
            List<ValeurLegende> resultat = new List<ValeurLegende>();
            // When an extra "above max" entry is requested it takes one of the nbValeurs slots, so
            // only nbValeurs - 1 equal ranges cover 0..valeurMax.
            int nbPlage = ajouterValeurSupMax ? nbValeurs - 1 : nbValeurs;
            // The width is rounded to two decimals; for example valeurMax 10 with 3 ranges gives
            // 3.33.
            double plage = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Standard, valeurMax / nbPlage, 2);
            // finIntervalle is declared outside the loop so that after the last pass it still
            // holds the upper bound of the last range, which becomes the lower bound of the
            // open-ended entry.
            double debutIntervalle, finIntervalle = plage;
            double coefficient = 0;
            for (int i = 0; i < nbPlage; i++)
            {
                // Consecutive ranges share a bound, because the end of range i and the start of
                // range i + 1 are both computed as (i + 1) * plage.
                debutIntervalle = i * plage;
                // The last range ends exactly at valeurMax rather than at nbPlage * plage, which
                // absorbs the rounding: with width 3.33 the ranges end at 3.33, 6.66 and 10
                // instead of stopping at 9.99.
                if (i == nbPlage - 1)
                {
                    finIntervalle = valeurMax;
                }
                else
                {
                    finIntervalle = (i + 1) * plage;
                }

                // The divisor is nbValeurs - 1, not nbPlage - 1. Without the extra entry, 4 values
                // give coefficients 0, 1/3, 2/3 and 1. With it, 5 values give 0, 0.25, 0.5 and
                // 0.75 for the ranges, and the extra entry takes couleurArrivee directly. A single
                // value gets coefficient 0, which avoids dividing by zero.
                coefficient = nbValeurs <= 1 ? 0 : i / (double)(nbValeurs - 1);

                ValeurLegende value = new ValeurLegende
                {
                    Id = Guid.NewGuid(),
                    Couleur = CouleurHelper.CalculerCouleurDegrade(couleurDepart, couleurArrivee, Convert.ToDecimal(coefficient)),
                    Libelle = debutIntervalle.ToString(CultureInfo.InvariantCulture) + " - " + finIntervalle.ToString(CultureInfo.InvariantCulture),
                    ValeurPlageMax = finIntervalle,
                    ValeurPlageMin = debutIntervalle,
                };

                resultat.Add(value);
            }

            // The open-ended entry starts at the last computed bound. For example, valeurMax 100
            // with 5 values gives 0–25, 25–50, 50–75, 75–100 and then "+ 100".
            if (ajouterValeurSupMax)
            {
                ValeurLegende value = new ValeurLegende
                {
                    Id = Guid.NewGuid(),
                    Couleur = couleurArrivee,
                    Libelle = " + " + finIntervalle.ToString(CultureInfo.InvariantCulture),
                    ValeurPlageMax = double.MaxValue,
                    ValeurPlageMin = finIntervalle,
                };

                resultat.Add(value);
            }

            return resultat;
        }

        /// <summary>
        /// Applique une legende
        /// </summary>
        /// <param name="legende">legende à appliquer</param>
        /// <param name="contenu">conteny à traiter</param>
        /// <returns>valeur de legende correspondant</returns>
        public static ValeurLegende AppliquerLegende(Legende legende, IContenuLegende contenu)
        {
            // The result stays null when LegendeRefId matches none of the known references, when a
            // guard below finds no product or container, or when no entry matches.
            ValeurLegende resultat = null;

            // Reference ids are compared case-insensitively. Each branch ends in List.Find, so
            // when several entries match, the first one in Valeurs wins.
            if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.AutreInfoProduit, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Produit != null)
                {
                    resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Produit.CouleurProduitId));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.CahierCharges, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Produit != null)
                {
                    // A product under several specifications maps to one shared entry whose
                    // ValeurFixeId equals the CahierCharges reference id itself; that comparison
                    // is case-sensitive, unlike the dispatch above. Exactly one specification maps
                    // to that specification's entry, and none leaves the result null.
                    if (contenu.Produit.CahiersCharges.Count > 1)
                    {
                        resultat = legende.Valeurs.Find(item => CuverieCst.LegendesRef.CahierCharges.Equals(item.ValeurFixeId));
                    }
                    else if (contenu.Produit.CahiersCharges.Count > 0)
                    {
                        resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Produit.CahiersCharges[0]));
                    }
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Capacite, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Contenant != null)
                {
                    // Capacity is a decimal, so the bounds are converted. The upper bound goes
                    // through ValeurMaxToDecimal because an open-ended entry's Double.MaxValue
                    // lies outside the decimal range. Both bounds are inclusive, so a value on a
                    // shared bound, such as 25 between 0–25 and 25–50, matches the earlier entry.
                    resultat = legende.Valeurs.Find(
                        item => item.ValeurPlageMin != null &&
                                item.ValeurPlageMax != null &&
                                contenu.Contenant.Capacite >= Convert.ToDecimal(item.ValeurPlageMin, CultureInfo.CurrentUICulture) &&
                                contenu.Contenant.Capacite <= LegendeRules.ValeurMaxToDecimal(item.ValeurPlageMax.Value)
                    );
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Couleur, StringComparison.OrdinalIgnoreCase))
            {
                // Colour and, further down, product type are matched on ValeurListeCodeInterne
                // rather than on ValeurListeIdTech like the other list-based references; an empty
                // id skips the search.
                if (contenu.Produit != null && !contenu.Produit.CouleurId.IsNullOrEmpty())
                {
                    resultat = legende.Valeurs.Find(item => contenu.Produit.CouleurId.Equals(item.ValeurListeCodeInterne));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Cuvee, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Produit != null)
                {
                    resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Produit.CuveeId));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Famille, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Produit != null)
                {
                    resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Produit.FamPdtId));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Millesime, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.MillesimeId));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ModeleBarrique, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Contenant != null)
                {
                    // Only the container has to exist; the id compared is
                    // ModeleBarriqueIdAAfficher, read from the content itself.
                    resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.ModeleBarriqueIdAAfficher));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Prix, StringComparison.OrdinalIgnoreCase))
            {
                // Price is compared as a nullable double directly against the double bounds. A
                // missing price makes the predicate false for every entry, so the result is null.
                resultat = legende.Valeurs.Find(
                    item => contenu.Contenu.Prix != null &&
                            item.ValeurPlageMin != null &&
                            item.ValeurPlageMax != null &&
                            contenu.Contenu.Prix >= item.ValeurPlageMin &&
                            contenu.Contenu.Prix <= item.ValeurPlageMax
                );
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Produit, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.ProduitId));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Remplissage, StringComparison.OrdinalIgnoreCase))
            {
                // EnumHelper.GetDataValue turns the filling-type enum into its data value so it
                // can be compared with the fixed-value id stored in each entry.
                resultat = legende.Valeurs.Find(item => EnumHelper.GetDataValue<TypeRemplissageEnum>(contenu.TypeRemplissage).Equals(item.ValeurFixeId));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.RemplissagePourcentage, StringComparison.OrdinalIgnoreCase))
            {
                // The percentage is converted to double and compared inclusively with the double
                // bounds, so no decimal conversion is needed here.
                resultat = legende.Valeurs.Find(
                    item => item.ValeurPlageMin != null &&
                            item.ValeurPlageMax != null &&
                            Convert.ToDouble(contenu.PourcentageRemplissage) >= item.ValeurPlageMin &&
                            Convert.ToDouble(contenu.PourcentageRemplissage) <= item.ValeurPlageMax
                );
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.RemplissageUnite, StringComparison.OrdinalIgnoreCase))
            {
                // This uses the same decimal comparison as the capacity branch, applied to the
                // filled quantity, and the sentinel upper bound is handled the same way.
                resultat = legende.Valeurs.Find(
                    item => item.ValeurPlageMin != null &&
                            item.ValeurPlageMax != null &&
                            contenu.Remplissage >= Convert.ToDecimal(item.ValeurPlageMin, CultureInfo.CurrentUICulture) &&
                            contenu.Remplissage <= LegendeRules.ValeurMaxToDecimal(item.ValeurPlageMax.Value)
                );
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.Stade, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.StadeId));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.TypeCuve, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Contenant != null)
                {
                    resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenant.TypeCuveId));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.TypeFroid, StringComparison.OrdinalIgnoreCase))
            {
                // The cooling type lives on the container's Detail, so both the container and its
                // Detail must be present.
                if (contenu.Contenant != null && contenu.Contenant.Detail != null)
                {
                    resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenant.Detail.TypeFroidId));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.TypeProduit, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Produit != null && !contenu.Produit.TypeProduitId.IsNullOrEmpty())
                {
                    resultat = legende.Valeurs.Find(item => contenu.Produit.TypeProduitId.Equals(item.ValeurListeCodeInterne));
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.UtilisationContenant, StringComparison.OrdinalIgnoreCase))
            {
                if (contenu.Contenant != null)
                {
                    // Usage is chosen in priority order: both flags true gives
                    // StockageEtVinification, then Stockage alone, then Vinification alone. A null
                    // flag counts as false, so a container with neither flag set maps to Vide.
                    if (contenu.Contenant.Stockage.HasValue && contenu.Contenant.Stockage.Value && contenu.Contenant.Vinification.HasValue && contenu.Contenant.Vinification.Value)
                    {
                        resultat = legende.Valeurs.Find(item => EnumHelper.GetDataValue<UtilisationContenantEnum>(UtilisationContenantEnum.StockageEtVinification).Equals(item.ValeurFixeId));
                    }
                    else if (contenu.Contenant.Stockage.HasValue && contenu.Contenant.Stockage.Value)
                    {
                        resultat = legende.Valeurs.Find(item => EnumHelper.GetDataValue<UtilisationContenantEnum>(UtilisationContenantEnum.Stockage).Equals(item.ValeurFixeId));
                    }
                    else if (contenu.Contenant.Vinification.HasValue && contenu.Contenant.Vinification.Value)
                    {
                        resultat = legende.Valeurs.Find(item => EnumHelper.GetDataValue<UtilisationContenantEnum>(UtilisationContenantEnum.Vinification).Equals(item.ValeurFixeId));
                    }
                    else
                    {
                        resultat = legende.Valeurs.Find(item => EnumHelper.GetDataValue<UtilisationContenantEnum>(UtilisationContenantEnum.Vide).Equals(item.ValeurFixeId));
                    }
                }
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre1, StringComparison.OrdinalIgnoreCase))
            {
                // The five free-zone references differ only in which ZoneLibre id of the content
                // they compare with ValeurListeIdTech.
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.ZoneLibre1Id));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre2, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.ZoneLibre2Id));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre3, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.ZoneLibre3Id));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre4, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.ZoneLibre4Id));
            }
            else if (string.Equals(legende.LegendeRefId, CuverieCst.LegendesRef.ZoneLibre5, StringComparison.OrdinalIgnoreCase))
            {
                resultat = legende.Valeurs.Find(item => item.ValeurListeIdTech.IsEqual(contenu.Contenu.ZoneLibre5Id));
            }

            return resultat;
        }

        /// <summary>
        /// Retourne la valeur double maximum en decimal
        /// </summary>
        /// <param name="valeurMax">valeur max en doublon</param>
        /// <returns>valeur max en decimal</returns>
        public static decimal ValeurMaxToDecimal(double valeurMax)
        {
            // Double.MaxValue, the open-ended bound written by CalculerValeursLegendePlage,
            // exceeds the decimal range and would make Convert.ToDecimal overflow. It is therefore
            // mapped to Decimal.MaxValue, and every other bound is converted as is.
            return valeurMax == Double.MaxValue ? Decimal.MaxValue : Convert.ToDecimal(valeurMax, CultureInfo.CurrentUICulture);
        }
    }
}
