// Stand-in for the maker's framework (Lanlavik.LanlavikExtensions): the comparison of an optional date with another at the
// precision asked for, as DateHelper.IsGreaterThan gives it (a missing date comes before any date).
using System;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsGreaterThan(this DateTime? a, DateTime? b, DateComparisonType type) { return DateHelper.IsGreaterThan(a, b, type); }
    }
}
