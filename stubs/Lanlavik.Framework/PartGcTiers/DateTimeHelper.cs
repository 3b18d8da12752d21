// Stand-in for the maker's framework (namespace Lanlavik): date helpers the rules call.
using System;

namespace Lanlavik
{
    public static partial class DateTimeHelper
    {
        /// <summary>The last day of the month of date (time of day dropped).</summary>
        public static DateTime DonnerDateFinMois(DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }
    }
}
