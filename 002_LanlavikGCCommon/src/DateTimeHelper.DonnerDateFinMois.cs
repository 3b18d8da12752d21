// Missing from the first commit: the member of the GC's date helper that the till's monthly
// closing calls (partial, with DateTimeHelper.cs).
using System;

namespace Lanlavik.GC.Common
{
    public static partial class DateTimeHelper
    {
        /// <summary>The last day of the month of date (time of day dropped).</summary>
        public static DateTime DonnerDateFinMois(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }
    }
}
