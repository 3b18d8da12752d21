// Missing from the first commit: the GC's date helper (the members that part 004's rules call;
// partial so that members written for other callers merge with it).
using System;
using System.Globalization;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>The date as text (yyyy-MM-dd, read back by DateTime.TryParse with the invariant culture).</summary>
        public static string DonnerDateChaine(int annee, int mois, int jour)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00}", annee, mois, jour);
        }

        /// <summary>The number of calendar months from one date's month to the other's, whichever comes first.</summary>
        public static int DonnerNombreAbsoluMoisEntreDeuxDates(DateTime premiere, DateTime seconde)
        {
            return Math.Abs((seconde.Year * 12 + seconde.Month) - (premiere.Year * 12 + premiere.Month));
        }
    }
}
