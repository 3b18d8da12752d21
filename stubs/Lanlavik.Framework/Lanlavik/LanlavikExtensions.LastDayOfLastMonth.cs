// Stands in for the maker's date extension LastDayOfLastMonth (Lanlavik.LanlavikExtensions): the last day of the month
// before the date's month (31 July for any day of August).
using System;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static DateTime LastDayOfLastMonth(this DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1).AddDays(-1);
        }
    }
}
