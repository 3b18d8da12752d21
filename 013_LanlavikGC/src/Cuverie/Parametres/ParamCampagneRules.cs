/*
 * Tests harvest-period settings while ignoring the year. Both dates are moved into the current
 * year and only day and month are compared. A period whose end falls earlier in the year than its
 * start is treated as running over the turn of the year. EstGestionPeriodeVendangeActive is the
 * entry point for the "is today inside the period" question, and it relies on the private
 * comparison helpers.
 */
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres {
    public static class ParamCampagneRules {
        /// <summary>
        /// Returns false when either date is missing. It returns true only when the start's day and
        /// month come strictly after the end's, for example a start in month 9 and an end in month
        /// 2. Equal day and month return false.
        /// </summary>
        public static bool EstDateFinAnterieureDateDebutSansAnnees(ParamCampagne paramCampagne) {
            DateTime? dateDebutPeriodeVendange = paramCampagne.DateDebutPeriodeVendange;
            DateTime? dateFinPeriodeVendange = paramCampagne.DateFinPeriodeVendange;

            if (dateDebutPeriodeVendange == null || dateFinPeriodeVendange == null) {
                return false;
            }
            return ComparerDatesSansConsidererAnnee(dateDebutPeriodeVendange.Value, dateFinPeriodeVendange.Value) ==
                   ComparaisonDatesEnum.Date1PosterieureDate2;
        }

        /// <summary>
        /// Both dates are shifted by the years between them and DateTime.Today, and .Date drops the
        /// time of day. A 29 February moved into a non-leap year becomes 28 February through
        /// AddYears, so it compares equal to 28 February. The shift uses DateTime.Today, not the
        /// aujourdHui value passed by callers.
        /// </summary>
        private static ComparaisonDatesEnum ComparerDatesSansConsidererAnnee(DateTime date1, DateTime date2) {
            DateTime dateComparaison1 = date1.Date.AddYears(DateTime.Today.Year - date1.Year);
            DateTime dateComparaison2 = date2.Date.AddYears(DateTime.Today.Year - date2.Year);

            int comparaison = dateComparaison1.CompareTo(dateComparaison2);

            if (comparaison < 0) {
                return ComparaisonDatesEnum.Date1AnterieureDate2;
            }
            if (comparaison == 0) {
                return ComparaisonDatesEnum.DatesEgales;
            }

            return ComparaisonDatesEnum.Date1PosterieureDate2;
        }

        /// <summary>
        /// A null ParamCampagne returns false. The &amp;&amp; means the period dates are read only
        /// when the management flag is on.
        /// </summary>
        public static bool EstGestionPeriodeVendangeActive(ParamCampagne paramCampagne, DateTime aujourdHui) {
            if (paramCampagne == null) {
                return false;
            }
            return paramCampagne.GestionPeriodeVendangeActive && EstAujourdHuiDansPeriodeVendange(paramCampagne, aujourdHui);
        }

        /// <summary>
        /// Precondition: both dates must be set, because .Value throws InvalidOperationException on
        /// a null date. In the wrapping case the day is inside if it is on or after the start, or
        /// on or before the end. With start month 9 and end month 2, a day in month 11 is inside
        /// and a day in month 5 is not. Otherwise both inclusive bounds must hold.
        /// </summary>
        private static bool EstAujourdHuiDansPeriodeVendange(ParamCampagne paramCampagne, DateTime aujourdHui) {
            DateTime dateDebutPeriodeVendange = paramCampagne.DateDebutPeriodeVendange.Value;
            DateTime dateFinPeriodeVendange = paramCampagne.DateFinPeriodeVendange.Value;
            if (EstDateFinAnterieureDateDebutSansAnnees(paramCampagne)) {
                return EstDate1AnterieureOuEgaleADate2SansConsidererAnnee(dateDebutPeriodeVendange, aujourdHui)
                       ||
                       EstDate1PosterieureOuEgaleADate2SansConsidererAnnee(dateFinPeriodeVendange, aujourdHui);
            }
            return EstDate1PosterieureOuEgaleADate2SansConsidererAnnee(aujourdHui, dateDebutPeriodeVendange)
                   &&
                   EstDate1AnterieureOuEgaleADate2SansConsidererAnnee(aujourdHui, dateFinPeriodeVendange);
        }

        private static bool EstDate1AnterieureOuEgaleADate2SansConsidererAnnee(DateTime date1, DateTime date2) {
            ComparaisonDatesEnum comparaison = ComparerDatesSansConsidererAnnee(date1, date2);
            return comparaison == ComparaisonDatesEnum.Date1AnterieureDate2 ||
                   comparaison == ComparaisonDatesEnum.DatesEgales;
        }

        private static bool EstDate1PosterieureOuEgaleADate2SansConsidererAnnee(DateTime date1, DateTime date2) {
            ComparaisonDatesEnum comparaison = ComparerDatesSansConsidererAnnee(date1, date2);
            return comparaison == ComparaisonDatesEnum.Date1PosterieureDate2 ||
                   comparaison == ComparaisonDatesEnum.DatesEgales;
        }
    }
}
