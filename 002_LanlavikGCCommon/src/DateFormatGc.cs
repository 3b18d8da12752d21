// Missing from the first commit, written from its caller (part 005's DRM month lookup, which shows a declared month as
// its text): the month/year form of a date.
using System;
using System.Globalization;

namespace Lanlavik.GC.Common
{
    public static class DateFormatGc
    {
        /// <summary>Le mois et l'année de la date (MM/AAAA, séparateur de la culture) ; vide sans date.</summary>
        public static string FormatDateTimeMMAAAA(this DateTime? date, CultureInfo culture)
        {
            return date.HasValue ? date.Value.ToString("MM/yyyy", culture) : string.Empty;
        }
    }
}
