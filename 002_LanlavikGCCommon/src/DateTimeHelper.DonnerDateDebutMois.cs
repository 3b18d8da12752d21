// Missing from the first commit: the member of the GC's date helper that the regional settings' checks call
// (partial, with DateTimeHelper.cs).
using System;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>The first day of the month of date (time of day dropped).</summary>
        public static DateTime DonnerDateDebutMois(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }
    }
}
