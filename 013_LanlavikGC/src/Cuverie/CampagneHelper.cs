/*
 * Small static helpers: the date span of a season, a reversed DateTime comparison, and filter
 * tests in which a filter that is not set accepts any value.
 */
using Lanlavik.GC.Cuverie.Parametres;
using System;

namespace Lanlavik.GC.Cuverie
{
    public static class CampagneHelper
    {
        public static void DonnerDatesCampagne(int campagne, ParamCampagne paramCampagne, out DateTime dtDebut, out DateTime dtFin)
        {
            // The season starts on the first day of MoisDebut in year campagne. For example,
            // campagne 2020 with MoisDebut 9 gives 1 Sep 2020. A MoisDebut outside 1–12 makes the
            // DateTime constructor throw.
            dtDebut = new DateTime(campagne, paramCampagne.MoisDebut, 1);
            // One year on, less one day: 1 Sep 2020 gives an end of 31 Aug 2021, so the span is
            // inclusive on both ends.
            dtFin = dtDebut.AddYears(1).AddDays(-1);
        }
    }

    public static class Comparers
    {
        public static int CompareDateTimesDesc(DateTime dt1, DateTime dt2)
        {
            // Negating CompareTo reverses the order, so a sort that uses this as its Comparison
            // puts the latest dates first.
            return dt1.CompareTo(dt2) * -1;
        }
    }

    public static class FiltreHelperCV
    {
        public static bool RespecteFiltreSiFiltreNonNul(Guid? valeur, Guid? filtre)
        {
            // A null or empty filter accepts everything; otherwise the value must match the
            // filter.
            return filtre.IsNullOrEmpty() || filtre.IsEqual(valeur);
        }

        public static bool RespecteFiltreSiFiltreNonNul(string valeur, string filtre)
        {
            // The test is ordinal and case-sensitive, and a null or empty value never matches a
            // non-empty filter.
            return string.IsNullOrEmpty(filtre) || !string.IsNullOrEmpty(valeur) && valeur.Equals(filtre);
        }

        public static bool RespecteFiltreSiFiltreNonNul(bool? valeur, bool filtre)
        {
            // A false filter accepts everything. A true filter needs valeur to be true, and null
            // counts as not true.
            return !filtre || valeur.HasValue && valeur.Value;
        }

        public static bool RespecteFiltreListe(Guid? valeur, System.Collections.Generic.List<Guid> filtres)
        {
            // An empty list accepts everything. With a non-empty list, a null value is rejected;
            // filtres itself must not be null.
            return filtres.Count == 0 || valeur.HasValue && filtres.Contains(valeur.Value);
        }

        public static bool RespecteFiltreListe(string valeur, System.Collections.Generic.List<string> filtres)
        {
            // Unlike the Guid overload, a null valeur passes when the list contains null.
            return filtres.Count == 0 || filtres.Contains(valeur);
        }

        public static bool RespecteFiltrePlageValeurs(decimal? valeur, decimal? filtreValeurMin, decimal? filtreValeurMax)
        {
            // Each bound is optional and inclusive, and a null value fails any bound that is set.
            // For example, with min 10 and no max, 10 passes, 9.9 fails and null fails.
            return (!filtreValeurMin.HasValue || valeur.HasValue && valeur.Value >= filtreValeurMin.Value) &&
                (!filtreValeurMax.HasValue || valeur.HasValue && valeur.Value <= filtreValeurMax.Value);
        }
    }
}
