// Stands in for the maker's date extension without a comparison type (Lanlavik.LanlavikExtensions.IsGreaterThanOrEqualTo),
// as the till's monthly closing calls it: compared to the instant, as DateHelper.IsGreaterThanOrEqualTo(a, b) does.
using System;

namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static bool IsGreaterThanOrEqualTo(this DateTime a, DateTime? b) { return DateHelper.IsGreaterThanOrEqualTo(a, b); }
    }
}
