// Stand-in for the maker's framework (Lanlavik.DateHelper, DateComparisonType and the DateTime
// comparison extensions): compares two dates at the precision asked for.
using System;

namespace Lanlavik
{
    public enum DateComparisonType
    {
        DateTime,
        SqlServerStrict,
        Date,
        DateOnly,
        Day,
        DayMonthYear,
        Days,
        // The full value, and the time of day alone (part 006 InterventionService)
        None,
        TimeOnly,
        CompletelyEqual,
        // named by callers; no file shows its code: the day only (part 014 RegistreCaveDAL)
        DatesPartiellementRenseignees,
        // named by callers; no file shows its code: the full value, time included
        DateTimeComparison,
        // named by callers (a cached token's age): the full value, time included
        ComparisonOnly = DateTimeComparison,
        // named by callers (the DRM print screen): the year and month only
        Month,
        // named by callers (the register print): the day only, time left out
        Dates = 13,
        // named by the till's Z report: the year, month and day, as DayMonthYear
        DiffYearMonthDay = DayMonthYear,
    }

    public static partial class DateHelper
    {
        /// <summary>-1, 0 or 1 as a is before, at or after b; a missing date comes before any date.</summary>
        public static int ComparesDates(DateTime? a, DateTime? b, DateComparisonType type)
        {
            if (!a.HasValue || !b.HasValue)
            {
                return a.HasValue ? 1 : (b.HasValue ? -1 : 0);
            }
            if (type == DateComparisonType.TimeOnly)
            {
                return Math.Sign(a.Value.TimeOfDay.CompareTo(b.Value.TimeOfDay));
            }
            if (type == DateComparisonType.Month)
            {
                return Math.Sign((a.Value.Year * 12 + a.Value.Month).CompareTo(b.Value.Year * 12 + b.Value.Month));
            }
            bool timeCounts = type == DateComparisonType.DateTime || type == DateComparisonType.SqlServerStrict || type == DateComparisonType.None || type == DateComparisonType.CompletelyEqual || type == DateComparisonType.DateTimeComparison;
            DateTime x = timeCounts ? a.Value : a.Value.Date;
            DateTime y = timeCounts ? b.Value : b.Value.Date;
            return Math.Sign(x.CompareTo(y));
        }

        public static bool IsEqualTo(DateTime? a, DateTime? b) { return ComparesDates(a, b, DateComparisonType.DateTime) == 0; }

        public static bool IsEqualTo(DateTime? a, DateTime? b, DateComparisonType type) { return ComparesDates(a, b, type) == 0; }

        public static bool IsGreaterThan(DateTime? a, DateTime? b, DateComparisonType type) { return ComparesDates(a, b, type) > 0; }

        public static bool IsGreaterThanOrEqualTo(DateTime? a, DateTime? b, DateComparisonType type) { return ComparesDates(a, b, type) >= 0; }

        public static bool IsLessThan(DateTime? a, DateTime? b, DateComparisonType type) { return ComparesDates(a, b, type) < 0; }

        public static bool IsLessThanOrEqualTo(DateTime? a, DateTime? b, DateComparisonType type) { return ComparesDates(a, b, type) <= 0; }
    }

    public static partial class LanlavikExtensions
    {
        public static bool IsGreaterThan(this DateTime a, DateTime? b, DateComparisonType type) { return DateHelper.IsGreaterThan(a, b, type); }

        public static bool IsLessThan(this DateTime a, DateTime? b, DateComparisonType type) { return DateHelper.IsLessThan(a, b, type); }

        public static bool IsLessThanOrEqualTo(this DateTime a, DateTime? b, DateComparisonType type) { return DateHelper.IsLessThanOrEqualTo(a, b, type); }

        public static bool IsGreaterThanOrEqualTo(this DateTime a, DateTime? b, DateComparisonType type) { return DateHelper.IsGreaterThanOrEqualTo(a, b, type); }
    }
}
